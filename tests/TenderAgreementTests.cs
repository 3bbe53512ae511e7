/*
 * Drives the tender and agreement screens end to end through the main window's control panel. The
 * estimates are built either with direct SQL or by picking rate-book items on the items screen.
 * Each test makes a fresh data folder and opens frmMain. It then reaches frmTenderers or
 * frmTenderersP, for item-rate or percentage tenders according to TenderType, and then
 * frmSelectAgency and frmAgreedRates or their P forms for the agreement. Handlers are run by name
 * through TestKit.Click, and results are checked in the forms' grids and labels and in the
 * estimate's tables, read through the open estimate connection. Message boxes are answered by a
 * TestKit.MsgBoxes scope around each test body.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Esta14.Tests
{
    /// <summary>
    /// Every test starts through OpenEstimate or PickedEstimate, and both begin with
    /// TestKit.NewDataFolder, so forms, globals and files left by an earlier test are replaced
    /// before anything is checked.
    /// </summary>
    public class TenderAgreementTests
    {
        // An estimate "T1" with a heading, two items (GorI 5) and a total row (GorI 70), by
        // default locked and with a TS number, opened for the control panel; the licence flags
        // set as the tests do.
        static frmControlPanel OpenEstimate(bool itemRate, bool locked = true, string ts = "'TS/7'")
        {
            // Must come first: it closes the forms and estimate connection of any earlier test and
            // points GlobalClass at a new folder, which NewEstimateFile then copies the template
            // into.
            TestKit.NewDataFolder();
            string f = TestKit.NewEstimateFile("T1");
            // ts goes into the SQL as it stands, so callers pass a quoted literal or NULL.
            // TotAftCI 3000 equals the original amounts 10 * 100 = 1000 and 20 * 1000 / 10 = 2000.
            // The justified amounts give 1100 + 1800 = 2900, the base that the L1Rate deviations
            // below are measured from.
            TestKit.Exec(f, "Update EstNames Set EstDesc = 'Road work', Locked = " + (locked ? 1 : 0) + ", TSNo = " + ts +
                ", TenderType = " + (itemRate ? 1 : 0) + ", TotAftCI = 3000;" +
                "Insert Into EstItems (ItemId, ItemNo, SortID, SLNo, EFDescr, GorI, Qty, NUnit, EUnit, OriginalPrice, OriginalAmount, JustPrice, JustAmount, Special, SRItem, inEst, cType, InAgree, SubID, Occurs) Values " +
                "('H1', 1, '001', '1', 'Earth work', 1, 0, 1, '', 0, 0, 0, 0, 0, 0, 1, 0, 1, 1, 1)," +
                "('1.1', 1, '002', '1.1', 'Excavation', 5, 10, 1, 'cum', 100, 1000, 110, 1100, 0, 1, 1, 0, 1, 1, 1)," +
                "('1.2', 1, '003', '1.2', 'Filling', 5, 20, 10, 'sqm', 1000, 2000, 900, 1800, 0, 1, 1, 0, 1, 1, 1)," +
                "('T70', 99, '99999970', '', 'Total', 70, 0, 1, '', 0, 3000, 0, 2900, 1, 0, 1, 0, 0, 1, 1)");
            // Set before frmMain is constructed, so the form's construction and loading already
            // run with GlobalClass.k2p, o1s and v3j true.
            GlobalClass.k2p = GlobalClass.o1s = GlobalClass.v3j = true;
            var main = new frmMain();
            main.Show();
            // Pumping lets frmMain finish showing, so that its control-panel child exists when the
            // last line looks for it.
            TestKit.Pump();
            // openSelectedEst's own steps once the file opens (cMigrateEst.openedWithPw, which
            // tells that it opens, is still a skeleton): connect, read the estimate's parameters.
            GlobalClass.cnsEstCurrent = "Data Source=" + f;
            // The connection string must be set before openCurrentEstConnection, and getEstParams
            // then reads through that connection, so these three steps keep this order. A failed
            // open stops the test here.
            Assert.True(new cdOpenConn().openCurrentEstConnection());
            new cTenderers().getEstParams();
            // Single throws unless exactly one control panel is an MDI child of the main form.
            return main.MdiChildren.OfType<frmControlPanel>().Single();
        }

        // Reads through the estimate's open connection (a second SQLite connection would wait).
        static DataTable Q(string sql)
        {
            var dt = new DataTable();
            // Uses GlobalClass.cnEstCurrent as it is, so OpenEstimate must have opened it first.
            // Only the adapter is disposed; the connection stays open for later queries and forms.
            using (var ad = new SqlCeDataAdapter(sql, GlobalClass.cnEstCurrent)) ad.Fill(dt);
            return dt;
        }

        /// <summary>
        /// First column of the first row. A query with no rows throws instead of returning null.
        /// </summary>
        static object V(string sql) { return Q(sql).Rows[0][0]; }

        /// <summary>
        /// Writes straight into the name, address and phone boxes that both tenderer forms have;
        /// nothing is stored until a button handler runs.
        /// </summary>
        static void Fill(Form f, string name, string address, string phone)
        {
            TestKit.Get<TextBox>(f, "txtName").Text = name;
            TestKit.Get<TextBox>(f, "txtAddress").Text = address;
            TestKit.Get<TextBox>(f, "txtPhone").Text = phone;
        }

        // Adds a tenderer on frmTenderers, types its rates and enhancement, saves the rates.
        static void AddItemRateTenderer(frmTenderers f, string name, double enhance, double rate11, double rate12)
        {
            Fill(f, name, name + " Road", "100");
            // The tenderer is added first. The rate rows for 1.1 and 1.2 are then looked up in the
            // table dgvRates is bound to after the add, and Select(...)[0] throws if either row is
            // absent.
            TestKit.Click(f, "btnAdd_Click");
            var rates = (DataTable)TestKit.Get<DataGridView>(f, "dgvRates").DataSource;
            rates.Select("ItemId = '1.1'")[0]["Rate"] = rate11;
            rates.Select("ItemId = '1.2'")[0]["Rate"] = rate12;
            // The enhancement is a percentage, minus for a rebate: -10 turns Alpha's 3100 into
            // 3100 * 0.90 = 2790.
            TestKit.Get<TextBox>(f, "txtEnhance").Text = enhance.ToString();
            // This save writes the typed rates and enhancement. The later checks read Total,
            // Enhance and Net from the Tenderer rows it produces.
            TestKit.Click(f, "btnSaveRates_Click");
        }

        /// <summary>
        /// Builds the item-rate case that two tests share: a locked estimate with a TS number, the
        /// tenderers screen opened from the control panel, and Alpha and Beta added, with Alpha
        /// having the lower net.
        /// </summary>
        static frmTenderers ItemRateTenderers(TestKit.MsgBoxes box)
        {
            var cp = OpenEstimate(true);
            // bTendBlue opens frmTenderers without a prompt because OpenEstimate locked the
            // estimate and gave it a TS number. OpenForm returns null if the form did not open.
            TestKit.Click(cp, "bTendBlue_Click");
            var f = TestKit.OpenForm<frmTenderers>();
            Assert.NotNull(f);
            // Alpha: 120*10 + 950*20/10 = 3100, less 10 % = 2790; Beta: 90*10 + 1000*2 = 2900, plus 2 % = 2958
            AddItemRateTenderer(f, "Alpha", -10, 120, 950);
            AddItemRateTenderer(f, "Beta", 2, 90, 1000);
            return f;
        }

        [Fact]
        public void ItemRateTenderersAreStoredRankedByNetComparedAndTheLowestTakesTheQuotedRates()
        {
            // Every box is answered Yes; the delete further down shows boxes whose text starts
            // with Delete and still removes the tenderer.
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                var f = ItemRateTenderers(box);
                // Rows come in ID (insertion) order, not rank order. Alpha's net 2790 is under
                // Beta's 2958, so Alpha holds Rank 1.
                DataTable t = Q("Select Name, Address, Total, Enhance, Net, Rank From Tenderer Order By ID");
                Assert.Equal(new object[] { "Alpha", "Alpha Road", 3100.0, -10.0, 2790.0, 1 }, t.Rows[0].ItemArray);
                Assert.Equal(new object[] { "Beta", "Beta Road", 2900.0, 2.0, 2958.0, 2 }, t.Rows[1].ItemArray);
                Assert.Equal(2, TestKit.Get<DataGridView>(f, "dgvTenderers").Rows.Count);

                // Edit a tenderer's name: stored.
                TestKit.Get<DataGridView>(f, "dgvTenderers").CurrentCell = TestKit.Get<DataGridView>(f, "dgvTenderers").Rows[1].Cells["Name"];
                // Making grid row 1 current selects Beta for btnUpdate; the check finds the
                // renamed row by Rank 2, which was Beta.
                TestKit.Get<TextBox>(f, "txtName").Text = "Beta & Co";
                TestKit.Click(f, "btnUpdate_Click");
                Assert.Equal("Beta & Co", V("Select Name From Tenderer Where Rank = 2"));

                // Comparative statement: the tenderers side by side in name order (Alpha R1, Beta R2).
                TestKit.Click(f, "btnCompare_Click");
                // R1/A1 and R2/A2 are the rate and amount of the tenderer in each slot. For item
                // 1.2 the amount is rate * 20 / 10, so 950 gives 1900 and 1000 gives 2000.
                DataRow c = ((DataTable)TestKit.Get<DataGridView>(f, "dgvComp").DataSource).Select("SLNo = '1.2'")[0];
                Assert.Equal(new object[] { 950.0, 1900.0, 1000.0, 2000.0 }, new[] { c["R1"], c["A1"], c["R2"], c["A2"] });
                // lblSlots names each slot's tenderer and already shows the edited name.
                Assert.Contains("Page 1 R2: Beta & Co", TestKit.Get<Label>(f, "lblSlots").Text);

                // Lowest quote (justified rates from the justification): Alpha's rates become the
                // quoted and agreed rates, deviation from the justified rate in L1Rate.
                TestKit.Click(f, "btnLowest_Click");
                // btnLowest writes the rank-1 tenderer into EstNames.Tenderer and into lblLowest.
                Assert.Equal("Alpha", V("Select Tenderer From EstNames"));
                Assert.Equal("Lowest: M/s Alpha", TestKit.Get<Label>(f, "lblLowest").Text);
                DataTable i = Q("Select QuotPrice, QuotAmount, AgreedPrice, AhrAlrJustRate, L1Rate From EstItems Where GorI = 5 Order By SortID");
                // L1Rate is the percentage by which the quoted rate is above the justified one, to
                // two places: (120 - 110) / 110 = 9.09 and (950 - 900) / 900 = 5.56. QuotAmount
                // follows quantity and unit, so 950 * 20 / 10 = 1900.
                Assert.Equal(new object[] { 120.0, 1200.0, 120.0, 110.0, 9.09 }, i.Rows[0].ItemArray);
                Assert.Equal(new object[] { 950.0, 1900.0, 950.0, 900.0, 5.56 }, i.Rows[1].ItemArray);

                // Justified rates by a cost index of 10 %: the estimate rate of each SR item, raised.
                TestKit.Get<RadioButton>(f, "rbCI").Checked = true;
                TestKit.Get<TextBox>(f, "txtCI").Text = "10";
                TestKit.Click(f, "btnLowest_Click");
                Assert.Equal(new object[] { 110.0, 1100.0 }, Q("Select AhrAlrJustRate From EstItems Where GorI = 5 Order By SortID").Rows.Cast<DataRow>().Select(r => r[0]).ToArray());

                // Delete: the tenderer and its rates go, the rest is ranked again.
                TestKit.Get<DataGridView>(f, "dgvTenderers").CurrentCell = TestKit.Get<DataGridView>(f, "dgvTenderers").Rows[0].Cells["Name"];
                // Deleting grid row 0 leaves one tenderer, now ranked 1, and TendererRatesV then
                // holds 3 rows.
                TestKit.Click(f, "btnDelete_Click");
                Assert.Equal(1L, V("Select Count(*) From Tenderer"));
                Assert.Equal(1, V("Select Rank From Tenderer"));
                Assert.Equal(3L, V("Select Count(*) From TendererRatesV"));
                // Any box apart from the delete prompts would fail the test.
                Assert.DoesNotContain(box.Texts, s => !s.StartsWith("Delete"));
            }
        }

        [Fact]
        public void ItemRateAgreementWithAChosenTendererGivesItsRatesAndTotal()
        {
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                var f = ItemRateTenderers(box);
                // The tenderers form is closed before the agreement button is used, and the
                // control panel is fetched again through the main window that OpenEstimate showed.
                f.Close();
                var cp = TestKit.OpenForm<frmMain>().MdiChildren.OfType<frmControlPanel>().Single();
                // With no agreement saved yet, bAgreeBlue opens frmSelectAgency; the same button
                // later opens frmAgreedRates.
                TestKit.Click(cp, "bAgreeBlue_Click");
                var s = TestKit.OpenForm<frmSelectAgency>();
                var g = TestKit.Get<DataGridView>(s, "dgvTenderers");
                // Row 1 is Beta, as the EstNames check shows, so the agreement goes to the rank-2
                // tenderer and not the lowest.
                g.CurrentCell = g.Rows[1].Cells["Name"];
                TestKit.Click(s, "btnSave_Click");
                DataRow n = Q("Select TenderNo, Tenderer, DiscPerc From EstNames").Rows[0];
                // TenderNo holds Beta's Tenderer ID and DiscPerc holds its enhancement of 2 %.
                Assert.Equal(new object[] { V("Select ID From Tenderer Where Name = 'Beta'"), "Beta", 2.0 }, n.ItemArray);
                // The agreed total is Beta's 90 * 10 + 1000 * 20 / 10 = 2900, with the 2 %
                // enhancement not added.
                Assert.Equal(2900.0, new cTenderers().getAgreedTotalI().Rows[0]["AgreedAmount"]);

                // Now the Agreement button opens the agreed rates (also in a sub-estimate).
                using (var cmd = new SqlCeCommand("Update EstNames Set SubEst = 1", GlobalClass.cnEstCurrent)) cmd.ExecuteNonQuery();
                // SubEst is set through the open connection first; with the agreement saved, the
                // button must still open the agreed rates.
                TestKit.Click(cp, "bAgreeBlue_Click");
                var a = TestKit.OpenForm<frmAgreedRates>();
                Assert.NotNull(a);
                Assert.Equal("Agreement with M/s Beta", TestKit.Get<Label>(a, "lblTName").Text);
                // The total is shown with a thousands separator and two decimals.
                Assert.StartsWith("Agreed Total 2,900.00", TestKit.Get<Label>(a, "lblTotal").Text);
                DataRow r = ((DataTable)TestKit.Get<DataGridView>(a, "dgvRates").DataSource).Select("SLNo = '1.1'")[0];
                // Item 1.1 takes Beta's rate 90, and its amount is 90 * 10 = 900.
                Assert.Equal(new object[] { 90.0, 900.0 }, new[] { r["AgreedPrice"], r["AgreedAmount"] });
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void PercentageTenderersAreRankedTheLowestFoundAndTheAgreementMade()
        {
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                // TenderType 0 makes bTendBlue open frmTenderersP instead of frmTenderers.
                var cp = OpenEstimate(false);
                TestKit.Click(cp, "bTendBlue_Click");
                var f = TestKit.OpenForm<frmTenderersP>();
                Assert.NotNull(f);
                // Each tenderer is added with a percentage above (+) or below (-) the estimate,
                // with address and phone left empty.
                foreach (var q in new[] { Tuple.Create("Alpha", "5"), Tuple.Create("Beta", "-4") })
                {
                    Fill(f, q.Item1, "", "");
                    TestKit.Get<TextBox>(f, "txtPerc").Text = q.Item2;
                    TestKit.Click(f, "btnAdd_Click");
                }
                // On the estimate total 3000: Alpha +5 % = 3150, Beta -4 % = 2880.
                Assert.Equal(new object[] { 3150.0, 3150.0, 2, 2880.0, 2880.0, 1 }, Q("Select Total, Net, Rank From Tenderer Order By ID").Rows.Cast<DataRow>().SelectMany(r => r.ItemArray).ToArray());
                // Alpha goes down to -10 %: 2700, now the lowest.
                var g = TestKit.Get<DataGridView>(f, "dgvTenderers");
                // Row 0 is Alpha, as the name check below confirms. Changing it to -10 gives 3000
                // * 0.90 = 2700, which moves Alpha to Rank 1 below Beta's 2880.
                g.CurrentCell = g.Rows[0].Cells["Name"];
                TestKit.Get<TextBox>(f, "txtPerc").Text = "-10";
                TestKit.Click(f, "btnUpdate_Click");
                Assert.Equal(1, V("Select Rank From Tenderer Where Name = 'Alpha'"));

                // For a percentage tender, the Tenderer field carries the percentage. The total
                // row (GorI 70) takes QuotAmount 2700 and L1Rate (2700 - 2900) / 2900 = -6.90 %.
                TestKit.Click(f, "btnLowest_Click");
                Assert.Equal("Alpha (-10 %)", V("Select Tenderer From EstNames"));
                // The total row takes the lowest total, and its deviation from the justified 2900.
                Assert.Equal(new object[] { 2700.0, -6.9 }, Q("Select QuotAmount, L1Rate From EstItems Where GorI = 70").Rows[0].ItemArray);

                TestKit.Click(f, "btnCompare_Click");
                // The comparative statement has 2 rows for these two tenderers.
                Assert.Equal(2, ((DataTable)TestKit.Get<DataGridView>(f, "dgvComp").DataSource).Rows.Count);
                f.Close();

                // Agreement with Beta (-4 %): the estimate rates are the agreed rates.
                TestKit.Click(cp, "bAgreeBlue_Click");
                var s = TestKit.OpenForm<frmSelectAgencyP>();
                g = TestKit.Get<DataGridView>(s, "dgvTenderers");
                // Row 1 is now Beta, although Alpha is lowest, so the agreement goes to a tenderer
                // that is not rank 1.
                g.CurrentCell = g.Rows[1].Cells["Name"];
                TestKit.Click(s, "btnSave_Click");
                // DiscPerc holds Beta's -4.
                Assert.Equal(new object[] { "Beta", -4.0 }, Q("Select Tenderer, DiscPerc From EstNames").Rows[0].ItemArray);
                // The agreed prices and amounts are the estimate's own OriginalPrice and
                // OriginalAmount, 100/1000 and 1000/2000, without the -4 % applied.
                Assert.Equal(new object[] { 100.0, 1000.0, 1000.0, 2000.0 }, Q("Select AgreedPrice, AgreedAmount From EstItems Where GorI = 5 Order By SortID").Rows.Cast<DataRow>().SelectMany(r => r.ItemArray).ToArray());
                // getAgreedTotalP also gives the undiscounted 3000, not 2880.
                Assert.Equal(3000.0, new cTenderers().getAgreedTotalP().Rows[0]["AgreedAmount"]);

                // With the agreement saved, this second click opens frmAgreedRatesP.
                TestKit.Click(cp, "bAgreeBlue_Click");
                var a = TestKit.OpenForm<frmAgreedRatesP>();
                Assert.Equal("Agreement with M/s Beta", TestKit.Get<Label>(a, "lblTName").Text);
                // txtDisc shows the percentage with two decimals.
                Assert.Equal("-4.00", TestKit.Get<TextBox>(a, "txtDisc").Text);
                // btnRep opens frmAgreedSchd, whose schedule has 3 rows for this estimate.
                TestKit.Click(a, "btnRep_Click");
                var sc = TestKit.OpenForm<frmAgreedSchd>();
                Assert.Equal(3, ((DataTable)TestKit.Get<DataGridView>(sc, "dgvSchd").DataSource).Rows.Count);
                Assert.Empty(box.Texts);
            }
        }

        // Estimate "T2" whose items 1.1 (100 per cum) and 1.2 (1000 per 10 sqm) are picked from the
        // rate book on the items screen and given quantities 10 and 20, opened from the control panel.
        static frmControlPanel PickedEstimate(bool itemRate)
        {
            // Seeds the rate book master21 before the estimate is made, so the picker can offer
            // items 1, 1.1 and 1.2. Because 1.2 has NUnit 10, 20 sqm at 1000 comes to 2000.
            TestKit.NewDataFolder();
            TestKit.Exec("master21", "Insert Into ItemsC2021 (ItemID, SortID, GroupId, GorI, EFDescr, EUnit, NUnit, Price, Analysis, Special, SRItem, LeadType) Values " +
                "('1', '01', '1', 1, 'Earth work', '', 1, 0, 0, 0, 1, 0), ('1.1', '0101', '1', 5, 'Excavation', 'cum', 1, 100, 0, 0, 1, 0), ('1.2', '0102', '1', 5, 'Filling', 'sqm', 10, 1000, 0, 0, 1, 0)");
            string f = TestKit.NewEstimateFile("T2");
            // Unlike OpenEstimate, Locked is not set here and EstItems gets no rows; its items
            // come only from the picker below.
            TestKit.Exec(f, "Update EstNames Set TSNo = 'TS/7', TenderType = " + (itemRate ? 1 : 0));
            GlobalClass.k2p = GlobalClass.o1s = GlobalClass.v3j = true;
            var main = new frmMain();
            main.Show();
            TestKit.Pump();
            var cp = main.MdiChildren.OfType<frmControlPanel>().Single();
            // T2 must be selected in the control panel's list, and the selection pumped, before
            // bEstBlue, so that the items screen opens on T2.
            TestKit.Get<ListView>(cp, "listView1").Items.Cast<ListViewItem>().Single(i => i.Text == "T2").Selected = true;
            TestKit.Pump();
            TestKit.Click(cp, "bEstBlue_Click");
            // tAdd opens the rate-book picker frmAddDBItems.
            TestKit.Click(TestKit.OpenForm<frmEstItems>(), "tAdd_Click");
            var picker = TestKit.OpenForm<frmAddDBItems>();
            var dg = TestKit.Get<DataGridView>(picker, "dgItems");
            foreach (string id in new[] { "1.1", "1.2" })
            {
                // Rows are found by the item ID in cell 2. Each is made current and added to the
                // pick list; bSave then stores the list and bBack returns to frmEstItems.
                dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().First(r => r.Cells[2].Value.ToString() == id).Cells[2];
                TestKit.Click(picker, "btnAdd2List_Click");
            }
            TestKit.Click(picker, "bSave_Click");
            TestKit.Click(picker, "bBack_Click");
            var items = TestKit.OpenForm<frmEstItems>();
            var grid = TestKit.Get<DataGridView>(items, "dgItems");
            foreach (var q in new[] { Tuple.Create("1.1", "10"), Tuple.Create("1.2", "20") })
            {
                // Each quantity is typed into tValue and applied by tQty to the current row: 10
                // for 1.1 and 20 for 1.2, giving 1000 and 2000, or 3000 in all.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ItemId"].Value.ToString() == q.Item1).Cells["ItemId"];
                TestKit.Get<TextBox>(items, "tValue").Text = q.Item2;
                TestKit.Click(items, "tQty_Click");
            }
            // The items screen is closed before the tender button is used.
            items.Close();
            // The first click offers the lock (answered Yes), the second opens the tenderers.
            TestKit.Click(cp, "bTendBlue_Click");
            TestKit.Click(cp, "bTendBlue_Click");
            return cp;
        }

        [Fact]
        public void ComparativeStatementListsThePickedItemsWithTheTenderersRates()
        {
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                var cp = PickedEstimate(true);
                var f = TestKit.OpenForm<frmTenderers>();
                // Enhancement 0 keeps the comparative amounts at rate times quantity.
                AddItemRateTenderer(f, "Alpha", 0, 120, 950);
                TestKit.Click(f, "btnCompare_Click");
                DataTable c = (DataTable)TestKit.Get<DataGridView>(f, "dgvComp").DataSource;
                // For 1.1, 120 * 10 = 1200; for 1.2, 950 * 20 / 10 = 1900.
                Assert.Equal(new object[] { 120.0, 1200.0, 950.0, 1900.0 }, new[] { c.Select("SLNo = '1.1'")[0]["R1"], c.Select("SLNo = '1.1'")[0]["A1"], c.Select("SLNo = '1.2'")[0]["R1"], c.Select("SLNo = '1.2'")[0]["A1"] });
            }
        }

        [Fact]
        public void PercentageAgreementScheduleListsThePickedItems()
        {
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                var cp = PickedEstimate(false);
                var f = TestKit.OpenForm<frmTenderersP>();
                Fill(f, "Beta", "", "");
                TestKit.Get<TextBox>(f, "txtPerc").Text = "-4";
                TestKit.Click(f, "btnAdd_Click");
                // -4 % on the items' total 3000
                Assert.Equal(2880.0, V("Select Total From Tenderer"));
                f.Close();
                TestKit.Click(cp, "bAgreeBlue_Click");
                var s = TestKit.OpenForm<frmSelectAgencyP>();
                var g = TestKit.Get<DataGridView>(s, "dgvTenderers");
                // Beta is the only tenderer, so it sits in row 0.
                g.CurrentCell = g.Rows[0].Cells["Name"];
                TestKit.Click(s, "btnSave_Click");
                // The second agreement click opens frmAgreedRatesP, and its btnRep opens the
                // schedule.
                TestKit.Click(cp, "bAgreeBlue_Click");
                TestKit.Click(TestKit.OpenForm<frmAgreedRatesP>(), "btnRep_Click");
                DataTable sc = (DataTable)TestKit.Get<DataGridView>(TestKit.OpenForm<frmAgreedSchd>(), "dgvSchd").DataSource;
                // Only item rows (GorI 5) are compared, in schedule order: the picked 1.1 and 1.2.
                Assert.Equal(new[] { "1.1", "1.2" }, sc.Rows.Cast<DataRow>().Where(r => r["GorI"].ToString() == "5").Select(r => r["ItemId"].ToString()));
            }
        }

        [Fact]
        public void AnUnlockedEstimateIsOfferedTheLockAndAMissingTSNumberIsAskedFor()
        {
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                // locked: false and ts NULL make both modules stop at their prompts.
                var cp = OpenEstimate(true, locked: false, ts: "NULL");
                // The lock prompt is answered Yes and the estimate becomes locked, yet
                // frmTenderers still does not open on this click.
                TestKit.Click(cp, "bTendBlue_Click");
                Assert.Contains("Estimate should be locked to start this module", box.All);
                Assert.Equal(true, V("Select Locked From EstNames"));
                Assert.Null(TestKit.OpenForm<frmTenderers>());

                // Answer can change inside the scope; boxes from here on are answered No.
                box.Answer = DialogResult.No;
                // With no TS number, the agreement module shows its prompt and frmSelectAgency
                // stays closed.
                TestKit.Click(cp, "bAgreeBlue_Click");
                Assert.Contains("TS No. required to start this module", box.All);
                Assert.Null(TestKit.OpenForm<frmSelectAgency>());
            }
        }
    }
}
