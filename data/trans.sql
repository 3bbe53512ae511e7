-- trans: licence/registration state (DBPath\trans). One ItemHier row, updated without WHERE.
-- No licence in it: gen false, dates NULL.
CREATE TABLE ItemHier (
  sDate DATETIME,
  cDate DATETIME,
  xDate DATETIME,
  gen BIT NOT NULL DEFAULT 0,
  RDate DATETIME
);

INSERT INTO ItemHier (gen) VALUES (0);
