/*
 * Exercises database code against newly made files: adding columns that an older rate book list or
 * estimate lacks, numbering extra lines, inserting GST rows into an estimate's analysis, and
 * refusing a file that is not a database. OpenNewEstimate opens an estimate as the current
 * connection; tests that read the file afterwards close that connection first and query the file
 * through TestKit.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Esta14.Tests
{
    /// <summary>
    /// First-commit methods whose SQL rests on the SQL CE stand-in's rules.
    /// </summary>
    public class StandInRulesTests
    {
        static string OpenNewEstimate(string name)
        {
            string f = TestKit.NewEstimateFile(name);
            // Forward slashes in the path become backslashes in the connection string; the path is
            // returned unchanged for the later queries.
            GlobalClass.cnsEstCurrent = "Data Source=" + f.Replace('/', '\\');
            Assert.True(new cdOpenConn().openCurrentEstConnection());
            return f;
        }

        [Fact]
        public void RateBookListGainsItsColumnsThroughInformationSchemaWhereMissing()
        {
            TestKit.NewDataFolder();
            // Dropping SNo and ShowDSR gives masterL the shape of an older list, and the added
            // C2016 row has no number of its own.
            TestKit.Exec("masterL", "Alter Table DBNames Drop Column SNo; Alter Table DBNames Drop Column ShowDSR;"
                + "Insert Into DBNames (DSR, DisplayName, Path, FileName, Defa) Values ('C2016', 'Civil 2016', 'Civil 2016', 'master16', 0)");
            using (var box = new TestKit.MsgBoxes())
            {
                // getDBNames must put both columns back without showing a message, and must list
                // C2021 before C2016.
                DataTable dt = new clDBNames().getDBNames();
                Assert.Empty(box.Texts);
                Assert.Equal(new[] { "C2021", "C2016" }, new[] { dt.Rows[0]["DSR"], dt.Rows[1]["DSR"] });
            }
            // Both columns came in one ALTER TABLE, and C2016 was numbered 2.
            Assert.Equal(2, Convert.ToInt32(TestKit.Scalar("masterL", "Select SNo From DBNames Where DSR = 'C2016'")));
            // C2021 ends with ShowDSR 1.
            Assert.Equal(1L, TestKit.Scalar("masterL", "Select Count(*) From DBNames Where ShowDSR = 1 And DSR = 'C2021'"));
        }

        [Fact]
        public void OpeningAnOlderEstimateAddsTheMissingColumns()
        {
            TestKit.NewDataFolder();
            // Branch in the Estimate file loses both columns, so the checks below have to add them
            // back.
            TestKit.Exec("Estimate", "Alter Table Branch Drop Column b21btnITBP; Alter Table Branch Drop Column StateLabel");
            using (var box = new TestKit.MsgBoxes())
            {
                var cdf = new cdFormat();
                cdf.b21btnITBPColCheck();
                // DTMeasColCheck takes its connection from the caller, opened here on cnsEstimate
                // and disposed after the check.
                using (var cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsEstimate))
                {
                    cn.Open();
                    cdf.DTMeasColCheck(cn);
                }
                Assert.Empty(box.Texts);
            }
            // Selecting StateLabel fails unless it was added back; b21btnITBP comes back false on
            // the first row.
            DataTable b = TestKit.Query("Estimate", "Select b21btnITBP, StateLabel From Branch");
            Assert.False(Convert.ToBoolean(b.Rows[0]["b21btnITBP"]));
        }

        [Fact]
        public void ExtraLinesAreNumberedFromOneAndAPercentLineKeepsNoAmount()
        {
            TestKit.NewDataFolder();
            string f = OpenNewEstimate("J1");
            using (var box = new TestKit.MsgBoxes())
            {
                var jx = new clsJstExtras();
                // Cess is given rate 1 and amount 500, Royalty rate 0 and amount 250.
                jx.addAddInRateAmt("Cess", 1, 500);
                jx.addAddInRateAmt("Royalty", 0, 250);
                Assert.Empty(box.Texts);
            }
            new cdOpenConn().closCurrentEstConnection();
            DataTable dt = TestKit.Query(f, "Select SNo, Descr, Rate, Amount From JstExtras Order By SNo");
            Assert.Equal(2, dt.Rows.Count);
            // Numbering starts at 1 in call order; the rate-1 Cess line keeps Amount 0, while
            // Royalty, with rate 0, keeps its 250.
            Assert.Equal("1 Cess 1 0", string.Join(" ", dt.Rows[0].ItemArray));
            Assert.Equal("2 Royalty 0 250", string.Join(" ", dt.Rows[1].ItemArray));
        }

        [Fact]
        public void GstRowsAreSlottedIntoTheAnalysisAndSavedThroughTheCommandBuilder()
        {
            TestKit.NewDataFolder();
            string f = OpenNewEstimate("G1");
            // In SrNo order the offsets run 100, 110, 200, 118, so 118 starts out after 200.
            TestKit.Exec(f, "Insert Into EstAnalysis (SubID, ItemID, SrNo, OffsetNo) Values (1, '2.1', 1, 100), (1, '2.1', 2, 110), (1, '2.1', 3, 200), (1, '2.1', 4, 118)");
            using (var box = new TestKit.MsgBoxes())
            {
                new cAddGSTRowsInEst().addGSTRowsinEstimate();
                Assert.Empty(box.Texts);
            }
            new cdOpenConn().closCurrentEstConnection();
            DataTable dt = TestKit.Query(f, "Select SrNo, OffsetNo From EstAnalysis Order By SrNo");
            // The old 118 row went with "Delete EstAnalysis Where …"; 118 and 119 now stand before 200.
            Assert.Equal("1:100 2:110 3:118 4:119 5:200", string.Join(" ", dt.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1])));
        }

        [Fact]
        public void AFileThatIsNotADatabaseRefusesToOpen()
        {
            TestKit.NewDataFolder();
            string f = System.IO.Path.Combine(GlobalClass.EstPath, "notes.txt");
            System.IO.File.WriteAllText(f, "not an estimate");
            // The text file gives false and a new estimate file gives true, both tried with
            // GlobalClass.dhearu as the second argument.
            Assert.False(new cMigrateEst().openedWithPw(f, GlobalClass.dhearu));
            Assert.True(new cMigrateEst().openedWithPw(TestKit.NewEstimateFile("E1"), GlobalClass.dhearu));
        }
    }
}
