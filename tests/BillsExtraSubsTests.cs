/*
 * Tests the estimate's bills, extra-item statements and substituted-item statements by driving the
 * real forms through TestKit helpers, then reading the results from the estimate database.
 * OpenEstimate builds a fresh locked estimate with two agreement items and one master item, and
 * opens it from the control panel. Open then clicks a control-panel button to reach a module form.
 * SetCell edits a grid cell as a user would, and Q, Bill and BillHead read what the program wrote.
 * Each test wraps its steps in MsgBoxes, so message boxes are answered and their texts can be
 * asserted.
 */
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
            // Each call starts from a new data folder, so estimates and bills from earlier tests
            // do not change the counts and bill numbers asserted here.
            TestKit.NewDataFolder();
            string f = TestKit.NewEstimateFile("Works1");
            // DSR 'C2021' matches the ItemsC2021 table filled below, and Locked = 1 with a
            // non-empty AgreeNo lets the bill, extra and substitution modules start; an empty
            // agreeNo gives the refusal tested last.
            TestKit.Exec(f, "Update EstNames Set Locked = 1, AgreeNo = '" + agreeNo + "', DSR = 'C2021'");
            // Both rows have GorI 5, which Bill filters on. Earth work works out as 20 cum at 450
            // per 10 cum = 900, and plaster as 5 sqm at 200 per 1 sqm = 1000, so the agreement
            // totals 1900.
            TestKit.Exec(f, "Insert Into EstItems (SubID, ItemId, SortID, EFDescr, GorI, NUnit, EUnit, Qty, Price, OriginalPrice, AgreedPrice, OriginalAmount, AgreedAmount, SLNo, ItemNo, Occurs, Special, SRItem, LeadType) Values " +
                "(1, '2.1', '2.1', 'Earth work', 5, 10, 'cum', 20, 450, 450, 450, 900, 900, '1', 1, 1, 0, 1, 0), (1, '2.2', '2.2', 'Plaster', 5, 1, 'sqm', 5, 200, 200, 200, 1000, 1000, '2', 2, 1, 0, 1, 0)");
            // Brick work 5.1 is in the master but not in the estimate, so only the extra and
            // substitution pickers can bring it in, at 300 per 1 cum.
            TestKit.Exec("master21", "Insert Into ItemsC2021 (ItemID, SortID, GroupId, GorI, EFDescr, EUnit, NUnit, NAUnit, Price, Analysis, Special, SRItem, LeadType) Values " +
                "('5.1', '5.1', '5', 5, 'Brick work', 'cum', 1, 1, 300, 0, 0, 1, 0)");
            GlobalClass.k2p = GlobalClass.o1s = GlobalClass.v3j = true;
            var cp = new frmControlPanel();
            cp.Show();
            // Pump processes the queued window messages so the control panel has loaded its
            // estimate list before listView1 is read.
            TestKit.Pump();
            // Selecting the list row may show message boxes; MsgBoxes catches them so the test
            // does not stop on a modal dialog.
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
                // estName must be set before the connection and parameters are loaded, because
                // later code and the assertion message in the first test read it.
                GlobalClass.estName = "Works1";
                new cdOpenConn().openCurrentEstConnection();
                new cTenderers().getEstParams();
                // chkAnyEstimates is run by reflection so the control panel refreshes its state
                // after the manual open, as it would after a normal one.
                TestKit.Call(cp, "chkAnyEstimates");
            }
            return cp;
        }

        /// <summary>
        /// Returns the open form of type T after the click, or null when the button opened none, as
        /// the agreement-number test expects.
        /// </summary>
        static T Open<T>(frmControlPanel cp, string button) where T : Form
        {
            TestKit.Click(cp, button);
            return TestKit.OpenForm<T>();
        }

        // Read on the program's own connection to the estimate
        static DataTable Q(string sql)
        {
            var dt = new DataTable();
            // Using cnEstCurrent means the reads run on the same connection the forms wrote
            // through, in the same session.
            using (var da = new System.Data.SqlServerCe.SqlCeDataAdapter(sql, GlobalClass.cnEstCurrent)) da.Fill(dt);
            return dt;
        }

        static DataTable Bill(int billNo)
        {
            // Orders by ItemId so Rows[0] is earth work 2.1 and Rows[1] is plaster 2.2; the GorI =
            // 5 filter picks the item rows only.
            return Q("Select * From BillsItems Where BillID = " + billNo + " And GorI = 5 Order By ItemId");
        }

        static DataRow BillHead(int billNo)
        {
            // Rows[0] throws if no bill has that number, so a missing bill fails the test there.
            return Q("Select * From Bills Where BillNo = " + billNo).Rows[0];
        }

        static void SetCell(DataGridView dg, int row, string col, object v)
        {
            // The current cell is set first so the form's end-edit handler sees the same cell it
            // would after a user edit.
            dg.CurrentCell = dg.Rows[row].Cells[col];
            dg.Rows[row].Cells[col].Value = v;
            // Writing Value does not raise CellEndEdit, so the handler of the form owning the grid
            // is called directly; this works for frmBill, frmExtraItems and frmSubs alike.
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
                // On failure, the message shows every box text, the agreement global and the
                // estimate name, which helps explain why no bill form opened.
                Assert.True(f != null, box.All + "|" + GlobalClass.AGREE + "|" + GlobalClass.estName);
                TestKit.Click(f, "tNew_Click");
                TestKit.Click(f, "tItems_Click");
                var dg = TestKit.Get<DataGridView>(f, "dgItems");
                // The row is found by ItemId rather than by position, since the grid's order is
                // not asserted.
                int row = dg.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ItemId"].Value.ToString() == "2.1").Index;
                SetCell(dg, row, "Qty", 25.0);
                TestKit.Click(f, "tCalc_Click");

                DataTable items = Bill(1);
                Assert.Equal(2, items.Rows.Count);
                // 450 per 10 cum for 25 cum; the agreement is 20 cum (900)
                Assert.Equal(1125.0, Convert.ToDouble(items.Rows[0]["AgreedAmount"]));
                // AmtAgr holds the agreement share (900) and Excess the rest, 1125 − 900 = 225.
                Assert.Equal(900.0, Convert.ToDouble(items.Rows[0]["AmtAgr"]));
                Assert.Equal(225.0, Convert.ToDouble(items.Rows[0]["Excess"]));
                // MeasQ is compared as text, so the stored quantity must format as "25", with no
                // decimals.
                Assert.Equal("25", items.Rows[0]["MeasQ"].ToString());
                // Plaster keeps its estimate quantity of 5, so its 1000 is added unchanged: 1125 +
                // 1000 = 2125.
                Assert.Equal(1125.0 + 1000.0, Convert.ToDouble(BillHead(1)["UptoDateAmt"]));
                Assert.Equal("1st R/A Bill    Up-to-date amount: 2125.00", TestKit.Get<Label>(f, "lblBillHead").Text);
                // Calculating must not add a second earth-work row to the grid.
                Assert.Equal(1, dg.Rows.Cast<DataGridViewRow>().Count(r => r.Cells["ItemId"].Value.ToString() == "2.1"));
                // No message box may appear on this path; any text here fails the test.
                Assert.Empty(box.Texts);
            }
        }

        // First bill with the agreement items, earth work executed qty 26 (1170 + 1000 = 2170)
        static frmBill FirstBill(frmControlPanel cp, Action<frmBill> before = null)
        {
            var f = Open<frmBill>(cp, "bBillsBlue_Click");
            if (before != null) before(f);
            TestKit.Click(f, "tNew_Click");
            TestKit.Click(f, "tItems_Click");
            var dg = TestKit.Get<DataGridView>(f, "dgItems");
            // 26 cum at 450 per 10 cum = 1170.
            SetCell(dg, dg.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ItemId"].Value.ToString() == "2.1").Index, "Qty", 26.0);
            TestKit.Click(f, "tCalc_Click");
            return f;
        }

        [Fact]
        public void BillMaterialsEndOnAnAnalysisThatRefersBackToItself()
        {
            var cp = OpenEstimate();
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                var f = FirstBill(cp);
                // Earth work (26) takes 3 of M1 and 2 of plaster; plaster (5) takes 4 of M2 and 1 of
                // earth work. Each chain stops where it comes back to an item already on it:
                // M1 = 3 x (26 + 5) = 93, M2 = 4 x (2 x 26 + 5) = 228.
                Action<string> run = sql => { using (var cmd = new System.Data.SqlServerCe.SqlCeCommand(sql, GlobalClass.cnEstCurrent)) cmd.ExecuteNonQuery(); };
                // NAUnit 1 on every estimate item lets the chain sums in the comment above use the
                // executed quantities as they stand.
                run("Update EstItems Set NAUnit = 1");
                run("Insert Into EstAnalysis (SubID, ItemId, SrNo, MatId, Qty, NUnit, OffsetNo) Values (1, '2.1', 1, '2.2', 2, 1, 20), (1, '2.1', 2, 'M1', 3, 1, 5), " +
                    "(1, '2.2', 1, '2.1', 1, 1, 20), (1, '2.2', 2, 'M2', 4, 1, 5)");
                // Both materials start at 0 so the asserted quantities are those produced by
                // tMatLab_Click.
                run("Insert Into EstMaterials (SubID, MatID, Qty) Values (1, 'M1', 0), (1, 'M2', 0)");
                TestKit.Click(f, "tMatLab_Click");
                DataTable m = Q("Select MatID, Qty From EstMaterials Order By MatID");
                // Sorting by MatID fixes the order M1 then M2 for the array comparison.
                Assert.Equal(new[] { "M1:93", "M2:228" }, m.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]).ToArray());
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void DeductionRatesSavedOnTheBillScreenGiveTheBillsDeductions()
        {
            var cp = OpenEstimate();
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                // The rates are saved before the bill is made, which takes them from the estimate
                var f = FirstBill(cp, fb =>
                {
                    var dc = TestKit.Get<DataGridView>(fb, "dgConst");
                    dc.Rows[0].Cells["SDDeduc"].Value = 10.0;
                    dc.Rows[0].Cells["EMD"].Value = 100.0;
                    dc.Rows[0].Cells["TaxIT"].Value = 2.0;
                    dc.Rows[0].Cells["TaxSCIT"].Value = 10.0;
                    dc.Rows[0].Cells["TaxCess"].Value = 3.0;
                    dc.Rows[0].Cells["BillDedn1Perc"].Value = 1.0;
                    // tConst_Click saves the edited rates; without it the new bill would take the
                    // estimate's earlier values.
                    TestKit.Click(fb, "tConst_Click");
                });

                DataRow b = BillHead(1);
                Assert.Equal(2170.0, Convert.ToDouble(b["UptoDateAmt"]));
                // SD on the larger of agreement (1900) and up-to-date amount; EMD counts towards it;
                // surcharge on IT, cess on IT + surcharge
                Assert.Equal(217.0, Convert.ToDouble(b["SDAmt"]));
                Assert.Equal(100.0, Convert.ToDouble(b["EMDDeducted"]));
                // IT is 2% of 2170 = 43.4, and the asserts expect whole amounts, so 43; surcharge
                // 10% of 43 = 4.3 gives 4; cess 3% of 43 + 4 = 1.41 gives 1.
                Assert.Equal(43.0, Convert.ToDouble(b["ITAmt"]));
                Assert.Equal(4.0, Convert.ToDouble(b["SCAmt"]));
                Assert.Equal(1.0, Convert.ToDouble(b["CessAmt"]));
                // 1% of 2170 = 21.7, expected as 22.
                Assert.Equal(22.0, Convert.ToDouble(b["OtherDed1"]));
                // The 100 EMD is taken off SD, so the total is 217 − 100 + 43 + 4 + 1 + 22 = 187.
                Assert.Equal(187.0, Convert.ToDouble(b["TotDed"]));
                // The deductions grid on the form must show the same SD as the saved bill head.
                Assert.Equal(217.0, Convert.ToDouble(TestKit.Get<DataGridView>(f, "dgDedns").Rows[0].Cells["SDAmt"].Value));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void NextBillCarriesThePreviousBillAndNoneFollowsTheFinalBill()
        {
            var cp = OpenEstimate();
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                var f = FirstBill(cp);
                TestKit.Click(f, "tNew_Click");
                // Making a new bill moves subID to the new bill's number, 2.
                Assert.Equal(2, GlobalClass.subID);
                DataRow b2 = BillHead(2);
                // The second bill carries the first bill's 2170 as its previous amount, and with
                // no new entries its since-last-bill figure is the same 2170.
                Assert.Equal(2170.0, Convert.ToDouble(b2["LastBillAmt"]));
                Assert.Equal(2170.0, Convert.ToDouble(b2["SinceLastBillAmt"]));
                DataRow it = Bill(2).Rows[0];
                // PQtyLB, AmountP and A carry earth work's previous quantity 26 and its 1170.
                Assert.Equal(26.0, Convert.ToDouble(it["PQtyLB"]));
                Assert.Equal(1170.0, Convert.ToDouble(it["AmountP"]));
                Assert.Equal(1170.0, Convert.ToDouble(it["A"]));
                Assert.Equal(2, TestKit.Get<DataGridView>(f, "dgBills").Rows.Count);
                Assert.Empty(box.Texts);

                // Marking the bill final changes the heading and blocks any further bill.
                TestKit.Click(f, "tFinal_Click");
                // The final bill's heading, from its number and the Final flag
                Assert.StartsWith("2nd and Final Bill", TestKit.Get<Label>(f, "lblBillHead").Text);
                TestKit.Click(f, "tNew_Click");
                // box.All joins every box text, so the refusal message is searched across all of
                // them.
                Assert.Contains("final bill is already made", box.All);
                // The refused click must not add a third bill row.
                Assert.Equal(2, TestKit.Get<DataGridView>(f, "dgBills").Rows.Count);
            }
        }

        [Fact]
        public void ExtraStatementGetsItsItemsFromThePickerAndItsTotal()
        {
            var cp = OpenEstimate();
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                var f = Open<frmExtra>(cp, "bExtraBlue_Click");
                TestKit.Click(f, "tNew_Click");
                var picker = TestKit.OpenForm<frmAddDBItems>();
                // addThisItem is called by reflection with item 5.1, as a pick in the picker would
                // do; the picker is closed before the items form is read.
                TestKit.Call(picker, "addThisItem", "5.1", "0");
                picker.Close();
                var fi = TestKit.OpenForm<frmExtraItems>();
                var dg = TestKit.Get<DataGridView>(fi, "dgItems");
                SetCell(dg, dg.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ItemId"].Value.ToString() == "5.1").Index, "Qty", 4.0);
                TestKit.Click(fi, "tTotal_Click");

                // 4 cum at 300 per 1 cum = 1200.
                Assert.Equal(1200.0, Convert.ToDouble(Q("Select AgreedAmount From ExtraItems Where ItemId = '5.1'").Rows[0][0]));
                // There is only one item, so the row with SortID '99999950' holds the same 1200.
                Assert.Equal(1200.0, Convert.ToDouble(Q("Select AgreedAmount From ExtraItems Where SortID = '99999950'").Rows[0][0]));
                // The statements list shows the new total.
                DataTable ex = (DataTable)TestKit.Get<DataGridView>(f, "dgExtra").DataSource;
                // Reading the grid's DataSource checks that frmExtra refreshed its list after the
                // items form totalled.
                Assert.Equal(1, Convert.ToInt32(ex.Rows[0]["SubID"]));
                Assert.Equal(1200.0, Convert.ToDouble(ex.Rows[0]["Amount"]));
                // Mono's grid refuses the picker's hidden column of width 0 (frmAddDBItems.makeSubHeads)
                Assert.DoesNotContain(box.Texts, t => !t.StartsWith("makeSubHeads"));
            }
        }

        [Fact]
        public void SubstitutedStatementPairsAnEstimateItemWithItsSubstituteAndTotalsIt()
        {
            var cp = OpenEstimate();
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                // Earth work was agreed at 400 per 10 cum (estimate rate 450).
                using (var cmd = new System.Data.SqlServerCe.SqlCeCommand("Update EstItems Set AgreedPrice = 400 Where ItemId = '2.1'", GlobalClass.cnEstCurrent)) cmd.ExecuteNonQuery();
                var f = Open<frmSubs>(cp, "bSubsBlue_Click");
                TestKit.Click(f, "tNew_Click");
                var de = TestKit.Get<DataGridView>(f, "dgEst");
                // The estimate item to substitute is chosen through the grid's current cell, and
                // the substitute's id comes from txtItemID.
                de.CurrentCell = de.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ItemId"].Value.ToString() == "2.1").Cells["ItemId"];
                TestKit.Get<ToolStripTextBox>(f, "txtItemID").Text = "5.1";
                TestKit.Click(f, "tSubst_Click");
                var dg = TestKit.Get<DataGridView>(f, "dgItems");
                // One substitution gives one paired row in dgItems, with the substitute's id in
                // SItemId.
                Assert.Equal(1, dg.Rows.Count);
                Assert.Equal("5.1", dg.Rows[0].Cells["SItemId"].Value.ToString());
                SetCell(dg, 0, "SQty", 4.0);
                SetCell(dg, 0, "Qty", 10.0);
                TestKit.Click(f, "tTotal_Click");

                DataRow s = new cSubs().getSubsItems(1).Rows[0];
                // Earth work at 10 cum and 400 per 10 cum = 400; brick work at 4 cum and 300 =
                // 1200.
                Assert.Equal(400.0, Convert.ToDouble(s["AgreedAmount"]));
                Assert.Equal(1200.0, Convert.ToDouble(s["SAgreedAmount"]));
                // The statement's Amount and the row under SortID '99999950' both hold the
                // substitute's 1200.
                Assert.Equal(1200.0, Convert.ToDouble(Q("Select Amount From Subs Where SubID = 1").Rows[0][0]));
                Assert.Equal(1200.0, Convert.ToDouble(Q("Select AgreedAmount From SubsItems Where SortID = '99999950'").Rows[0][0]));

                // As a lead item, 10 km is 5 km at R5 and 5 at R10: 50 + 5 x 6 = 80; 25 km adds 10 at
                // R20 and 5 at R21: 80 + 40 + 15 = 135.
                using (var cmd = new System.Data.SqlServerCe.SqlCeCommand("Update SubsItems Set LeadType = 1, R5 = 50, R10 = 6, R20 = 4, R21 = 3 Where ItemId = '5.1'", GlobalClass.cnEstCurrent)) cmd.ExecuteNonQuery();
                // Each lead is entered through the grid and then totalled, and AgreedPrice is read
                // back to check the lead-rate slabs.
                foreach (var lead in new[] { 10.0, 25.0 })
                {
                    SetCell(dg, 0, "SLead", lead);
                    TestKit.Click(f, "tTotal_Click");
                    Assert.Equal(lead == 10 ? 80.0 : 135.0, Convert.ToDouble(Q("Select AgreedPrice From SubsItems Where ItemId = '5.1'").Rows[0][0]));
                }

                // A second substitution pairs only its own items; the first pair stays.
                TestKit.Exec("master21", "Insert Into ItemsC2021 (ItemID, SortID, GroupId, GorI, EFDescr, EUnit, NUnit, NAUnit, Price, Analysis, Special, SRItem, LeadType) Values " +
                    "('5.2', '5.2', '5', 5, 'Stone work', 'cum', 1, 1, 500, 0, 0, 1, 0)");
                de.CurrentCell = de.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ItemId"].Value.ToString() == "2.2").Cells["ItemId"];
                TestKit.Get<ToolStripTextBox>(f, "txtItemID").Text = "5.2";
                TestKit.Click(f, "tSubst_Click");
                // Only rows whose ItemId starts with "2." are compared, and the pairs are sorted,
                // so the check does not depend on row order or on the total rows.
                Assert.Equal(new[] { "2.1-5.1", "2.2-5.2" }, new cSubs().getSubsItems(1).Rows.Cast<DataRow>()
                    .Where(r => r["ItemId"].ToString().StartsWith("2.")).Select(r => r["ItemId"] + "-" + r["SItemId"]).OrderBy(p => p).ToArray());
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void WithoutAnAgreementNumberEachModuleAsksForIt()
        {
            var cp = OpenEstimate("");
            // Answering No to each prompt turns down supplying the number, so no module form
            // opens.
            using (var box = new TestKit.MsgBoxes(DialogResult.No))
            {
                TestKit.Click(cp, "bBillsBlue_Click");
                TestKit.Click(cp, "bExtraBlue_Click");
                TestKit.Click(cp, "bSubsBlue_Click");
                TestKit.Pump();
                // All three buttons must ask, one message each.
                Assert.Equal(3, box.Texts.Count(t => t.Contains("Agreement No. required to start this module")));
                Assert.Null(TestKit.OpenForm<frmBill>());
                Assert.Null(TestKit.OpenForm<frmExtra>());
                Assert.Null(TestKit.OpenForm<frmSubs>());
            }
        }
    }
}
