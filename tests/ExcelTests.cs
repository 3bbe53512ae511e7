/*
 * Runs the control panel's Excel exports and the measurement import end to end, then checks the
 * results in the active worksheet of the last Excel application created or in the estimate's
 * tables. OpenEstimate seeds one heading and two items and selects the estimate in the panel's
 * list, so GlobalClass.estName and the current connection point at it. Export tests click a panel
 * handler by name, then use Shown and RowOf to read the sheet. TestKit.MsgBoxes collects message
 * boxes: most tests require that none appeared, and the missing-template test looks for its
 * warning text.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Esta14.Tests
{
    /// <summary>
    /// The Excel exports of the control panel and the measurement import, read back through the
    /// Office stand-in: the cells of the active sheet are what its window shows.
    /// </summary>
    public class ExcelTests
    {
        /// <summary>
        /// A new estimate with a heading and two items made by hand, opened from the control panel
        /// as the user picks it in the list.
        /// </summary>
        static frmControlPanel OpenEstimate(TestKit.MsgBoxes box)
        {
            TestKit.NewDataFolder();
            string f = TestKit.NewEstimateFile("XlEst");
            // Seeds a heading (GorI 1, SLNo 1) and two items (GorI 5). Item 1.1 is 12.5 cum at 200
            // = 2500, justified at 210 = 2625. Item 1.2 has NUnit 10 with EUnit sqm, so 40 sqm at
            // 150 per 10 sqm gives 40 / 10 x 150 = 600. The exports below show this as the unit
            // '10 sqm' and the amount 600.
            TestKit.Exec(f, "UPDATE EstNames SET EstName = 'XlEst', EstDesc = 'Road to the school'; " +
                "INSERT INTO EstItems (EstID, SubID, inEst, ItemNo, SortID, Special, Occurs, GorI, SLNo, ItemId, EFDescr, HFDescr, NUnit, EUnit, Qty, OriginalPrice, OriginalAmount, JustPrice, JustAmount, SRItem, CementItem) VALUES " +
                "(1, 1, 1, 1, '01', 0, 1, 1, '1', '1', 'EARTH WORK', 'EARTH WORK', 1, '', 0, 0, 0, 0, 0, 1, 0), " +
                "(1, 1, 1, 1, '01.1', 0, 1, 5, '1.1', '2.6.1', 'Excavation in ordinary soil', 'Excavation', 1, 'cum', 12.5, 200, 2500, 210, 2625, 1, 0), " +
                "(1, 1, 1, 1, '01.2', 0, 1, 5, '1.2', '2.25', 'Filling with earth', 'Filling', 10, 'sqm', 40, 150, 600, 160, 640, 1, 0);");

            var main = new frmMain();
            main.Show();
            // The control panel is looked up among frmMain's MDI children only after pumping, and
            // Single requires exactly one.
            TestKit.Pump();
            var cp = main.MdiChildren.OfType<frmControlPanel>().Single();
            var lv = TestKit.Get<ListView>(cp, "listView1");
            // Selecting the list item is what loads the estimate. The assertion after the next
            // Pump checks that GlobalClass.estName changed, and box.All puts any message shown
            // into the failure text.
            lv.Items.Cast<ListViewItem>().Single(i => i.Text == "XlEst").Selected = true;
            TestKit.Pump();
            Assert.True("XlEst" == GlobalClass.estName, box.All);
            return cp;
        }

        /// <summary>The active sheet of the last Excel started, after checking its window is up.</summary>
        static Excel.Worksheet Shown()
        {
            TestKit.Pump();
            // Last is the most recently created application, so each test reads the workbook its
            // own click opened.
            Excel.Application app = Excel.Application.Last;
            Assert.NotNull(app.Window);
            Assert.True(app.Window.Visible);
            return (Excel.Worksheet)app.ActiveWorkbook.ActiveSheet;
        }

        /// <summary>Row of the sheet whose column col holds text, from row 1.</summary>
        static int RowOf(Excel.Worksheet ws, int col, string text)
        {
            // Cells are compared as strings, so numeric cells match too. Rows are scanned from 1
            // to MaxRow inclusive, and 0 comes back when nothing matches, which no 1-based row can
            // be.
            for (int r = 1; r <= ws.MaxRow; r++) if (Convert.ToString(ws.GetCell(r, col)) == text) return r;
            return 0;
        }

        [Fact]
        public void EstimateInExcelShowsTheItemsWithTheirAmounts()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(box);
                TestKit.Click(cp, "tInExl_Click");
                var ws = Shown();
                Assert.Equal("Estimate ID : XlEst", ws.GetCell(3, 2));
                Assert.Equal("Description", ws.GetCell(4, 2));
                // The header block puts the estimate ID on row 3 and the column titles on row 4.
                // The assertion only requires the item rows to start after row 5.
                int r = RowOf(ws, 1, "1.2");
                Assert.True(r > 5);
                Assert.Equal("EARTH WORK", ws.GetCell(RowOf(ws, 1, "1"), 2));
                Assert.Equal("Filling with earth", ws.GetCell(r, 2));
                Assert.Equal(40.0, ws.GetCell(r, 3));
                // The unit cell joins NUnit and EUnit as '10 sqm', while the quantity stays 40 and
                // the amount 600.
                Assert.Equal("10 sqm", ws.GetCell(r, 4));
                Assert.Equal(150.0, ws.GetCell(r, 5));
                Assert.Equal(600.0, ws.GetCell(r, 8));
                // Column 12 carries the rate-book ItemId, which is 2.6.1 for item 1.1.
                Assert.Equal("2.6.1", ws.GetCell(RowOf(ws, 1, "1.1"), 12));
                Assert.Empty(box.Texts);
            }
        }

        /// <summary>
        /// The code looks for its templates beside Application.ExecutablePath; under the test host
        /// that is the host's folder, not the build output where the csproj puts them.
        /// </summary>
        static string ExeDirFile(string name)
        {
            return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), name);
        }

        [Fact]
        public void BOQInExcelFillsTheTemplateAndTotalsIt()
        {
            string tpl = ExeDirFile("_percBOQ.xls");
            // The template is copied beside the host executable only when it is absent there.
            // placed remembers this, so the finally deletes only files this test added.
            bool placed = !File.Exists(tpl);
            if (placed) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_percBOQ.xls"), tpl);
            try
            {
                using (var box = new TestKit.MsgBoxes())
                {
                    var cp = OpenEstimate(box);
                    TestKit.Click(cp, "tBOQInXls_Click");
                    var ws = Shown();
                    // The opened workbook is named percBOQ.xls, without the template's leading
                    // underscore; that file is also deleted in finally.
                    Assert.Equal("percBOQ.xls", Excel.Application.Last.ActiveWorkbook.Name);
                    Assert.Equal("Name of Work : " + GlobalClass.NameOfWork, ws.GetCell(2, 1));
                    // Template row 8 is gone: the rows start there, the heading without amounts.
                    Assert.Equal(1.0, ws.GetCell(8, 1));
                    Assert.Equal("EARTH WORK", ws.GetCell(8, 2));
                    // The heading row carries no amount, so G8 stays null.
                    Assert.Null(ws.GetCell(8, 7));
                    Assert.Equal("Excavation in ordinary soil", ws.GetCell(9, 2));
                    Assert.Equal(12.5, ws.GetCell(9, 3));
                    Assert.Equal("cum", ws.GetCell(9, 4));
                    Assert.Equal(2500.0, ws.GetCell(9, 7));
                    Assert.Equal(4.0, ws.GetCell(10, 3));   // 40 sqm per 10 sqm
                    Assert.Equal("10 sqm", ws.GetCell(10, 4));
                    Assert.Equal(600.0, ws.GetCell(10, 7));
                    // The total row follows the last item directly: G8:G10 = 2500 + 600 = 3100,
                    // and the heading's empty G8 adds nothing.
                    Assert.Equal("=Sum(G8:G10)", ws.GetFormula(11, 7));
                    Assert.Equal(3100.0, ws.GetCell(11, 7));

                    // The MCL form leaves a blank row above the total, which sums up to that row.
                    new clsExcelLANVIDOR().xlBOQPercRate(true);
                    // Shown is called again because this run opens its own workbook. The total
                    // moves to row 12, and its range takes in the blank row 11.
                    Assert.Equal("=Sum(G8:G11)", Shown().GetFormula(12, 7));
                    Assert.Empty(box.Texts);
                }
            }
            finally
            {
                // Only the files this test placed are removed, so a template that was already
                // there stays.
                if (placed) { File.Delete(tpl); File.Delete(ExeDirFile("percBOQ.xls")); }
            }
        }

        [Fact]
        public void BOQInExcelWithoutTheTemplateSaysItIsMissing()
        {
            string tpl = ExeDirFile("_percBOQ.xls");
            // An existing template is kept in memory and deleted, so the handler finds none. The
            // finally writes it back.
            string keep = File.Exists(tpl) ? File.ReadAllText(tpl) : null;
            try
            {
                if (keep != null) File.Delete(tpl);
                using (var box = new TestKit.MsgBoxes())
                {
                    var cp = OpenEstimate(box);
                    // Counting Excel instances before the click shows that the missing template is
                    // reported without any Excel being started.
                    int apps = Excel.Application.Instances.Count;
                    TestKit.Click(cp, "tBOQInXls_Click");
                    TestKit.Pump();
                    Assert.Contains("Format File _percBOQ.xls is missing", box.All);
                    Assert.Equal(apps, Excel.Application.Instances.Count);
                }
            }
            finally
            {
                if (keep != null) File.WriteAllText(tpl, keep);
            }
        }

        [Fact]
        public void JustificationStatementInExcelShowsEstimateAndJustifiedAmounts()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(box);
                TestKit.Click(cp, "bJustStmtXl_Click");
                var ws = Shown();
                Assert.Equal("Justification Statement", ws.GetCell(1, 1));
                int r = RowOf(ws, 1, "1.1");
                Assert.Equal("Excavation in ordinary soil", ws.GetCell(r, 2));
                Assert.Equal(12.5, ws.GetCell(r, 3));
                Assert.Equal("cum", ws.GetCell(r, 4));
                Assert.Equal(200.0, ws.GetCell(r, 5));
                Assert.Equal(2500.0, ws.GetCell(r, 6));
                Assert.Equal(210.0, ws.GetCell(r, 7));
                Assert.Equal(2625.0, ws.GetCell(r, 8));
                Assert.Equal("2.6.1", ws.GetCell(r, 9));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void MeasurementImportReadsTheRowsOfTheFile()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                OpenEstimate(box);
                string f = Path.Combine(GlobalClass.DBPath, "meas.xls");
                // Tab-separated text under an .xls name: a header row, then two rows. The first
                // row has Num 6, L 1.5 and B 1.2, giving Qty 6 x 1.5 x 1.2 = 10.8, with H and W
                // blank. The second row leaves Num blank and puts 'x' in W.
                File.WriteAllText(f, "Item ID\tDescription\tNumber Det\tNum\tL\tB\tH\tW\tQty\tSNo\tOccurs\n" +
                    "2.6.1\tFooting\t2x3\t6\t1.5\t1.2\t\t\t10.8\t1\t1\n" +
                    "2.25\tPlinth\t\t\t20\t2\t\tx\t40\t2\t1\n");
                // The same 1 is passed to the import and to getEstMeasAll, and both go through the
                // program's current connection.
                new clsToExcelM().xlMeasImp(1, f);
                var t = new cdEstItemsM().getEstMeasAll(1, GlobalClass.cnEstCurrent);
                Assert.Equal(2, t.Rows.Count);
                var a = t.Select("ItemId = '2.6.1'")[0];
                var b = t.Select("ItemId = '2.25'")[0];
                Assert.Equal("Footing", a["Descr"]);
                Assert.Equal("2x3", a["NumDet"]);
                Assert.Equal(6.0, Convert.ToDouble(a["Num"]));
                Assert.Equal(1.2, Convert.ToDouble(a["B"]));
                // A blank H cell is stored as NULL, not as 0.
                Assert.Equal(DBNull.Value, a["H"]);
                Assert.Equal(10.8, Convert.ToDouble(a["Qty"]));
                // Blank Num and a W that is no number are stored as NULL.
                Assert.Equal(DBNull.Value, b["Num"]);
                Assert.Equal(DBNull.Value, b["W"]);
                Assert.Equal(40.0, Convert.ToDouble(b["Qty"]));
                Assert.Empty(box.Texts);
            }
        }
    }
}
