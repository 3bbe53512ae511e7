using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Esta14.Tests
{
    public class BillsExtraSubsTests
    {
        // A locked estimate with an agreement number and two items (450 per 10 m3, 200 per 1 m2),
        // opened from the control panel; the licence flags are set as only a test may.
        static frmControlPanel OpenEstimate(string agreeNo = "A/12")
        {
            TestKit.NewDataFolder();
            string f = TestKit.NewEstimateFile("Works1");
            TestKit.Exec(f, "Update EstNames Set Locked = 1, AgreeNo = '" + agreeNo + "', DSR = 'C2021'");
            TestKit.Exec(f, "Insert Into EstItems (SubID, ItemId, SortID, EFDescr, GorI, NUnit, EUnit, Qty, OriginalPrice, AgreedPrice, OriginalAmount, AgreedAmount, SLNo, ItemNo, Occurs) Values " +
                "(1, '2.1', '2.1', 'Earth work', 5, 10, 'cum', 20, 450, 450, 900, 900, '1', 1, 1), (1, '2.2', '2.2', 'Plaster', 5, 1, 'sqm', 5, 200, 200, 1000, 1000, '2', 2, 1)");
            TestKit.Exec("master21", "Insert Into ItemsC2021 (ItemID, SortID, GroupId, GorI, EFDescr, EUnit, NUnit, NAUnit, Price, Analysis, Special, SRItem, LeadType) Values " +
                "('5.1', '5.1', '5', 5, 'Brick work', 'cum', 1, 1, 300, 0, 0, 1, 0)");
            GlobalClass.k2p = GlobalClass.o1s = GlobalClass.v3j = true;
            var cp = new frmControlPanel();
            cp.Show();
            TestKit.Pump();
            using (new TestKit.MsgBoxes())
            {
                var lv = TestKit.Get<ListView>(cp, "listView1");
                lv.Items.Cast<ListViewItem>().Single(i => i.Text == "Works1").Selected = true;
                TestKit.Pump();
            }
            if (GlobalClass.cnEstCurrent.State != ConnectionState.Open)
            {
                // Until cMigrateEst.openedWithPw is written the list refuses the file: open it as
                // openSelectedEst then does.
                GlobalClass.cnsEstCurrent = "Data Source=" + f + ";Password =" + GlobalClass.dhearu;
                GlobalClass.estName = "Works1";
                new cdOpenConn().openCurrentEstConnection();
                new cTenderers().getEstParams();
                TestKit.Call(cp, "chkAnyEstimates");
            }
            return cp;
        }

        static T Open<T>(frmControlPanel cp, string button) where T : Form
        {
            TestKit.Click(cp, button);
            return TestKit.OpenForm<T>();
        }

        // Read on the program's own connection to the estimate
        static DataTable Q(string sql)
        {
            var dt = new DataTable();
            using (var da = new System.Data.SqlServerCe.SqlCeDataAdapter(sql, GlobalClass.cnEstCurrent)) da.Fill(dt);
            return dt;
        }

        static DataTable Bill(int billNo)
        {
            return Q("Select * From BillsItems Where BillID = " + billNo + " And GorI = 5 Order By ItemId");
        }

        static DataRow BillHead(int billNo)
        {
            return Q("Select * From Bills Where BillNo = " + billNo).Rows[0];
        }

        static void SetCell(DataGridView dg, int row, string col, object v)
        {
            dg.CurrentCell = dg.Rows[row].Cells[col];
            dg.Rows[row].Cells[col].Value = v;
            TestKit.Call(dg.FindForm(), "dgItems_CellEndEdit", dg, new DataGridViewCellEventArgs(dg.Columns[col].Index, row));
            TestKit.Pump();
        }

        [Fact]
        public void FirstBillTakesTheAgreementItemsAndEnteredQuantitiesGiveItsAmounts()
        {
            var cp = OpenEstimate();
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                var f = Open<frmBill>(cp, "bBillsBlue_Click");
                Assert.True(f != null, box.All + "|" + GlobalClass.AGREE + "|" + GlobalClass.estName);
                TestKit.Click(f, "tNew_Click");
                TestKit.Click(f, "tItems_Click");
                var dg = TestKit.Get<DataGridView>(f, "dgItems");
                int row = dg.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ItemId"].Value.ToString() == "2.1").Index;
                SetCell(dg, row, "Qty", 25.0);
                TestKit.Click(f, "tCalc_Click");

                DataTable items = Bill(1);
                Assert.Equal(2, items.Rows.Count);
                // 450 per 10 cum for 25 cum; the agreement is 20 cum (900)
                Assert.Equal(1125.0, Convert.ToDouble(items.Rows[0]["AgreedAmount"]));
                Assert.Equal(900.0, Convert.ToDouble(items.Rows[0]["AmtAgr"]));
                Assert.Equal(225.0, Convert.ToDouble(items.Rows[0]["Excess"]));
                Assert.Equal("25", items.Rows[0]["MeasQ"].ToString());
                Assert.Equal(1125.0 + 1000.0, Convert.ToDouble(BillHead(1)["UptoDateAmt"]));
                Assert.Equal(1, dg.Rows.Cast<DataGridViewRow>().Count(r => r.Cells["ItemId"].Value.ToString() == "2.1"));
                Assert.Empty(box.Texts);
            }
        }
    }
}
