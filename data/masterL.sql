-- masterL: catalogue of rate books (GlobalClass.cnsMasterL, DBPath\masterL).
-- One row: the default rate book. Path = estimate folder under DBPath, FileName = rate-book file.
CREATE TABLE DBNames (
  DSR NVARCHAR(10) COLLATE NOCASE PRIMARY KEY,
  DisplayName NVARCHAR(100) COLLATE NOCASE,
  Path NVARCHAR(255) COLLATE NOCASE,
  FileName NVARCHAR(255) COLLATE NOCASE,
  UpdtUpto NVARCHAR(10) COLLATE NOCASE,
  Defa BIT NOT NULL DEFAULT 0,
  SNo INT NOT NULL DEFAULT 1,
  ShowDSR BIT NOT NULL DEFAULT 1
);

INSERT INTO DBNames (DSR, DisplayName, Path, FileName, UpdtUpto, Defa, SNo, ShowDSR)
VALUES ('C2021', 'Civil 2021', 'Civil 2021', 'master21', '00', 1, 1, 1);
