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
        const string Mats = "Insert Into MaterialsC2021 (MatID, MatName, Unit, NUnit, Price, Type, SRItem, ForPurchase) Values " +
            "('1', 'Cement', 'bag', 1, 400, 5, 1, 0), ('2', 'Mason', 'day', 1, 800, 2, 1, 0);" +
            "Insert Into LocationsC2021 (LocName) Values ('Delhi');";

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
            using (var box = new TestKit.MsgBoxes(DialogResult.No))
            {
                var f = Open(new frmMarketRates());
                DataGridView g = Grid(f);
                // Loading the location adds its missing rows (both materials, at the rate-book price).
                Assert.Equal(2, g.Rows.Count);
                DataGridViewRow r = g.Rows.Cast<DataGridViewRow>().Single(x => x.Cells[0].Value.ToString() == "1");
                r.Cells[4].Value = 100.0; r.Cells[5].Value = 10.0; r.Cells[6].Value = 5.0; r.Cells[7].Value = 18.0;
                TestKit.Call(f, "dataGridView1_CellEndEdit", g, new DataGridViewCellEventArgs(4, r.Index));
                TestKit.Click(f, "bSave_Click");
                Assert.Equal(111.51, Convert.ToDouble(TestKit.Scalar("master21", "Select MktPrice From MarketRatesC2021 Where MatId = '1'")), 2);
                Assert.Equal(18.0, Convert.ToDouble(TestKit.Scalar("master21", "Select VAT From MarketRatesC2021 Where MatId = '1'")));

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
                TestKit.Click(f, "btn2Excel_Click");
                Excel.Worksheet ws = (Excel.Worksheet)Excel.Application.Last.Workbooks[1].Worksheets.get_Item(1);
                Assert.Equal("BP", ws.GetCell(1, 7));
                ws.Cells[2, 6] = "420"; ws.Cells[2, 7] = "350";
                Excel.Application.Last.Workbooks[1].SaveAs(file);

                TestKit.Click(f, "btnFromExl_Click");
                var fx = TestKit.OpenForm<frmFromExcel>();
                Assert.True(f.IsDisposed);
                TestKit.Call(fx, "loadWorkbook", file);
                Assert.Equal(2, Grid(fx).Rows.Count);
                TestKit.Click(fx, "bImport_Click");
                Assert.Contains("2 rows imported", box.All);
            }
            var row = TestKit.Query("master21", "Select MktPrice, BP From MarketRatesC2021 Where MatId = '1'").Rows[0];
            Assert.Equal(new object[] { 420.0, 350.0 }, row.ItemArray);
        }
    }
}
