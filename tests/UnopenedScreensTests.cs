/*
 * Opens screens directly with new and Show, on rate-book or estimate rows inserted by SQL, and
 * checks what their handlers write back. Rate-book tests work on master21 in a fresh data folder
 * through TestKit.Exec and Scalar. Estimate tests use OpenEstimate, which copies an estimate U1,
 * runs extra SQL on it and opens GlobalClass.cnEstCurrent for the forms. Grid edits are made by
 * setting cell values and then calling the form's CellEndEdit handler, and message boxes are
 * answered and recorded by TestKit.MsgBoxes. Two tests go through files loaded with
 * frmFromExcel.loadWorkbook: a workbook saved after the export, and a tab-separated text file
 * named .xls.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Esta14.Tests
{
    /// <summary>
    /// Screens that nothing in the program opens (frmMarketRates, frmNSExternal, frmAbsEst,
    /// frmLabQty, frmViewCS), each opened directly as a test, with rows made by hand.
    /// </summary>
    public class UnopenedScreensTests
    {
        /// <summary>
        /// Two SR materials, cement (Type 5) and a mason (Type 2), and one location, Delhi; the
        /// market-rate, NS and correction-slip tests build on these rows.
        /// </summary>
        const string Mats = "Insert Into MaterialsC2021 (MatID, MatName, Unit, NUnit, Price, Type, SRItem, ForPurchase) Values " +
            "('1', 'Cement', 'bag', 1, 400, 5, 1, 0), ('2', 'Mason', 'day', 1, 800, 2, 1, 0);" +
            "Insert Into LocationsC2021 (LocName) Values ('Delhi');";

        /// <summary>
        /// Shows the form and pumps, so its load handlers have run before the caller reads its
        /// grids.
        /// </summary>
        static T Open<T>(T f) where T : Form
        {
            f.Show();
            TestKit.Pump();
            return f;
        }

        static DataGridView Grid(Form f, string name = "dataGridView1")
        {
            return TestKit.Get<DataGridView>(f, name);
        }

        static string OpenEstimate(string sql)
        {
            TestKit.NewDataFolder();
            string f = TestKit.NewEstimateFile("U1");
            // EstName and EstDesc are set, and the caller's sql then runs in the same Exec. The
            // connection is opened afterwards, so the forms read U1 through cnEstCurrent.
            TestKit.Exec(f, "Update EstNames Set EstName = 'U1', EstDesc = 'Works';" + sql);
            GlobalClass.cnsEstCurrent = "Data Source=" + f;
            Assert.True(new cdOpenConn().openCurrentEstConnection());
            return f;
        }

        [Fact]
        public void MarketRateEditedIsSavedAndListedAsChange()
        {
            TestKit.NewDataFolder();
            TestKit.Exec("master21", Mats);
            // Boxes are answered No, and the test expects none to appear.
            using (var box = new TestKit.MsgBoxes(DialogResult.No))
            {
                var f = Open(new frmMarketRates());
                DataGridView g = Grid(f);
                // Loading the location adds its missing rows (both materials, at the rate-book price).
                Assert.Equal(2, g.Rows.Count);
                // The row is found by MatID in cell 0. Cells 4 to 7 are set directly, and the
                // end-edit handler is then called for column 4, as the grid would call it after an
                // edit.
                DataGridViewRow r = g.Rows.Cast<DataGridViewRow>().Single(x => x.Cells[0].Value.ToString() == "1");
                r.Cells[4].Value = 100.0; r.Cells[5].Value = 10.0; r.Cells[6].Value = 5.0; r.Cells[7].Value = 18.0;
                TestKit.Call(f, "dataGridView1_CellEndEdit", g, new DataGridViewCellEventArgs(4, r.Index));
                // The save stores MktPrice 111.51 from the four values, compared to two decimals,
                // and stores cell 7's 18 as VAT.
                TestKit.Click(f, "bSave_Click");
                Assert.Equal(111.51, Convert.ToDouble(TestKit.Scalar("master21", "Select MktPrice From MarketRatesC2021 Where MatId = '1'")), 2);
                Assert.Equal(18.0, Convert.ToDouble(TestKit.Scalar("master21", "Select VAT From MarketRatesC2021 Where MatId = '1'")));

                // bViewCh lists only material 1, the one edited; rbLabour then lists only material
                // 2.
                TestKit.Click(f, "bViewCh_Click");
                Assert.Equal(new[] { "1" }, g.Rows.Cast<DataGridViewRow>().Select(x => x.Cells[0].Value.ToString()));
                TestKit.Click(f, "rbLabour_Click");
                Assert.Equal(new[] { "2" }, g.Rows.Cast<DataGridViewRow>().Select(x => x.Cells[0].Value.ToString()));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void MarketRatesExportedToExcelImportBack()
        {
            TestKit.NewDataFolder();
            TestKit.Exec("master21", Mats);
            string file = Path.Combine(GlobalClass.DBPath, "rates.xls");
            using (var box = new TestKit.MsgBoxes())
            {
                var f = Open(new frmMarketRates());
                // The export leaves a workbook open, and its first sheet has BP as the heading of
                // column 7.
                TestKit.Click(f, "btn2Excel_Click");
                Excel.Worksheet ws = (Excel.Worksheet)Excel.Application.Last.Workbooks[1].Worksheets.get_Item(1);
                Assert.Equal("BP", ws.GetCell(1, 7));
                // Row 2, columns 6 and 7, become 420 and 350, and the workbook is saved as
                // rates.xls for the import to read back.
                ws.Cells[2, 6] = "420"; ws.Cells[2, 7] = "350";
                Excel.Application.Last.Workbooks[1].SaveAs(file);

                // btnFromExl opens frmFromExcel and disposes the market-rates form.
                TestKit.Click(f, "btnFromExl_Click");
                var fx = TestKit.OpenForm<frmFromExcel>();
                Assert.True(f.IsDisposed);
                // loadWorkbook is called with the saved path directly.
                TestKit.Call(fx, "loadWorkbook", file);
                Assert.Equal(2, Grid(fx).Rows.Count);
                TestKit.Click(fx, "bImport_Click");
                Assert.Contains("2 rows imported", box.All);
            }
            // After import, material 1 has MktPrice 420 and BP 350, so sheet row 2 held material 1
            // and columns 6 and 7 map to MktPrice and BP.
            var row = TestKit.Query("master21", "Select MktPrice, BP From MarketRatesC2021 Where MatId = '1'").Rows[0];
            Assert.Equal(new object[] { 420.0, 350.0 }, row.ItemArray);
        }
        [Fact]
        public void NSItemsOfAnOldMasterAreImportedAndCopiedToTheRateBook()
        {
            string dir = TestKit.NewDataFolder();
            string old = Path.Combine(dir, "old", "MASTER");
            Directory.CreateDirectory(Path.GetDirectoryName(old));
            // The old master is copied from master21 before anything below is inserted, so both
            // start from the same seeded rows.
            File.Copy(Path.Combine(dir, "master21"), old);
            const string known = "Insert Into ItemsC2021 (ItemID, SortID, GorI, EFDescr, Price, NUnit, SRItem) Values ('2.8', '0208', 5, 'Excavation', 150, 1, 0);";
            TestKit.Exec("master21", known);
            // Item 2.8 goes into both masters. Only the old one gets the materials, item 99.1 with
            // its analysis line, material 900 and its market rate at LocID 1.
            TestKit.Exec(old, known + Mats +
                "Insert Into ItemsC2021 (ItemID, SortID, GorI, EFDescr, EUnit, Price, NUnit, SRItem) Values ('99.1', '9901', 5, 'Stone pitching', 'cum', 700, 1, 0);" +
                "Insert Into AnalysisC2021 (ItemID, SrNo, MatID, Qty, Price) Values ('99.1', 1, '900', 2, 55);" +
                "Insert Into MaterialsC2021 (MatID, MatName, Unit, NUnit, Price, Type, SRItem) Values ('900', 'Stone', 'cum', 1, 50, 5, 0);" +
                "Insert Into MarketRatesC2021 (LocID, MatId, MktPrice, BP) Values (1, '900', 55, 55);");
            using (var box = new TestKit.MsgBoxes())
            {
                var main = Open(new frmMain());
                // frmNSExternal is shown as an MDI child of the main window.
                var ext = new frmNSExternal { MdiParent = main };
                Open(ext);
                TestKit.Get<TextBox>(ext, "textBox1").Text = old;
                // btnOk reads the old master at textBox1's path. Afterwards NS holds one item with
                // fnd = 1, and frmNSView lists 2 items.
                TestKit.Click(ext, "btnOk_Click");
                Assert.Equal(1L, TestKit.Scalar("NS", "Select Count(*) From ItemsC2021 Where fnd = 1"));

                var view = TestKit.OpenForm<frmNSView>();
                Assert.Equal(2, Grid(view, "dgItems").Rows.Count);
                // DSR is set to C2021 before the copy and checked to be unchanged after it.
                GlobalClass.DSR = "C2021";
                TestKit.Click(view, "bCopy_Click");
                Assert.Equal("C2021", GlobalClass.DSR);
                Assert.Empty(box.Texts);
            }
            // master21 ends with 2 items and the analysis line of 99.1. Material 900's rate 55 is
            // found by joining on the location name Delhi, not by LocID.
            Assert.Equal(2L, TestKit.Scalar("master21", "Select Count(*) From ItemsC2021"));
            Assert.Equal(1L, TestKit.Scalar("master21", "Select Count(*) From AnalysisC2021 Where ItemID = '99.1'"));
            Assert.Equal(55.0, TestKit.Scalar("master21", "Select R.MktPrice From MarketRatesC2021 R Join LocationsC2021 L On L.LocID = R.LocID Where L.LocName = 'Delhi' And R.MatId = '900'"));
        }

        [Fact]
        public void NSItemsImportedFromAWorkbookGetTheirHierarchy()
        {
            TestKit.NewDataFolder();
            string file = Path.Combine(GlobalClass.DBPath, "ns.xls");
            // Tab-separated text with a heading row, and IDs with a leading apostrophe. '99 is a
            // heading (GorI 1, no group), and '99.1 is an item in group 99 priced 700.
            File.WriteAllText(file, "ItemId\tEFDescr\tGroupId\tGorI\tNUnit\tEUnit\tPrice\n'99\tNS works\t\t1\t\t\t\n'99.1\tStone pitching\t99\t5\t1\tcum\t700\n");
            using (var box = new TestKit.MsgBoxes())
            {
                // nsItems is set before Show.
                var fx = Open(new frmFromExcel { nsItems = true });
                TestKit.Call(fx, "loadWorkbook", file);
                TestKit.Click(fx, "bImport_Click");
                Assert.Contains("2 rows imported", box.All);
            }
            // The stored ID matches 99.1 without the apostrophe, and the item gets a hierarchy row
            // whose HierID is 99.1.
            Assert.Equal(700.0, TestKit.Scalar("master21", "Select Price From ItemsC2021 Where ItemID = '99.1' And GorI = 5"));
            Assert.Equal("99.1", TestKit.Scalar("master21", "Select HierID From ItemHierC2021 Where ItemID = '99.1'"));
        }

        /// <summary>
        /// A heading and two items in sub-estimate 1. Item 2.8 is 10 * 150 = 1500 at Price and 10 *
        /// 120 = 1200 at TenderRate. Item 4.1, with NUnit 2, is 4 * 600 / 2 = 1200 and 4 * 500 / 2
        /// = 1000.
        /// </summary>
        const string Est =
            "Insert Into EstItems (SubID, ItemNo, SortID, SLNo, GorI, Special, ItemId, EFDescr, NUnit, EUnit, Qty, Price, TenderRate) Values " +
            "(1, 1, '10', '', 1, 0, '', 'Earth work', 1, '', 0, 0, 0)," +
            "(1, 2, '11', '1', 5, 0, '2.8', 'Excavation', 1, 'cum', 10, 150, 120)," +
            "(1, 3, '12', '2', 5, 0, '4.1', 'Concrete', 2, 'cum', 4, 600, 500);";

        [Fact]
        public void AbstractOfEstimateIsComputedWithScheduleII()
        {
            // The NLCSCH2 row adds 250 to both totals.
            string f = OpenEstimate(Est + "Insert Into NLCSCH2 (Total, VType) Values (250, 'G');");
            using (var box = new TestKit.MsgBoxes())
            {
                DataGridView g = Grid(Open(new frmAbsEst()));
                DataGridViewRow last = g.Rows[g.Rows.Count - 1];
                Assert.Equal("Total Estimate Value", last.Cells[1].Value);
                // Estimate 1500 + 1200 + 250 = 2950 in cell 5, and tender 1200 + 1000 + 250 = 2450
                // in cell 7.
                Assert.Equal(new object[] { 2950.0, 2450.0 }, new[] { last.Cells[5].Value, last.Cells[7].Value });
                Assert.Empty(box.Texts);
            }
            // QuotAmount, which the insert did not set, reads 1200 = 4 * 600 / 2 after the form
            // has run; it is read through a separate connection.
            Assert.Equal(1200.0, TestKit.Scalar(f, "Select QuotAmount From EstItems Where ItemId = '4.1'"));
        }

        [Fact]
        public void LabourQuantityEditedIsSaved()
        {
            string f = OpenEstimate(Est);
            using (var box = new TestKit.MsgBoxes())
            {
                var form = Open(new frmLabQty());
                DataGridView g = Grid(form);
                // The row of item 4.1 is found by cell 1. Cell 11 is set to 2.5 and the end-edit
                // handler is called for column 11, with cell 10 current.
                DataGridViewRow r = g.Rows.Cast<DataGridViewRow>().First(x => x.Cells[1].Value.ToString() == "4.1");
                g.CurrentCell = r.Cells[10];
                r.Cells[11].Value = 2.5;
                TestKit.Call(form, "dataGridView1_CellEndEdit", g, new DataGridViewCellEventArgs(11, r.Index));
                Assert.Empty(box.Texts);
            }
            // Only column B takes 2.5; A and C stay 0.
            Assert.Equal(new object[] { 0.0, 2.5, 0.0 }, TestKit.Query(f, "Select A, B, C From EstItems Where ItemId = '4.1'").Rows[0].ItemArray);
        }

        [Fact]
        public void CorrectionSlipViewListsChangedRows()
        {
            TestKit.NewDataFolder();
            // Material 2 gets CSNo 2 and item 2.8 gets CSNo 3, while item 2.9 has CSNo 0.
            TestKit.Exec("master21", Mats + "Update MaterialsC2021 Set CSNo = 2 Where MatID = '2';" +
                "Insert Into ItemsC2021 (ItemID, SortID, GorI, EFDescr, Price, NUnit, CSNo) Values ('2.8', '0208', 5, 'Excavation', 150, 1, 3), ('2.9', '0209', 5, 'Filling', 90, 1, 0);");
            using (var box = new TestKit.MsgBoxes())
            {
                var f = Open(new frmViewCS());
                // Each grid holds exactly one row: item 2.8 and material 2, the rows given a
                // nonzero CSNo.
                Assert.Equal("2.8", Grid(f, "dgItems").Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
                Assert.Equal("2", Grid(f, "dgMat").Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
                Assert.Empty(box.Texts);
            }
        }
    }
}
