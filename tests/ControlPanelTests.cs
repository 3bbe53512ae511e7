/*
 * Tests for the estimate control panel and the add-in calculations behind it, run against estimate
 * files that TestKit makes in a fresh data folder. The add-in tests point
 * GlobalClass.cnsEstCurrent at a file, open the connection, and call clsAddInsUpdEst in a fixed
 * order: insert rows, sum, then update. They then check the stored totals and amounts in words.
 * The panel tests open frmMain, take the frmControlPanel among its MDI children, and drive its
 * handlers through TestKit. Message boxes are caught by TestKit.MsgBoxes so that their texts can
 * be checked. The static field main is shared, so each panel test closes it before ending.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Esta14.Tests
{
    /// <summary>
    /// The GorI codes 70, 71, 72, 73, 90, 92 and 95 and the SortIDs 999999xx used below are the
    /// rows that the add-in code writes after the items.
    /// </summary>
    public class ControlPanelTests
    {
        /// <summary>
        /// Set by OpenPanel and closed by each panel test, so only the test that last opened a
        /// panel holds this form.
        /// </summary>
        static frmMain main;

        /// <summary>Starts the control panel as Program does: frmMain shows it as its MDI child.</summary>
        static frmControlPanel OpenPanel()
        {
            // Showing frmMain and pumping messages is what creates the panel, and Single fails the
            // test unless exactly one panel is open.
            main = new frmMain();
            main.Show();
            TestKit.Pump();
            return main.MdiChildren.OfType<frmControlPanel>().Single();
        }

        /// <summary>
        /// Makes the named estimate the only selected item of the panel's list, then pumps messages
        /// so that the panel's selection handler runs and opens that file.
        /// </summary>
        static void Select(frmControlPanel cp, string name)
        {
            ListView lv = TestKit.Get<ListView>(cp, "listView1");
            // Clearing first means a second call selects one item instead of adding to the
            // selection.
            lv.SelectedItems.Clear();
            lv.Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
            TestKit.Pump();
        }

        static string[] Listed(frmControlPanel cp)
        {
            // Returns the list's texts in its own order; callers that do not depend on order sort
            // the result first.
            return TestKit.Get<ListView>(cp, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>Reads the open estimate through the program's own connection (it holds the file).</summary>
        static object Est(string sql)
        {
            // ExecuteScalar returns the first column of the first row, boxed as the database type,
            // so callers compare with the matching CLR type (int for Count, double for amounts).
            using (var cmd = new System.Data.SqlServerCe.SqlCeCommand(sql, GlobalClass.cnEstCurrent)) return cmd.ExecuteScalar();
        }

        /// <summary>
        /// Reads a closed estimate through TestKit by its row key; for example "99999970" is the
        /// Total row written by the add-in code.
        /// </summary>
        static double Amt(string file, string sortId)
        {
            return Convert.ToDouble(TestKit.Scalar(file, "Select OriginalAmount From EstItems Where SortID = '" + sortId + "'"));
        }

        [Fact]
        public void AddInsAreSummedRoundedAndWrittenToTheHeadRowsAndEstNames()
        {
            // 20000000 on a schedule item plus 1234567.40 on a non-schedule item gives a total of
            // 21234567.40; Round = -3 in EstNames rounds the Say figure to thousands.
            TestKit.NewDataFolder();
            string f = TestKit.NewEstimateFile("Sums");
            TestKit.Exec(f, "Insert Into EstItems (SubID, GorI, SrItem, OriginalAmount) Values (1, 5, 1, 20000000), (1, 5, 0, 1234567.40);"
                + "Insert Into EstAddIns (SNo, Descr, Rate, Round, cType, OnSR, OnMR) Values (1, 'Cost Index', 10, 2, 0, 0, 0), (2, 'Contingencies', 1, 0, 1, 0, 0);"
                + "Update EstNames Set Round = -3;");
            GlobalClass.cnsEstCurrent = "Data Source=" + f;
            using (var box = new TestKit.MsgBoxes())
            {
                Assert.True(new cdOpenConn().openCurrentEstConnection());
                var ai = new clsAddInsUpdEst();
                // Calling insAddIns2Estimate twice checks that the second call adds no duplicate
                // rows, since six rows (not twelve) are expected at GorI 70 and above.
                ai.insAddIns2Estimate();
                ai.insAddIns2Estimate();
                // The steps must run in this order: rows inserted, then summed, then written back
                // into the rows and EstNames.
                ai.doCalcSumInAddIns();
                ai.updAddIns2Estimate();
                new cdOpenConn().closCurrentEstConnection();
                Assert.Empty(box.Texts);
            }
            // 70 total, 71 cost index, 72 total, 73 contingency (held at 500000), 90 grand total, 95 say
            Assert.Equal(6L, TestKit.Scalar(f, "Select Count(*) From EstItems Where GorI >= 70"));
            // Cost index 10% of 21234567.40 is 2123456.74, and the next total is 23358024.14.
            // Contingency at 1% would be 233580.24, but it is raised to 500000. The grand total is
            // 23858024.14, and rounded to thousands the Say row reads 23858000.
            Assert.Equal(21234567.40, Amt(f, "99999970"), 2);
            Assert.Equal(2123456.74, Amt(f, "99999971"), 2);
            Assert.Equal(23358024.14, Amt(f, "99999972"), 2);
            Assert.Equal(500000, Amt(f, "99999973"), 2);
            Assert.Equal(23858024.14, Amt(f, "99999990"), 2);
            Assert.Equal(23858000, Amt(f, "99999995"), 2);
            // The description quotes the rate and the base it was applied to, formatted with
            // thousands separators and two decimals.
            Assert.Equal("Add Cost Index @10% on 21,234,567.40", TestKit.Scalar(f, "Select EFDescr From EstItems Where SortID = '99999971'"));
            // cType is copied from EstAddIns to the add-in's EstItems row (1 for the contingency).
            Assert.Equal(1, Convert.ToInt32(TestKit.Scalar(f, "Select cType From EstItems Where SortID = '99999973'")));
            DataRow n = TestKit.Query(f, "Select * From EstNames").Rows[0];
            Assert.Equal(23358024.14, (double)n["TotAftCI"], 2);
            Assert.Equal(23858024.14, (double)n["TotAftCont"], 2);
            // GTotalRound holds the total before cost index (21234567.40) rounded to thousands,
            // and strCIndex holds that same unrounded total in words, while strWords holds the Say
            // figure.
            Assert.Equal(21235000, (double)n["GTotalRound"], 2);
            Assert.Equal("Rupees Two Crore Thirty Eight Lakh Fifty Eight Thousand Only", n["strWords"]);
            Assert.Equal("Rupees Two Crore Twelve Lakh Thirty Four Thousand Five Hundred Sixty Seven and Paise Forty Only", n["strCIndex"]);
        }

        /// <summary>
        /// A new estimate (in the data folder made last) holding sql, its add-ins worked out as the control panel does (and the
        /// justification's as cJustItems does, when just is set), with no message shown.
        /// </summary>
        static string RunAddIns(string name, string sql, bool just = false)
        {
            // Adds to the data folder that the calling test made last; the caller must run
            // TestKit.NewDataFolder first.
            string f = TestKit.NewEstimateFile(name);
            TestKit.Exec(f, sql);
            GlobalClass.cnsEstCurrent = "Data Source=" + f;
            using (var box = new TestKit.MsgBoxes())
            {
                Assert.True(new cdOpenConn().openCurrentEstConnection());
                var ai = new clsAddInsUpdEst();
                ai.insAddIns2Estimate();
                ai.doCalcSumInAddIns();
                ai.updAddIns2Estimate();
                // The justification add-ins run only after the estimate's add-ins and while the
                // same connection is still open.
                if (just)
                {
                    var aj = new clsAddInsUpdJust();
                    aj.insAddIns2Just();
                    aj.doCalcSumInAddIns();
                    aj.updAddIns2Just();
                }
                new cdOpenConn().closCurrentEstConnection();
                // Any message shown during the calculation fails the test.
                Assert.Empty(box.Texts);
            }
            return f;
        }

        [Fact]
        public void AFixedContingencyAmountIsNotRaisedToTheFloor()
        {
            TestKit.NewDataFolder();
            // The first add-in takes SortID 99999971, its running total 99999972, and the second
            // add-in 99999973. Work charged has Rate 0 and a keyed-in Amount of 100000.
            string f = RunAddIns("Fixed", "Insert Into EstItems (SubID, GorI, SrItem, OriginalAmount) Values (1, 5, 1, 20000000);"
                + "Insert Into EstAddIns (SNo, Descr, Rate, Amount, Round, cType, OnSR, OnMR) Values (1, 'Contingencies', 1, 0, 0, 1, 0, 0), (2, 'Work charged', 0, 100000, 0, 1, 0, 0);");
            // 1 % of 20000000 is held at 500000; the keyed-in 100000 stays as it is.
            Assert.Equal(500000, Amt(f, "99999971"), 2);
            Assert.Equal(100000, Amt(f, "99999973"), 2);
        }

        [Fact]
        public void WithoutScheduleItemsNoGstOnScheduleItemsIsAdded()
        {
            TestKit.NewDataFolder();
            // Both GST flags are static and stay set for later tests in the same process.
            GlobalClass.GST18 = GlobalClass.GST18onSR = true;
            // The one item has SrItem 0 and CementItem 1, with OriginalAmount and JustAmount both
            // 100000, so there is no schedule amount for the schedule GST to apply to.
            string f = RunAddIns("NoSR", "Insert Into EstItems (SubID, GorI, SrItem, CementItem, OriginalAmount, JustAmount) Values (1, 5, 0, 1, 100000, 100000);"
                + "Insert Into EstAddIns (SNo, Descr, Rate, Round, cType, OnSR, OnMR) Values (1, 'Cost Index', 10, 2, 0, 0, 0);", true);
            // The estimate's total and cost index, and the justification's GST line and total.
            Assert.Equal(100000, Amt(f, "99999970"), 2);
            Assert.Equal(10000, Amt(f, "99999971"), 2);
            // The justification's GST row (99999919) stays at 0, and its total row (99999920)
            // equals the item's 100000.
            Assert.Equal(0, Amt(f, "99999919"), 2);
            Assert.Equal(100000, Amt(f, "99999920"), 2);
        }

        [Fact]
        public void AmountInWordsCountsInLakhsAndCroresWithPaise()
        {
            var w = new cNum2Words();
            // Paise appear only when nonzero. 1999999.999 rounds up to 2000000.00, which reads as
            // Twenty Lakh. 1120090011 splits as 112 crore, 0 lakh, 90 thousand and 11, and the
            // zero lakh part is left out.
            Assert.Equal("Rupees Zero Only", w.DoConvert(0));
            Assert.Equal("Rupees One Hundred and Paise Five Only", w.DoConvert(100.05));
            Assert.Equal("Rupees Twenty Lakh Only", w.DoConvert(1999999.999));
            Assert.Equal("Rupees One Hundred Twelve Crore Ninety Thousand Eleven Only", w.DoConvert(1120090011));
        }

        [Fact]
        public void LoadShowsTheFolderTreeTheRememberedFolderAndOpensTheLastEstimate()
        {
            TestKit.NewDataFolder();
            TestKit.NewEstimateFile("A");
            TestKit.NewEstimateFile("B");
            // An empty subfolder of the estimate path shows as a child of the tree's root node.
            Directory.CreateDirectory(Path.Combine(GlobalClass.EstPath, "Roads"));
            // LastEst in the Estimate file of the data folder names the estimate that the panel
            // opens on load.
            TestKit.Exec("Estimate", "Update EstNames Set LastEst = 'B'");
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenPanel();
                TreeView tv = TestKit.Get<TreeView>(cp, "treeView1");
                Assert.Equal("Civil 2021", tv.Nodes[0].Text);
                Assert.Equal("Roads", tv.Nodes[0].Nodes[0].Text);
                // The listed files are sorted here because the test does not depend on the list's
                // order.
                Assert.Equal(new[] { "A", "B" }, Listed(cp).OrderBy(x => x).ToArray());
                Assert.Equal("B", GlobalClass.estName);
                Assert.Equal(ConnectionState.Open, GlobalClass.cnEstCurrent.State);
                Assert.Empty(box.Texts);
                main.Close();
            }
        }

        [Fact]
        public void NewEstimateIsCopiedNamedGivenItsAddInRowsAndOpensTheFormat()
        {
            TestKit.NewDataFolder();
            // An add-in row in the master Estimate file is carried into each estimate made with
            // New.
            TestKit.Exec("Estimate", "Insert Into EstAddIns (SNo, Descr, Rate, Round, cType) Values (1, 'Contingencies', 3, 2, 1)");
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenPanel();
                // New, then a name in txtName, then Save is the order the panel expects; a
                // successful Save opens frmEstFormat.
                TestKit.Click(cp, "bNew_Click");
                TestKit.Get<ToolStripTextBox>(cp, "txtName").Text = "Road 1";
                TestKit.Click(cp, "bSave_Click");
                Assert.NotNull(TestKit.OpenForm<frmEstFormat>());
                Assert.Empty(box.Texts);
                // The first part of the connection string is the data source, whose path ends with
                // the estimate's name, so the new estimate becomes the current one.
                Assert.EndsWith("Road 1", GlobalClass.cnsEstCurrent.Split(';')[0]);
                Assert.Equal("Road 1", Est("Select EstName From EstNames"));
                Assert.Equal("C2021", Est("Select DSR From EstNames"));
                // A new estimate with no items gets the Total, the one add-in, the Grand Total and
                // the Say rows, so four rows.
                Assert.Equal(4, Est("Select Count(*) From EstItems Where SortID In ('99999970', '99999971', '99999990', '99999995')"));
                Assert.Equal("Add Contingencies @3% on 0.00", Est("Select EFDescr From EstItems Where SortID = '99999971'"));

                // A second New with a name already in the folder is refused with a message instead
                // of overwriting the file.
                TestKit.Click(cp, "bNew_Click");
                TestKit.Get<ToolStripTextBox>(cp, "txtName").Text = "Road 1";
                TestKit.Click(cp, "bSave_Click");
                Assert.Contains("Estimate found with the same name", box.All);
                main.Close();
            }
        }

        [Fact]
        public void SelectingAnEstimateOpensItAndAFileThatIsNoEstimateIsRefused()
        {
            TestKit.NewDataFolder();
            string f = TestKit.NewEstimateFile("Bridge");
            // Only the Total and Say rows are given here; selecting the estimate recalculates its
            // add-ins from the 1500.5 item.
            TestKit.Exec(f, "Insert Into EstItems (SubID, GorI, SrItem, ItemId, OriginalAmount) Values (1, 5, 1, '1.1', 1500.5);"
                + "Insert Into EstItems (SubID, GorI, SortID, OriginalAmount) Values (1, 70, '99999970', 0), (1, 95, '99999995', 0);");
            File.WriteAllText(Path.Combine(GlobalClass.EstPath, "notes.txt"), "not a database");
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenPanel();
                Select(cp, "Bridge");
                Assert.Empty(box.Texts);
                Assert.Equal("Bridge", GlobalClass.estName);
                Assert.Equal("Bridge", TestKit.Scalar("Estimate", "Select LastEst From EstNames"));
                // strCIndex in words of 1500.5 shows that the add-ins were recalculated when the
                // estimate was opened.
                Assert.Equal("Rupees One Thousand Five Hundred and Paise Fifty Only", Est("Select strCIndex From EstNames"));

                // A text file in the estimate folder is listed like an estimate, but opening it is
                // refused, and the current estimate stays Bridge.
                Select(cp, "notes.txt");
                Assert.Contains("notes.txt is not a valid estimate file!", box.All);
                Assert.Equal("Bridge", GlobalClass.estName);
                main.Close();
            }
        }

        [Fact]
        public void DeleteMovesTheEstimateToZDeleted()
        {
            TestKit.NewDataFolder();
            TestKit.NewEstimateFile("Old");
            TestKit.NewEstimateFile("Keep");
            // Every message box is answered Yes, which confirms the delete.
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                var cp = OpenPanel();
                Select(cp, "Old");
                TestKit.Click(cp, "bDelete_Click");
                Assert.Contains("moved to folder", box.All);
                Assert.False(File.Exists(Path.Combine(GlobalClass.EstPath, "Old")));
                // The file is moved out of the estimate path into zDeleted under DBPath, not
                // removed.
                Assert.True(File.Exists(Path.Combine(GlobalClass.DBPath, "zDeleted", "Old")));
                Assert.Equal(new[] { "Keep" }, Listed(cp));
                main.Close();
            }
        }

        [Fact]
        public void FoldersAreMadeListedAndOnlyEmptyOnesDeleted()
        {
            TestKit.NewDataFolder();
            TestKit.NewEstimateFile("Top");
            using (var box = new TestKit.MsgBoxes(DialogResult.OK))
            {
                var cp = OpenPanel();
                TreeView tv = TestKit.Get<TreeView>(cp, "treeView1");
                // a right click on a folder loads it, then the context menu's New
                TestKit.Call(cp, "treeView1_NodeMouseClick", tv, new TreeNodeMouseClickEventArgs(tv.Nodes[0], MouseButtons.Right, 1, 0, 0));
                tv.SelectedNode = tv.Nodes[0];
                TestKit.Click(cp, "cmNew_Click");
                TestKit.Get<TextBox>(cp, "textBox1").Text = "Canals";
                // The new folder's name is taken from textBox1 and the folder is made under the
                // estimate path.
                TestKit.Click(cp, "bOk_Click");
                string dir = Path.Combine(GlobalClass.EstPath, "Canals");
                Assert.True(Directory.Exists(dir));

                TreeNode canals = tv.Nodes[0].Nodes[0];
                // Copying the master Estimate file into the folder gives it a real estimate, so it
                // is not empty.
                File.Copy(Path.Combine(GlobalClass.DBPath, "Estimate"), Path.Combine(dir, "C1"));
                // A left click on the folder node lists that folder's files.
                TestKit.Call(cp, "treeView1_NodeMouseClick", tv, new TreeNodeMouseClickEventArgs(canals, MouseButtons.Left, 1, 0, 0));
                Assert.Equal(new[] { "C1" }, Listed(cp));
                tv.SelectedNode = canals;
                // The folder holds C1, so the delete is refused with a message and the folder is
                // kept.
                TestKit.Click(cp, "cmDel_Click");
                Assert.Contains("is not empty", box.All);
                Assert.True(Directory.Exists(dir));

                File.Delete(Path.Combine(dir, "C1"));
                // The folder is clicked again after its file is deleted so that the panel sees it
                // as empty; the second delete then removes it.
                TestKit.Call(cp, "treeView1_NodeMouseClick", tv, new TreeNodeMouseClickEventArgs(canals, MouseButtons.Left, 1, 0, 0));
                tv.SelectedNode = canals;
                TestKit.Click(cp, "cmDel_Click");
                Assert.False(Directory.Exists(dir));
                main.Close();
            }
        }

        [Fact]
        public void FindListsTheEstimatesWhoseNameHoldsTheText()
        {
            TestKit.NewDataFolder();
            TestKit.NewEstimateFile("Road North");
            TestKit.NewEstimateFile("Bridge");
            TestKit.NewEstimateFile("road south");
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenPanel();
                // Setting the find text filters the list as it changes. The match is on any part
                // of the name and ignores case, so "ROAD" finds both road files but not Bridge.
                TestKit.Get<ToolStripTextBox>(cp, "txtFindEst").Text = "ROAD";
                Assert.Equal(new[] { "Road North", "road south" }, Listed(cp).OrderBy(x => x).ToArray());
                main.Close();
            }
        }

        [Fact]
        public void AnEstimateOfAnotherRateYearIsUpdatedToTheCurrentRatesAndAnotherScheduleIsRefused()
        {
            TestKit.NewDataFolder();
            // The current rate book gives item 1.1 a price of 150, against the 100 stored in the
            // C2018 estimate.
            TestKit.Exec("master21", "Insert Into ItemsC2021 (ItemID, Price) Values ('1.1', 150)");
            string f = TestKit.NewEstimateFile("Old Rates");
            TestKit.Exec(f, "Update EstNames Set DSR = 'C2018';"
                + "Insert Into EstItems (SubID, GorI, SrItem, ItemId, Qty, NUnit, Price, OriginalPrice, AgreedPrice) Values (1, 5, 1, '1.1', 2, 1, 100, 100, 100);"
                + "Insert Into EstItems (SubID, GorI, SortID, OriginalAmount) Values (1, 70, '99999970', 0), (1, 95, '99999995', 0);");
            // An estimate whose DSR starts with another schedule letter is used to check that it
            // is refused.
            TestKit.Exec(TestKit.NewEstimateFile("Electrical"), "Update EstNames Set DSR = 'E2021'");
            using (var box = new TestKit.MsgBoxes(DialogResult.OK))
            {
                var cp = OpenPanel();
                Select(cp, "Old Rates");
                Assert.Contains("was based on rates of C2018", box.All);
                // The update shows exactly one message, answered OK, and no other.
                Assert.Single(box.Texts);
                Assert.Equal("C2021", Est("Select DSR From EstNames"));
                Assert.Equal(150.0, Est("Select OriginalPrice From EstItems Where ItemId = '1.1'"));
                // The Total is recomputed from the new rate: 2 × 150 / 1 = 300.
                Assert.Equal(300.0, Est("Select OriginalAmount From EstItems Where SortID = '99999970'"));

                box.Texts.Clear();
                Select(cp, "Electrical");
                // The refused estimate is not opened, so the current estimate stays Old Rates.
                Assert.Contains("was create based on DSR E2021", box.All);
                Assert.Equal("Old Rates", GlobalClass.estName);
                main.Close();
            }
        }

        [Fact]
        public void ALegacyEstimateIsRebuiltFromTheTemplateWithTheMasterFormatAddIns()
        {
            TestKit.NewDataFolder();
            // The master add-in (3% contingency) is what the rebuilt estimate should end up with.
            TestKit.Exec("Estimate", "Insert Into EstAddIns (SNo, Descr, Rate, Round, cType) Values (1, 'Contingencies', 3, 2, 1)");
            string f = TestKit.NewEstimateFile("Legacy");
            // The legacy file's own add-in and its GorI 92 row are put there to check that the
            // rebuild drops them.
            TestKit.Exec(f, "Delete From EstAddIns; Update EstNames Set EstName = 'Legacy work', DSR = 'C2021';"
                + "Insert Into EstItems (SubID, GorI, SrItem, ItemId, OriginalAmount) Values (1, 5, 1, '1.1', 1000);"
                + "Insert Into EstItems (SubID, GorI, SortID, OriginalAmount) Values (1, 92, '99999992', 5);"
                + "Insert Into EstAddIns (SNo, Descr, Rate, Round, cType) Values (1, 'Old charge', 10, 2, 0)");
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenPanel();
                // doCopyFromOldEst reads the private fields estName and pw, so the test sets them
                // by reflection before calling it.
                typeof(frmControlPanel).GetField("estName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(cp, "Legacy");
                typeof(frmControlPanel).GetField("pw", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(cp, "<ESTIMATE_PASSWORD_LEGACY_1>");
                TestKit.Call(cp, "doCopyFromOldEst");
                Assert.Empty(box.Texts);
                main.Close();
            }
            // A copy of the old file is kept under DBPath/Temp with the estimate's name.
            Assert.True(File.Exists(Path.Combine(GlobalClass.DBPath, "Temp", "Legacy")));
            Assert.Equal("Legacy work", TestKit.Scalar(f, "Select EstName From EstNames"));
            Assert.Equal(1L, TestKit.Scalar(f, "Select Count(*) From EstNames"));
            // Group_Concat over the add-ins returning only "Contingencies" shows that the legacy
            // add-in was replaced, not kept alongside.
            Assert.Equal("Contingencies", TestKit.Scalar(f, "Select Group_Concat(Descr) From EstAddIns"));
            Assert.Equal(1000.0, Amt(f, "99999970"));
            // The 3% add-in on the 1000 total gives 30, and the Grand Total is 1030.
            Assert.Equal(30.0, Amt(f, "99999971"));
            Assert.Equal(1030.0, Amt(f, "99999990"));
            Assert.Equal(0L, TestKit.Scalar(f, "Select Count(*) From EstItems Where SortID = '99999992'"));
        }
    }
}
