/*
 * Tests for entering items into an estimate, using a small rate book written by hand into the
 * C2021 items table. Open builds that rate book, makes the estimate "Work" and opens it through
 * the control panel. Each test then drives the items screen (frmEstItems, or frmEstItemsEO when
 * ItemOrder is "P") and its item picker through TestKit clicks. Results are read back from the
 * estimate file by Rows and Col, or, for estimates made during a test, through the program's open
 * connection by Est. The static est holds the file made by Open, so Rows only reads "Work".
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Esta14.Tests
{
    public class EstimateItemsTests
    {
        /// <summary>
        /// Path of the "Work" estimate made by the last call to Open.
        /// </summary>
        static string est;

        /// <summary>
        /// A rate book made by hand: group 2 with heading 2.1 and items 2.1.1 (250 per 10 cum),
        /// 2.1.2 and 2.2; group 3 with lead item 3.1 (LeadType 1). Then the estimate "Work" is
        /// opened from the control panel under frmMain, with the licence flags set by the test.
        /// </summary>
        static frmControlPanel Open(string order)
        {
            // Each test starts from a fresh data folder, so the rate book rows below are the only
            // items in ItemsC2021.
            TestKit.NewDataFolder();
            var s = new clsSortID();
            string sql = "";
            // Each row is ItemID, GorI, description, price, NUnit and EUnit. GorI 1 marks a group,
            // 2 a heading and 5 an item. For example, 2.1.1 costs 250 per 10 cum.
            foreach (string[] r in new[] {
                new[] { "2", "1", "Earth work", "0", "1", "" }, new[] { "2.1", "2", "Excavation", "0", "1", "" },
                new[] { "2.1.1", "5", "Excavation in soil", "250", "10", "cum" }, new[] { "2.1.2", "5", "Excavation in rock", "80", "1", "cum" },
                new[] { "2.2", "5", "Filling with brick bats", "120", "1", "sqm" },
                new[] { "3", "1", "Carriage", "0", "1", "" }, new[] { "3.1", "5", "Carriage of earth", "0", "1", "cum" } })
            {
                // SortID comes from clsSortID, GroupId is the first number of the ItemID, and
                // LeadType is 1 only for 3.1. Every row gets R1 to R5 as 11 to 15, R10 = 2, R20 =
                // 3 and R21 = 4, which the lead test uses.
                sql += "INSERT INTO ItemsC2021 (ItemID, SortID, GroupId, GorI, EFDescr, Price, NUnit, EUnit, SRItem, Special, LeadType, Analysis, R1, R2, R3, R4, R5, R10, R20, R21) VALUES ('"
                    + r[0] + "', '" + s.SortID(r[0]) + "', '" + r[0].Split('.')[0] + "', " + r[1] + ", '" + r[2] + "', " + r[3] + ", " + r[4] + ", '" + r[5] + "', 1, 0, "
                    + (r[0] == "3.1" ? "1" : "0") + ", 0, 11, 12, 13, 14, 15, 2, 3, 4);";
            }
            TestKit.Exec("master21", sql);
            est = TestKit.NewEstimateFile("Work");
            // ItemOrder "I" keeps items in item-number order, while "P" keeps them in the order
            // picked and opens the EO forms.
            TestKit.Exec(est, "UPDATE EstNames SET ItemOrder = '" + order + "'");
            var main = new frmMain();
            main.Show();
            TestKit.Pump();
            var cp = main.MdiChildren.OfType<frmControlPanel>().Single();
            // Selecting "Work" in the panel's list opens it as the current estimate.
            TestKit.Get<ListView>(cp, "listView1").Items.Cast<ListViewItem>().First(i => i.Text == "Work").Selected = true;
            TestKit.Pump();
            // The three flags are set only after the estimate has been opened from the panel.
            GlobalClass.k2p = GlobalClass.o1s = GlobalClass.v3j = true;
            return cp;
        }

        // The estimate's items and headings, without the sub-total rows that the items screen adds.
        static DataTable Rows()
        {
            // Special = 0 leaves out sub-total and total rows. Ordering by ItemNo, SortID and
            // Occurs gives the order the estimate stores, which for order "P" is ItemNo first.
            return TestKit.Query(est, "SELECT ItemId, SLNo, ItemNo, OriginalPrice, Qty, OriginalAmount, Lead, HBDescr, EFDescr FROM EstItems WHERE Special = 0 ORDER BY ItemNo, SortID, Occurs");
        }

        static string Col(DataTable t, string col)
        {
            return string.Join(" ", t.Rows.Cast<DataRow>().Select(r => r[col].ToString()));
        }

        static void Tick(Form picker, string itemID)
        {
            var dg = TestKit.Get<DataGridView>(picker, "dgItems");
            // The picker's third column holds the ItemID; the matching row becomes current before
            // Add to List is clicked.
            DataGridViewRow row = dg.Rows.Cast<DataGridViewRow>().First(r => r.Cells[2].Value.ToString() == itemID);
            dg.CurrentCell = row.Cells[2];
            TestKit.Click(picker, "btnAdd2List_Click");
        }

        // The items screen's rows other than the sub-totals and totals
        static string GridItems(Form f)
        {
            // Reads the items screen's grid, not the file, so it shows what the screen holds after
            // it reloads.
            return string.Join(" ", TestKit.Get<DataGridView>(f, "dgItems").Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Special"].Value.ToString() == "0").Select(r => r.Cells["ItemId"].Value));
        }

        static void Select(Form f, string itemID)
        {
            var dg = TestKit.Get<DataGridView>(f, "dgItems");
            // The items screen's buttons act on the current row, so the row is made current before
            // tValue is set.
            dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ItemId"].Value.ToString() == itemID).Cells["ItemId"];
        }

        /// <summary>A new estimate made with the control panel's New: the template with its Total and Say rows.</summary>
        static void NewEstimate(frmControlPanel cp, string name)
        {
            TestKit.Click(cp, "bNew_Click");
            TestKit.Get<ToolStripTextBox>(cp, "txtName").Text = name;
            TestKit.Click(cp, "bSave_Click");
            // A successful Save opens frmEstFormat, which is closed so that the next form opened
            // is the one under test.
            TestKit.OpenForm<frmEstFormat>().Close();
        }

        static object Est(string sql)
        {
            // Goes through GlobalClass.cnEstCurrent, so it reads the estimate that is open now,
            // which after NewEstimate is not the file in est.
            using (var cmd = new System.Data.SqlServerCe.SqlCeCommand(sql, GlobalClass.cnEstCurrent)) return cmd.ExecuteScalar();
        }

        [Fact]
        public void TotalsFollowTheItemsOnTheItemsScreen()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = Open("I");
                // The new estimate "Road" becomes current, and the items entered below go into it,
                // not into "Work".
                NewEstimate(cp, "Road");
                TestKit.Click(cp, "bEstBlue_Click");
                TestKit.Click(TestKit.OpenForm<frmEstItems>(), "tAdd_Click");
                var picker = TestKit.OpenForm<frmAddDBItems>();
                Tick(picker, "2.1.1");
                Tick(picker, "2.2");
                TestKit.Click(picker, "bSave_Click");
                TestKit.Click(picker, "bBack_Click");
                var items = TestKit.OpenForm<frmEstItems>();
                // 250 per 10 cum for 40 cum, 120 per sqm for 10 sqm
                Select(items, "2.1.1");
                TestKit.Get<TextBox>(items, "tValue").Text = "40";
                TestKit.Click(items, "tQty_Click");
                Select(items, "2.2");
                TestKit.Get<TextBox>(items, "tValue").Text = "10";
                TestKit.Click(items, "tQty_Click");

                Assert.Equal(2200.0, Convert.ToDouble(Est("Select OriginalAmount From EstItems Where SortID = '99999970'")));
                Assert.Equal(2200.0, Convert.ToDouble(Est("Select OriginalAmount From EstItems Where SortID = '99999995'")));
                // L1Amount on group 2's GorI 1 row carries that group's sum.
                Assert.Equal(2200.0, Convert.ToDouble(Est("Select L1Amount From EstItems Where GorI = 1 And GroupID = '2'")));
                // The group's one sub-total row, updated in place
                Assert.Equal(2200.0, Convert.ToDouble(Est("Select Sum(OriginalAmount) From EstItems Where GorI = 0")));
                Assert.Equal(2200.0, Convert.ToDouble(Est("Select TotAftCI From EstNames")));
                Assert.Equal("2200", TestKit.Get<DataGridView>(items, "dgItems").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["EFDescr"].Value.ToString() == "Total").Cells["OriginalAmount"].Value.ToString());
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void OrderPInsertFromTheTotalRowKeepsThePickersDefault()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = Open("P");
                // ItemOrder is set on the master Estimate file as well, because NewEstimate copies
                // that file and the new estimate must be in order "P".
                TestKit.Exec("Estimate", "UPDATE EstNames SET ItemOrder = 'P'");
                NewEstimate(cp, "Road");
                TestKit.Click(cp, "bEstBlue_Click");
                var items = TestKit.OpenForm<frmEstItemsEO>();
                // With no items yet, the current row of the items screen is the Total row.
                Assert.Equal("Total", TestKit.Get<DataGridView>(items, "dgItems").CurrentRow.Cells["EFDescr"].Value);
                TestKit.Click(items, "tAdd_Click");
                var picker = TestKit.OpenForm<frmAddDBItemsEO>();
                // Starting from the Total row, the picker's insert position is "0".
                Assert.Equal("0", picker.SNOtoInsertAt);
                Tick(picker, "2.2");
                TestKit.Click(picker, "btnInsert_Click");
                Assert.Equal("2.2", Est("Select ItemId From EstItems Where GorI = 5"));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void SortIDPadsTheItemNumberSoItemsSortBeforeTheirGroupTotals()
        {
            var s = new clsSortID();
            // The key cCorrC2021 writes for item 9.134.1.2.3.
            Assert.Equal("090134010203", s.SortID("9.134.1.2.3"));
            // The first number is padded to two digits and the second to four, as in 09 0134 01 02
            // 03.
            Assert.Equal("03", s.SortID("3"));
            // Main items have 6 characters (cdSLNo.makeItemNoMainItem).
            Assert.Equal(6, s.SortID("2.10").Length);
            // Under ordinal comparison the keys sort as 02, 020009, 020010, 02001001, 020011, then
            // a group total key 029999, then 100001 for 10.1, and the 999999xx rows last; that is
            // the order written here.
            string[] ordered = { s.SortID("2"), s.SortID("2.9"), s.SortID("2.10"), s.SortID("2.10.1"), s.SortID("2.11"), "029999", s.SortID("10.1"), "99999950" };
            Assert.Equal(ordered.OrderBy(x => x, StringComparer.Ordinal), ordered);
        }

        [Fact]
        public void EstimateButtonOpensTheItemsAndThePickerAddsTheTickedItems()
        {
            // Every question is answered No; no question is shown in this test, as box.Texts stays
            // empty.
            using (var box = new TestKit.MsgBoxes(DialogResult.No))
            {
                var cp = Open("I");
                TestKit.Click(cp, "bEstBlue_Click");
                var items = TestKit.OpenForm<frmEstItems>();
                Assert.Equal(0, TestKit.Get<DataGridView>(items, "dgItems").Rows.Count);
                TestKit.Click(items, "tAdd_Click");
                var picker = TestKit.OpenForm<frmAddDBItems>();
                // The picker's sub-heads are the GorI 1 groups of the rate book.
                Assert.Equal("Earth work Carriage", string.Join(" ", TestKit.Get<DataGridView>(picker, "dgSubHeads").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value)));
                // The first sub-head is listed; a save with nothing ticked adds nothing.
                Assert.Equal(5, TestKit.Get<DataGridView>(picker, "dgItems").Rows.Count);
                TestKit.Click(picker, "bSave_Click");
                Assert.Equal(0, Rows().Rows.Count);

                // Ticked in reverse order; with order "I" they are stored by item number, with
                // their group and heading added at price 0.
                Tick(picker, "2.2");
                Tick(picker, "2.1.1");
                TestKit.Click(picker, "bSave_Click");
                DataTable t = Rows();
                Assert.Equal("2 2.1 2.1.1 2.2", Col(t, "ItemId"));
                // SLNo renumbers from 1 for the first group in the estimate, whatever its ItemID.
                Assert.Equal("1 1.1 1.1.1 1.2", Col(t, "SLNo"));
                Assert.Equal("0 0 250 120", Col(t, "OriginalPrice"));
                // Saved items are marked as already in the estimate.
                Assert.Equal("E", TestKit.Get<DataGridView>(picker, "dgItems").Rows[2].Cells[8].Value);

                TestKit.Click(picker, "bBack_Click");
                items = TestKit.OpenForm<frmEstItems>();
                Assert.Equal("2 2.1 2.1.1 2.2", GridItems(items));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void PickerFindsItemsByNumberAndByDescriptionWithTheirHeadings()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = Open("I");
                TestKit.Click(cp, "bEstBlue_Click");
                TestKit.Click(TestKit.OpenForm<frmEstItems>(), "tAdd_Click");
                var picker = TestKit.OpenForm<frmAddDBItems>();
                TestKit.Click(picker, "btnNew_Click");
                var fn = TestKit.OpenForm<frmItemsNew>();
                TestKit.Get<TextBox>(fn, "txtItemID").Text = "2.1.3";
                TestKit.Get<TextBox>(fn, "txtDescr").Text = "Excavation in brick soil";
                TestKit.Get<TextBox>(fn, "txtNUnit").Text = "1";
                TestKit.Get<TextBox>(fn, "txtEUnit").Text = "cum";
                TestKit.Get<TextBox>(fn, "txtRate").Text = "99.5";
                // Saving the new item adds 2.1.3 under heading 2.1 at 99.5 per cum.
                TestKit.Click(fn, "tSave_Click");
                var dg = TestKit.Get<DataGridView>(picker, "dgItems");

                TestKit.Get<RadioButton>(picker, "rDesc").Checked = true;
                // The description search matches "brick" anywhere in the text, so 2.1.3 and 2.2
                // are found, and 2.1 is added as the heading of 2.1.3.
                TestKit.Get<TextBox>(picker, "txtBeginWith").Text = "brick";
                // The new item comes with its heading from ItemHier; 2.2 has no ItemHier rows.
                Assert.Equal("2.1 2.1.3 2.2", string.Join(" ", dg.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value)));
                TestKit.Get<RadioButton>(picker, "rItemID").Checked = true;
                // The ItemID search lists 2.1.1 to 2.1.3 with their heading 2.1, although "2.1"
                // itself does not begin with "2.1.".
                TestKit.Get<TextBox>(picker, "txtBeginWith").Text = "2.1.";
                Assert.Equal("2.1 2.1.1 2.1.2 2.1.3", string.Join(" ", dg.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value)));

                // bAll ticks every listed row, so saving adds the group 2 heading row and the four
                // listed rows.
                TestKit.Click(picker, "bAll_Click");
                TestKit.Click(picker, "bSave_Click");
                Assert.Equal("2 2.1 2.1.1 2.1.2 2.1.3", Col(Rows(), "ItemId"));
                Assert.Equal("99.5", Rows().Rows[4]["OriginalPrice"].ToString());
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void ItemsScreenSetsQuantityLeadDescriptionAndDeletesWithRenumbering()
        {
            // Every question is answered Yes: the prompt to save pending picks on Back, and both
            // delete confirmations.
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                var cp = Open("I");
                TestKit.Click(cp, "bEstBlue_Click");
                TestKit.Click(TestKit.OpenForm<frmEstItems>(), "tAdd_Click");
                var picker = TestKit.OpenForm<frmAddDBItems>();
                Tick(picker, "2.1.1");
                Tick(picker, "2.2");
                // Moving to the second sub-head (Carriage) keeps the picks already made, so 3.1
                // joins 2.1.1 and 2.2.
                TestKit.Get<DataGridView>(picker, "dgSubHeads").CurrentCell = TestKit.Get<DataGridView>(picker, "dgSubHeads").Rows[1].Cells[1];
                Tick(picker, "3.1");
                // Back with picks not saved asks to save them, which is the first "Save" message
                // checked at the end.
                TestKit.Click(picker, "bBack_Click");
                var items = TestKit.OpenForm<frmEstItems>();
                var value = TestKit.Get<TextBox>(items, "tValue");

                // Amount = rate x quantity / unit: 250 per 10 cum for 37 cum.
                Select(items, "2.1.1");
                value.Text = "37";
                TestKit.Click(items, "tQty_Click");
                Select(items, "2.1.1");
                value.Text = "Excavation in hard soil";
                TestKit.Click(items, "tDescr_Click");
                value.Text = "see drawing";
                TestKit.Click(items, "tRem_Click");
                // Lead 8 of lead type 1: R5 + 3 x R10 = 15 + 6.
                Select(items, "3.1");
                value.Text = "2";
                TestKit.Click(items, "tQty_Click");
                Select(items, "3.1");
                value.Text = "8";
                TestKit.Click(items, "tLead_Click");
                DataTable t = Rows();
                Assert.Equal("925", t.Rows[2]["OriginalAmount"].ToString());
                Assert.Equal("Excavation in hard soil", t.Rows[2]["EFDescr"]);
                Assert.Equal("see drawing", t.Rows[2]["HBDescr"]);
                Assert.Equal("8 21 42", t.Rows[5]["Lead"] + " " + t.Rows[5]["OriginalPrice"] + " " + t.Rows[5]["OriginalAmount"]);
                Assert.Equal("1 1.1 1.1.1 1.2 2 2.1", Col(t, "SLNo"));

                // Deleting a heading takes what is under it; the rest is renumbered.
                Select(items, "2.1");
                TestKit.Click(items, "tDel_Click");
                Select(items, "2.2");
                TestKit.Click(items, "tDel_Click");
                t = Rows();
                Assert.Equal("2 3 3.1", Col(t, "ItemId"));
                Assert.Equal("1 2 2.1", Col(t, "SLNo"));
                Assert.Equal("2 3 3.1", GridItems(items));
                Assert.Equal(new[] { "Save", "Delete", "Delete" }, box.Texts.Select(x => x.Split(' ')[0]));
            }
        }

        [Fact]
        public void RateSetsAllThreePricesMarksADeductionAndRecomputesTheAmounts()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = Open("I");
                TestKit.Click(cp, "bEstBlue_Click");
                TestKit.Click(TestKit.OpenForm<frmEstItems>(), "tAdd_Click");
                var picker = TestKit.OpenForm<frmAddDBItems>();
                Tick(picker, "2.1.1");
                TestKit.Click(picker, "bSave_Click");
                TestKit.Click(picker, "bBack_Click");
                var items = TestKit.OpenForm<frmEstItems>();
                Select(items, "2.1.1");
                TestKit.Get<TextBox>(items, "tValue").Text = "37";
                TestKit.Click(items, "tQty_Click");
                // A deduction at -300 per 10 cum for 37 cum.
                Select(items, "2.1.1");
                // A negative rate is written to OriginalPrice, JustPrice and AgreedPrice, with
                // PlusMinus set to "-". The amount becomes -300 × 37 / 10 = -1110.
                TestKit.Get<TextBox>(items, "tValue").Text = "-300";
                TestKit.Click(items, "tRate_Click");
                DataRow r = TestKit.Query(est, "SELECT * FROM EstItems WHERE ItemId = '2.1.1'").Rows[0];
                Assert.Equal("-300 -300 -300 - -1110 -1110", string.Join(" ", new[] { "OriginalPrice", "JustPrice", "AgreedPrice", "PlusMinus", "OriginalAmount", "AgreedAmount" }.Select(c => r[c].ToString())));
                Assert.Equal("-1110", TestKit.Get<DataGridView>(items, "dgItems").CurrentRow.Cells["OriginalAmount"].Value.ToString());
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void OrderPKeepsThePickOrderInsertsAtTheSelectedRowAndNumbersEachItem()
        {
            using (var box = new TestKit.MsgBoxes(DialogResult.No))
            {
                var cp = Open("P");
                TestKit.Click(cp, "bEstBlue_Click");
                TestKit.Click(TestKit.OpenForm<frmEstItemsEO>(), "tAdd_Click");
                var picker = TestKit.OpenForm<frmAddDBItemsEO>();
                // A save with nothing ticked adds nothing in order "P" as well.
                TestKit.Click(picker, "bSave_Click");
                Assert.Equal(0, Rows().Rows.Count);
                Tick(picker, "2.2");
                TestKit.Click(picker, "bSave_Click");
                // Picked after 2.2, so with order "P" group 2's heading and 2.1.2 come after 2.2
                // instead of being sorted before it.
                Tick(picker, "2.1.2");
                TestKit.Click(picker, "bSave_Click");
                DataTable t = Rows();
                Assert.Equal("2.2 2.1 2.1.2", Col(t, "ItemId"));
                Assert.Equal("1 2 2.1", Col(t, "SLNo"));

                TestKit.Click(picker, "bBack_Click");
                var items = TestKit.OpenForm<frmEstItemsEO>();
                Assert.Equal("2.2 2.1 2.1.2", GridItems(items));
                Select(items, "2.1");
                TestKit.Click(items, "tAdd_Click");
                picker = TestKit.OpenForm<frmAddDBItemsEO>();
                // With row 2.1 current, the picker's insert position is its item number "2".
                Assert.Equal("2", picker.SNOtoInsertAt);
                Tick(picker, "2.1.1");
                TestKit.Click(picker, "btnInsert_Click");
                t = Rows();
                // Heading 2.1 is written again in front of 2.1.1, which is inserted at position 2.
                // The later rows move down to ItemNo 3, and each insertion gets its own SLNo.
                Assert.Equal("2.2 2.1 2.1.1 2.1 2.1.2", Col(t, "ItemId"));
                Assert.Equal("1 2 2 3 3", Col(t, "ItemNo"));
                Assert.Equal("1 2 2.1 3 3.1", Col(t, "SLNo"));
                // Closing with a pick pending saves it (2.2 is there already) and renumbers the same way.
                Assert.Empty(box.Texts);
                // From here every question is answered Yes, so Back saves the pending pick. Since
                // 2.2 is already in the estimate, the numbers stay as they were.
                box.Answer = DialogResult.Yes;
                Tick(picker, "2.2");
                TestKit.Click(picker, "bBack_Click");
                Assert.Equal("1 2 2.1 3 3.1", Col(Rows(), "SLNo"));
                Assert.Equal("Save", box.Texts.Single().Split(' ')[0]);
            }
        }
    }
}
