/*
 * Drives the report buttons of an opened estimate's control panel and checks the data each report
 * is built from. OpenEstimate makes estimate R1 from the given item SQL and returns its control
 * panel. Show runs an action while a UI timer waits for the modal report form, takes the viewer's
 * ReportDocument and closes the form so the action can return. Report and Col reduce that document
 * to its first table and to one column's values. Every test runs inside TestKit.MsgBoxes and ends
 * by requiring that no message text was recorded.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Xunit;

namespace Esta14.Tests
{
    /// <summary>
    /// The report buttons of the control panel open frmShowReport (showRep), which builds the
    /// report's DataSet with cReport and shows it in the viewer stand-in.
    /// </summary>
    public class ReportTests
    {
        // A sub-head (GorI 1), two items (GorI 5), the total row (GorI 70), a measurement, two materials.
        const string Items =
            "Insert Into EstItems (EstID, SubID, ItemIn, ItemNo, SortID, GroupID, Occurs, SLNo, GorI, inEst, Special, SRItem, ItemId, EFDescr, HFDescr, NUnit, EUnit, Qty, OriginalPrice, OriginalAmount, JustPrice, JustAmount, Cement, CementItem, MeasurYN) Values " +
            "(1, 1, 1, 1, '10', '1', 1, '', 1, 1, 0, 1, '', 'Earth work', '', 1, '', 0, 0, 0, 0, 0, null, 0, 0)," +
            "(1, 1, 1, 2, '11', '1', 1, '1', 5, 1, 0, 1, '2.8', 'Excavation', 'Excavation', 1, 'cum', 40, 150, 6000, 160, 6400, null, 0, 1)," +
            "(1, 1, 1, 3, '12', '1', 1, '2', 5, 1, 0, 1, '4.1', 'Concrete 1:2:4', 'Concrete', 1, 'cum', 10, 600, 6000, 650, 6500, 3.2, 1, 0)," +
            "(1, 1, 1, 4, '99999970', '99', 1, '', 70, 1, 0, 1, '99', 'Total', '', 1, '', 0, 0, 12000, 0, 0, null, 0, 0);" +
            "Insert Into EstItemsQM (SubID, ItemIN, ItemID, Descr, Num, L, B, H, Qty, SNo, Occurs) Values (1, 1, '2.8', 'Trench', 2, 10, 1, 2, 40, 1, 1);" +
            "Insert Into EstMaterials (EstID, SubID, MatID, MatName, NUnit, Unit, OriginalPrice, JustPrice, Type, Special, Cat1) Values " +
            "(1, 1, '1', 'Cement', 1, 'bag', 400, 420, 1, 0, 'A'), (1, 1, '2', 'Special lime', 1, 'kg', 9, 10, 1, 1, 'A');";

        // Makes estimate "R1" and opens it as openSelectedEst does once the file opens
        // (cMigrateEst.openedWithPw, which tells that it opens, is still a skeleton).
        static frmControlPanel OpenEstimate(string itemsSql)
        {
            TestKit.NewDataFolder();
            string f = TestKit.NewEstimateFile("R1");
            // The EstNames update runs first, so EstName is 'R1' on the report rows; with an empty
            // itemsSql only that update runs, and the estimate has no items.
            TestKit.Exec(f, "Update EstNames Set EstName = 'R1', EstDesc = 'Road works';" + itemsSql);
            var main = new frmMain();
            main.Show();
            // Pump lets the shown main window handle its pending messages, after which its control
            // panel is expected among the MDI children.
            TestKit.Pump();
            GlobalClass.cnsEstCurrent = "Data Source=" + f;
            // The open is asserted, so a failed connection stops the test here, before
            // getEstParams is called.
            Assert.True(new cdOpenConn().openCurrentEstConnection());
            new cTenderers().getEstParams();
            // Single fails the test unless exactly one control panel is open.
            return main.MdiChildren.OfType<frmControlPanel>().Single();
        }

        // Runs what opens the modal frmShowReport; a timer reads the viewer's document and closes it.
        static ReportDocument Show(Action open)
        {
            ReportDocument doc = null;
            // A Windows Forms timer ticks on the UI thread, so it keeps firing inside the message
            // loop that ShowDialog runs while open() is blocked.
            var t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                var f = Application.OpenForms.OfType<frmShowReport>().FirstOrDefault();
                // Ticks before the report form exists or is visible return early and wait for the
                // next 50 ms tick.
                if (f == null || !f.Visible) return;
                // The viewer is found by its control name, and its ReportSource is taken as the
                // document the form built.
                doc = (ReportDocument)TestKit.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(f, "crystalReportViewer1").ReportSource;
                // Closing the form ends its modal loop, which lets open() return.
                f.Close();
            };
            t.Start();
            // finally stops and disposes the timer even when open() throws; if no report form ever
            // became visible, doc stays null.
            try { open(); } finally { t.Stop(); t.Dispose(); }
            return doc;
        }

        static DataTable Report(frmControlPanel cp, string handler)
        {
            // Only the first table of the report's data is returned; tests that need a named table
            // or the document type call Show directly.
            return Show(() => TestKit.Click(cp, handler)).DataSource.Tables[0];
        }

        static object[] Col(DataTable t, string col)
        {
            // DBNull becomes null so expected arrays can hold null; values keep the table's row
            // order.
            return t.Rows.Cast<DataRow>().Select(r => r[col] is DBNull ? null : r[col]).ToArray();
        }

        [Fact]
        public void DetailedEstimateShowsEveryRowOfTheEstimateInTheEstDetSubALayout()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(Items);
                var doc = Show(() => TestKit.Click(cp, "tDetEst_Click"));
                Assert.IsType<Reports1.estDetSubA>(doc);
                var t = doc.DataSource.Tables["vDetEst"];
                // All four Items rows appear in insertion order, the sub-head and total rows
                // included, the sub-head with an empty ItemId.
                Assert.Equal(new object[] { "", "2.8", "4.1", "99" }, Col(t, "ItemId"));
                // Item amounts are Qty × OriginalPrice: 40 × 150 = 6000 and 10 × 600 = 6000; the
                // total row keeps its stored 12000.
                Assert.Equal(new object[] { 0.0, 6000.0, 6000.0, 12000.0 }, Col(t, "OriginalAmount"));
                // EstName comes from the EstNames update in OpenEstimate, not from EstItems.
                Assert.Equal("R1", t.Rows[1]["EstName"]);
                Assert.Equal(false, doc.ParameterValues["pShowHeader"]);
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void WorkSchedulesShowRatesForPercentRateAndOnlyQuantitiesForItemRate()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(Items);
                var perc = Report(cp, "tWSPerc_Click");
                // Sub-head and total rows carry price 0; the two items keep 150 and 600.
                Assert.Equal(new object[] { 0.0, 150.0, 600.0, 0.0 }, Col(perc, "OriginalPrice"));
                // Row 1 is Excavation, so the words spell out its price of 150.
                Assert.Equal("Rupees One Hundred Fifty Only", perc.Rows[1]["PriceInWords"]);
                var item = Report(cp, "tWSItemRate_Click");
                // The item-rate schedule gives only the quantities 40 and 10 and has no price
                // column at all.
                Assert.Equal(new object[] { 0.0, 40.0, 10.0, 0.0 }, Col(item, "Qty"));
                Assert.False(item.Columns.Contains("OriginalPrice"));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void GeneralAbstractsListSubHeadsAndTotalsNotItems()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(Items);
                // The sub-head and total amounts (L1Amount) are the items screen's totals.
                GlobalClass.k2p = GlobalClass.o1s = GlobalClass.v3j = true;
                TestKit.Click(cp, "bEstBlue_Click");
                // The items screen that the click opened is closed straight away, before any
                // abstract is asked for.
                TestKit.OpenForm<frmEstItems>().Close();
                var orig = Report(cp, "tGenAbs1_Click");
                // Only the sub-head and total rows are listed; the two items are left out.
                Assert.Equal(new object[] { "Earth work", "Total" }, Col(orig, "EFDescr"));
                // Both rows carry 12000, the sum 6000 + 6000 of the two item amounts.
                Assert.Equal(new object[] { 12000.0, 12000.0 }, Col(orig, "L1Amount"));
                Assert.Equal(new object[] { 12000.0, 12000.0 }, Col(Report(cp, "tGenAbs2_Click"), "L1Amount"));
                var item = Report(cp, "tGenAbs3_Click");
                // The item-rate abstract lists the sub-head alone, without the total row.
                Assert.Equal(new object[] { "Earth work" }, Col(item, "EFDescr"));
                Assert.False(item.Columns.Contains("L1Amount"));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void CementQuantityIsWorkedOutForCementItems()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(Items);
                var t = Report(cp, "tQtyOfCem_Click");
                // Concrete is the only row with CementItem 1, so it alone is listed.
                Assert.Equal(new object[] { "4.1" }, Col(t, "ItemId"));
                Assert.Equal(32.0, double.Parse((string)t.Rows[0]["cQty"])); // 10 cum x 3.2 per 1 cum
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void MeasurementReportsShowTheMeasurementLines()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(Items);
                var t = Report(cp, "tMeasPrint_Click");
                // Only Excavation has MeasurYN 1 and a measurement line, so it alone is listed.
                Assert.Equal(new object[] { "2.8" }, Col(t, "ItemId"));
                Assert.Equal("Trench", t.Rows[0]["Descr1"]);
                // Qty1 comes back as text; 40 is Num × L × B × H = 2 × 10 × 1 × 2.
                Assert.Equal(40.0, double.Parse((string)t.Rows[0]["Qty1"]));
                var t2 = Report(cp, "btnPMeas2_Click");
                // The second layout names the description column Descr instead of Descr1.
                Assert.Equal(new object[] { "Trench" }, Col(t2, "Descr"));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void MaterialRateReportsShowScheduleAndMarketRatesOfOrdinaryMaterials()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(Items);
                var doc = Show(() => TestKit.Click(cp, "bSRMR_Click"));
                Assert.IsType<Reports.MaterialLab>(doc);
                var t = doc.DataSource.Tables[0];
                // Special lime, the row with Special 1, is left out, so Cement is the only
                // material.
                Assert.Equal(new object[] { "Cement" }, Col(t, "MatName"));
                Assert.Equal(new object[] { 400.0 }, Col(t, "OriginalPrice"));
                // bMR gives the same row with its market price 420 in place of the schedule price
                // 400.
                Assert.Equal(new object[] { 420.0 }, Col(Report(cp, "bMR_Click"), "JustPrice"));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void JustificationStatementShowsJustifiedAmounts()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(Items);
                var t = Report(cp, "bJustStmt_Click");
                // JustAmount is Qty × JustPrice: 40 × 160 = 6400 and 10 × 650 = 6500; the sub-head
                // and total rows keep their stored 0.
                Assert.Equal(new object[] { 0.0, 6400.0, 6500.0, 0.0 }, Col(t, "JustAmount"));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void EstimateMarketRateShowsMarketAmountsAndTotalsThemInTheTotalRow()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(Items);
                var doc = Show(() => TestKit.Click(cp, "bestMktRate_Click"));
                Assert.IsType<Reps_MIBETRO.RevEst1>(doc);
                // vDetEstMR has three rows, and the total row is not among them.
                Assert.Equal(new object[] { 0.0, 6400.0, 6500.0 }, Col(doc.DataSource.Tables["vDetEstMR"], "JustAmount"));
                // The total row is read back through the estimate's open connection: its
                // JustAmount, inserted as 0, now holds 6400 + 6500 = 12900.
                using (var cmd = new System.Data.SqlServerCe.SqlCeCommand("Select JustAmount From EstItems Where SortID = '99999970'", GlobalClass.cnEstCurrent))
                    Assert.Equal(12900.0, cmd.ExecuteScalar());
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void MarketRateReportsOfALocationShowItsRatesAndChanges()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                TestKit.NewDataFolder();
                // No estimate is opened; these reports use only master21, where location 3 has
                // rates for materials 1, 2 and 7 and location 4 only for 1.
                TestKit.Exec("master21", "Insert Into MaterialsC2021 (MatID, MatName, Unit, NUnit, Price) Values ('1', 'Cement', 'bag', 1, 400), ('2', 'Sand', 'cum', 1, 900), ('7', 'Lime', 'kg', 1, 9);" +
                    "Insert Into MarketRatesC2021 (LocID, MatId, MktPrice) Values (3, '1', 420), (3, '2', 900), (3, '7', 12), (4, '1', 500);");
                // frmMarketRates (its locations come from cMktRates) sets these members and the number.
                GlobalClass.ReportNo = (int)GlobalClass.Reports.eMarketRateMat;
                // The form is built directly with location 3 and the id range 1 to 2, so material
                // 7 falls outside the range and location 4's 500 is not used.
                var doc = Show(() => new frmShowReport { locid = "3", locName = "Town", idFrom = "1", idTo = "2" }.ShowDialog());
                Assert.Equal(new object[] { 420.0, 900.0 }, Col(doc.DataSource.Tables[0], "MktPrice"));
                GlobalClass.ReportNo = (int)GlobalClass.Reports.eMarketRateMatCh;
                // With showAll and a range up to 10000000, Cement (400 to 420) and Lime (9 to 12)
                // are listed, while Sand, whose market price equals its price of 900, is not.
                doc = Show(() => new frmShowReport { locid = "3", locName = "Town", idFrom = "1", idTo = "10000000", showAll = true }.ShowDialog());
                Assert.Equal(new object[] { "Cement", "Lime" }, Col(doc.DataSource.Tables[0], "MatName"));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void OnAnEstimateWithNoItemsEveryReportShowsNoRowsAndNoError()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate("");
                // These thirteen handlers are every report handler clicked in the tests above.
                foreach (string h in new[] { "tDetEst_Click", "tWSPerc_Click", "tWSItemRate_Click", "tGenAbs1_Click", "tGenAbs2_Click", "tGenAbs3_Click",
                    "tQtyOfCem_Click", "tMeasPrint_Click", "btnPMeas2_Click", "bSRMR_Click", "bMR_Click", "bJustStmt_Click", "bestMktRate_Click" })
                {
                    // The handler name is in both strings, so a failing assertion shows which
                    // report returned rows.
                    Assert.Equal(h + " 0", h + " " + Report(cp, h).Rows.Count);
                }
                Assert.Empty(box.Texts);
            }
        }
    }
}
