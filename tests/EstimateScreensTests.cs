/*
 * Drives the control panel's estimate screens end to end through TestKit. Each test makes a new
 * data folder and estimate file, shows frmMain and selects E1 in the control panel's list. It then
 * opens a screen by calling the panel's own click handler and drives that screen's controls and
 * handlers. It checks the estimate database through the program's connection
 * GlobalClass.cnEstCurrent. OpenEstimate must run before Open or Est, because the asserts need
 * GlobalClass.estName to be E1. MsgBoxes gathers the dialogs shown during a test, so asserts can
 * require no dialog or a given text.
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
    /// The control panel's estimate screens: Format, Stamp, History, Measurements, Quotation,
    /// T.S. Memo and Copy To / Copy From, each opened through the control panel's own handler on
    /// an estimate opened as the user opens it.
    /// </summary>
    public class EstimateScreensTests
    {
        /// <summary>
        /// Set to the path from TestKit.NewEstimateFile on each OpenEstimate call.
        /// </summary>
        string estFile;

        /// <summary>A control panel with estimate E1 opened by selecting it in the list.</summary>
        frmControlPanel OpenEstimate(TestKit.MsgBoxes box)
        {
            // The folder and the E1 file come before frmMain, so the control panel's list can hold
            // E1 when the selection below runs.
            TestKit.NewDataFolder();
            estFile = TestKit.NewEstimateFile("E1");
            var main = new frmMain();
            main.Show();
            // Pump lets frmMain finish showing, so the control panel child exists; Single fails
            // unless there is exactly one.
            TestKit.Pump();
            var cp = main.MdiChildren.OfType<frmControlPanel>().Single();
            var lv = TestKit.Get<ListView>(cp, "listView1");
            // Selecting the item, as a user would, is what must make E1 the current estimate;
            // Single fails if E1 is missing or listed twice.
            lv.Items.Cast<ListViewItem>().Single(i => i.Text == "E1").Selected = true;
            TestKit.Pump();
            // box.All is the failure message, so any dialog shown while opening appears in the
            // test output.
            Assert.True(GlobalClass.estName == "E1", box.All);
            return cp;
        }

        /// <summary>
        /// Clicks the named handler on the control panel and returns the form of type T that
        /// TestKit.OpenForm finds; the test fails if there is none.
        /// </summary>
        T Open<T>(frmControlPanel cp, string handler) where T : Form
        {
            TestKit.Click(cp, handler);
            T f = TestKit.OpenForm<T>();
            Assert.NotNull(f);
            return f;
        }

        // The open estimate is read and written through the program's own connection.
        object Est(string sql)
        {
            // ExecuteScalar returns the first column of the first row, or null when there are no
            // rows; inserts run through here too and return null. Only the command is disposed, so
            // the shared connection stays open for the program.
            using (var cmd = new System.Data.SqlServerCe.SqlCeCommand(sql, GlobalClass.cnEstCurrent)) return cmd.ExecuteScalar();
        }

        [Fact]
        public void FormatSavesTheEstimateSettingsAndRefreshesGlobals()
        {
            // Any question box shown in this test is answered Yes.
            using (var box = new TestKit.MsgBoxes(DialogResult.Yes))
            {
                var cp = OpenEstimate(box);
                var f = Open<frmEstFormat>(cp, "tFormat_Click");
                // The Controls indexer searches only the form's direct children, so txtTS must sit
                // directly on the form, unlike the fields found through TestKit.Get.
                f.Controls["txtTS"].Text = "TS/12";
                TestKit.Get<TextBox>(f, "txtDesc").Text = "Road works";
                TestKit.Get<CheckBox>(f, "chkItemRate").Checked = true;
                TestKit.Click(f, "tSave_Click");
                Assert.Equal("TS/12", Est("Select TSNo From EstNames"));
                // The checked chkItemRate must reach the database as TenderType 1 and the global
                // as itemRate true.
                Assert.Equal(1L, Convert.ToInt64(Est("Select TenderType From EstNames")));
                Assert.Equal("TS/12", GlobalClass.TS);
                Assert.Equal("Road works", GlobalClass.NameOfWork);
                Assert.True(GlobalClass.itemRate);

                // askAgreeNo finds txtAgree among the form's direct children.
                TestKit.Call(cp, "askAgreeNo");
                // No reported error may mention askAgreeNo, while the Saved message from the
                // earlier save must be present.
                Assert.DoesNotContain("askAgreeNo", box.All);
                Assert.Contains("Saved", box.All);
            }
        }

        /// <summary>
        /// The add-in grid's bound table, so a test can edit rows as data rather than through
        /// cells.
        /// </summary>
        DataTable AddIns(frmEstFormat f) { return (DataTable)TestKit.Get<DataGridView>(f, "dgAddIns").DataSource; }

        [Fact]
        public void AddInEnteredOnFormatGivesTheFooterRowAndTotal()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(box);
                // One item worth 1000 gives the add-in an amount to apply its rate to.
                Est("Insert Into EstItems (EstID, SubID, ItemIN, GorI, SLNo, ItemNo, SortID, Occurs, ItemId, OriginalAmount) Values (1, 1, 1, 5, '1', 1, '1', 1, '2.1', 1000)");
                var f = Open<frmEstFormat>(cp, "tFormat_Click");
                TestKit.Click(f, "tAddInAdd_Click");
                // Typed into the only add-in row and saved without leaving the row
                var dg = TestKit.Get<DataGridView>(f, "dgAddIns");
                TestKit.Type(dg, 0, "Descr", "Cost Index");
                TestKit.Type(dg, 0, "Rate", "10");
                TestKit.Click(f, "tAddInUpd_Click");
                // 10% of 1,000.00 gives 100 for the add-in row; the total row and TotAfterRound
                // both become 1000 + 100 = 1100.
                Assert.Equal("Add Cost Index @10% on 1,000.00", Est("Select EFDescr From EstItems Where SortID = '99999971'"));
                Assert.Equal(100.0, Convert.ToDouble(Est("Select OriginalAmount From EstItems Where SortID = '99999971'")));
                Assert.Equal(1100.0, Convert.ToDouble(Est("Select OriginalAmount From EstItems Where SortID = '99999990'")));
                Assert.Equal(1100.0, Convert.ToDouble(Est("Select TotAfterRound From EstNames")));

                // With Master Format checked an add-in goes to the template, not to the estimate.
                TestKit.Get<ToolStrip>(f, "toolStrip1").Items.Cast<ToolStripItem>().OfType<ToolStripButton>().Single(b => b.Name == "tMaster").Checked = true;
                TestKit.Click(f, "tAddInAdd_Click");
                // Single checks that the grid holds exactly one add-in row; it is filled through
                // the bound DataTable before the update.
                DataRow r = AddIns(f).Rows.Cast<DataRow>().Single();
                r["Descr"] = "Contingencies"; r["Rate"] = 3; r["cType"] = 1;
                TestKit.Click(f, "tAddInUpd_Click");
                // Scalar reads the master Estimate file in DBPath directly; the open estimate must
                // still hold only the first add-in.
                Assert.Equal("Contingencies", TestKit.Scalar(Path.Combine(GlobalClass.DBPath, "Estimate"), "Select Descr From EstAddIns"));
                Assert.Equal(1L, Convert.ToInt64(Est("Select Count(*) From EstAddIns")));
                // No dialog of any kind may appear across both updates.
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void StampSavesTheBranch()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(box);
                var f = Open<frmEstBranch>(cp, "tStamp_Click");
                TestKit.Get<TextBox>(f, "txtDivision").Text = "Central Division";
                TestKit.Click(f, "tSave_Click");
                // The Division text is saved to the Branch table of the open estimate.
                Assert.Equal("Central Division", Est("Select Division From Branch"));

                // A sign typed into the signs grid's new row is saved and listed.
                var dg = TestKit.Get<DataGridView>(f, "dgSigns");
                TestKit.Type(dg, dg.NewRowIndex, "Desig", "Executive Engineer");
                // The Stamp goes into whichever row is current after the Desig typing, which is
                // the row just begun.
                TestKit.Type(dg, dg.CurrentCell.RowIndex, "Stamp", "EE, Central Division");
                TestKit.Click(f, "tSaveSign_Click");
                Assert.Equal("EE, Central Division", Est("Select Stamp From Signs Where Desig = 'Executive Engineer'"));
                // After tSaveSign_Click, row 0 of the grid must show the saved pair.
                Assert.Equal("Executive Engineer|EE, Central Division", dg.Rows[0].Cells["Desig"].Value + "|" + dg.Rows[0].Cells["Stamp"].Value);

                // Copy from master replaces the signs; a master that cannot be opened leaves them.
                string master = Path.Combine(GlobalClass.DBPath, "Estimate");
                // The master gets a sign the estimate lacks, so a copy that succeeds can be seen.
                TestKit.Exec(master, "Insert Into Signs (Desig, Stamp) Values ('Assistant Engineer', 'AE, Section')");
                File.Move(master, master + ".away");
                TestKit.Click(f, "tCopyMaster_Click");
                // The file is moved back straight after the failed click, so the second click can
                // open it.
                File.Move(master + ".away", master);
                Assert.Equal("EE, Central Division", Est("Select Stamp From Signs Where Desig = 'Executive Engineer'"));
                TestKit.Click(f, "tCopyMaster_Click");
                // The concatenated stamps equal only the master's one, so the estimate's earlier
                // sign was replaced, not kept beside it.
                Assert.Equal("AE, Section", Est("Select Group_Concat(Stamp) From Signs"));
            }
        }

        [Fact]
        public void HistoryShowsTheEstimatesHistoryRows()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(box);
                // The row is inserted before frmHist opens, so the screen has to read it when it
                // loads.
                Est("Insert Into History (Major, Minor) Values ('Major head', 'Minor head')");
                var f = Open<frmHist>(cp, "tHist_Click");
                var dt = (DataTable)TestKit.Get<DataGridView>(f, "dgHist").DataSource;
                // Single fails unless History holds exactly this one row.
                Assert.Equal("Major head", dt.Rows.Cast<DataRow>().Single()["Major"]);
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void QuotationSavesItsTexts()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(box);
                var f = Open<frmEstQuot>(cp, "tQuot_Click");
                TestKit.Get<TextBox>(f, "txtQT1").Text = "Sealed quotations are invited";
                TestKit.Click(f, "tSave_Click");
                // txtQT1's text must be stored as QTText1 in the Forms table.
                Assert.Equal("Sealed quotations are invited", Est("Select QTText1 From Forms"));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void TSMemoSavesTheWorkOrder()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(box);
                var f = Open<frmTSMemo>(cp, "tTSMemo_Click");
                TestKit.Get<TextBox>(f, "txtWONo").Text = "WO-7";
                TestKit.Get<TextBox>(f, "txtContNameAdd").Text = "A. Builder, Delhi";
                // tSave_Click passes both texts to saveWONo, and it shows Saved when the save
                // succeeds, so this test asserts no dialogs.
                TestKit.Click(f, "tSave_Click");
                Assert.Equal("WO-7", Est("Select WONo From EstNames"));
                Assert.Equal("A. Builder, Delhi", Est("Select ContNameAdd From EstNames"));
            }
        }

        // ---- Measurements ----

        void AddItem(long id, string itemId)
        {
            // Inserts an item (GorI 5) under ItemIN 1, with SLNo, ItemNo and SortID equal to id,
            // Qty 0 and OriginalPrice 10. Once measured, its amount is 10 times its quantity.
            Est("Insert Into EstItems (ID, EstID, SubID, ItemIN, GorI, SLNo, ItemNo, SortID, Occurs, ItemId, EFDescr, Qty, NUnit, OriginalPrice) " +
                "Values (" + id + ", 1, 1, 1, 5, '" + id + "', " + id + ", " + id + ", 1, '" + itemId + "', 'Item " + itemId + "', 0, 1, 10)");
        }

        frmEstMeas OpenMeas(frmControlPanel cp)
        {
            var f = Open<frmEstMeas>(cp, "tMeasEdit_Click");
            // The screen must open on ItemIN 1, the value AddItem gives every item.
            Assert.Equal(1, f.ItemIN);
            return f;
        }

        DataTable Rows(frmEstMeas f) { return (DataTable)TestKit.Get<DataGridView>(f, "dgMeas").DataSource; }

        void AddRow(frmEstMeas f, object n, object l, object b, object h)
        {
            // Adds a blank row, then fills the four dimensions in the bound table and saves;
            // DBNull leaves a dimension blank.
            TestKit.Click(f, "tAdd_Click");
            DataRow r = Rows(f).Rows.Cast<DataRow>().Last();
            r["Num"] = n; r["L"] = l; r["B"] = b; r["H"] = h;
            TestKit.Click(f, "tSave_Click");
        }

        /// <summary>
        /// The item's stored Qty, which each save of its measurement rows must update.
        /// </summary>
        double ItemQty(long id) { return Convert.ToDouble(Est("Select Qty From EstItems Where ID = " + id)); }

        [Fact]
        public void MeasurementsGiveTheItemsQuantity()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(box);
                AddItem(1, "2.1");
                AddItem(2, "2.2");
                var f = OpenMeas(cp);
                // 2 × 3 × 0.5 with H blank gives 3; at price 10 the amount is 30, and MeasurYN
                // becomes 1.
                AddRow(f, 2, 3, 0.5, DBNull.Value);
                Assert.Equal(3.0, ItemQty(1));
                Assert.Equal(1L, Convert.ToInt64(Est("Select MeasurYN From EstItems Where ID = 1")));
                Assert.Equal(30.0, Convert.ToDouble(Est("Select OriginalAmount From EstItems Where ID = 1")));

                // Rows copied from item 1 come after item 2's own, and its quantity is the sum of both.
                var dg = TestKit.Get<DataGridView>(f, "dgItems");
                // Moving the current cell to row 1 selects item 2; Pump lets the selection load
                // that item's rows.
                dg.CurrentCell = dg.Rows[1].Cells["ItemId"];
                TestKit.Pump();
                // Item 2's own row gives 4; copying from cbFrom's first entry adds item 1's 3, so
                // Qty becomes 7.
                AddRow(f, 4, DBNull.Value, DBNull.Value, DBNull.Value);
                TestKit.Get<ToolStripComboBox>(f, "cbFrom").SelectedIndex = 0;
                TestKit.Click(f, "tCopy_Click");
                Assert.Equal(2, Rows(f).Rows.Count);
                Assert.Equal(7.0, ItemQty(2));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void MeasurementQuantityRule_RowsRoundedAndSummed_DeletesFollowed()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(box);
                AddItem(1, "2.1");
                var f = OpenMeas(cp);
                // Blank dimensions count as 1; each row is rounded to roundMeas1 (2) places.
                AddRow(f, 3, 1.3333, DBNull.Value, DBNull.Value);   // 3.9999 -> 4.00
                AddRow(f, DBNull.Value, 2.5, 2, DBNull.Value);      // 5
                Assert.Equal(new[] { 4.0, 5.0 }, Rows(f).Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["Qty"])));
                // The rounded rows 4 and 5 sum to 9.
                Assert.Equal(9.0, ItemQty(1));

                // Row 0, the one with quantity 4, is made current, so deleting it leaves 5.
                TestKit.Get<DataGridView>(f, "dgMeas").CurrentCell = TestKit.Get<DataGridView>(f, "dgMeas").Rows[0].Cells["Descr"];
                TestKit.Click(f, "tDelRow_Click");
                Assert.Equal(5.0, ItemQty(1));

                // Deleting all rows must empty EstItemsQM and set MeasurYN back to 0.
                TestKit.Click(f, "tDelAll_Click");
                Assert.Equal(0L, Convert.ToInt64(Est("Select Count(*) From EstItemsQM")));
                Assert.Equal(0L, Convert.ToInt64(Est("Select MeasurYN From EstItems Where ID = 1")));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void MeasurementsGoToExcelAndComeBack()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(box);
                AddItem(1, "2.1");
                var f = OpenMeas(cp);
                // 2 × 4 gives the row a Qty of 8.
                AddRow(f, 2, 4, DBNull.Value, DBNull.Value);
                TestKit.Click(f, "tExport_Click");
                // Last is the Excel Application opened by the export; row 2, column 1 must hold
                // the item number.
                var xl = Microsoft.Office.Interop.Excel.Application.Last;
                var ws = (Microsoft.Office.Interop.Excel.Worksheet)xl.Workbooks[1].Worksheets.get_Item(1);
                Assert.Equal("2.1", ws.GetCell(2, 1).ToString());
                ws.Cells[2, 4] = "3";       // the user changes the number in Excel
                string file = Path.Combine(GlobalClass.DBPath, "meas.xls");
                // The workbook is saved in DBPath and Excel is quit before the import, so doImport
                // reads the saved file.
                xl.Workbooks[1].SaveAs(file);
                xl.Quit();

                // Deleting all rows first leaves the imported row as the only one.
                TestKit.Click(f, "tDelAll_Click");
                TestKit.Call(f, "doImport", file);
                Assert.Equal(3.0, Convert.ToDouble(Est("Select Num From EstItemsQM")));
                // The imported row keeps the Qty it had in the workbook; the item follows its rows.
                Assert.Equal(8.0, ItemQty(1));
                Assert.Equal(1L, Convert.ToInt64(Est("Select MeasurYN From EstItems Where ID = 1")));
                // Every Application instance is quit, so none carries over into another test.
                foreach (var a in Microsoft.Office.Interop.Excel.Application.Instances) a.Quit();
            }
        }

        [Fact]
        public void MeasurementsArePrintedInExcel()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(box);
                AddItem(1, "2.1");
                var f = OpenMeas(cp);
                AddRow(f, 2, 3, 0.5, DBNull.Value);
                AddRow(f, 1, 4, DBNull.Value, DBNull.Value);
                // Rows of 2 × 3 × 0.5 = 3 and 1 × 4 = 4 make a total of 7.
                TestKit.Click(f, "tPrint_Click");
                var ws = (Microsoft.Office.Interop.Excel.Worksheet)Microsoft.Office.Interop.Excel.Application.Last.Workbooks[1].Worksheets.get_Item(1);
                Assert.Equal("2.1", ws.GetCell(5, 2).ToString());
                Assert.Equal("Item 2.1", ws.GetCell(5, 3));
                // The asserts read the item on row 5, its two rows and their sum on rows 6 to 8 in
                // column 10, and the Total line on row 9.
                Assert.Equal(new object[] { 3.0, 4.0, 7.0 }, new[] { ws.GetCell(6, 10), ws.GetCell(7, 10), ws.GetCell(8, 10) });
                Assert.Equal("Total", ws.GetCell(9, 3));
                Assert.Equal(7.0, ws.GetCell(9, 10));
                Assert.Empty(box.Texts);
                foreach (var a in Microsoft.Office.Interop.Excel.Application.Instances) a.Quit();
            }
        }

        // ---- Copy To / Copy From ----

        /// <summary>Picks the named folder in the modal frmSelFolder as soon as it shows.</summary>
        static Timer PickFolder(string name)
        {
            // The 30 ms timer's ticks run during the click that shows frmSelFolder, which does not
            // return until that form closes.
            var t = new Timer { Interval = 30 };
            t.Tick += delegate
            {
                var fsf = Application.OpenForms.OfType<frmSelFolder>().FirstOrDefault();
                // A tick that comes before the form appears just waits for the next one.
                if (fsf == null) return;
                var tv = TestKit.Get<TreeView>(fsf, "treeView1");
                // Single throws inside the tick unless exactly one child of the first root node
                // has this name.
                tv.SelectedNode = tv.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == name);
                // The timer stops before OK is clicked, so no later tick acts on the closing form.
                t.Stop();
                TestKit.Click(fsf, "bOk_Click");
            };
            t.Start();
            // Returned so the caller can dispose it with using once the click returns.
            return t;
        }

        [Fact]
        public void CopyToPutsACopyOfTheEstimateInTheChosenFolder()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(box);
                // Backup is created under EstPath, with forward slashes, before the folder dialog
                // lists it.
                string backup = Path.Combine(GlobalClass.EstPath.Replace('\\', '/'), "Backup");
                Directory.CreateDirectory(backup);
                // The estimate's name is changed first, so the copy must carry the current data.
                new cdFormat().updateEstName("Copied E1");
                var f = Open<frmSelectPath>(cp, "bExport_Click");
                // bExport_Click must leave export true; the import test checks bImport_Click
                // leaves it false.
                Assert.True(GlobalClass.export);
                using (PickFolder("Backup")) TestKit.Click(f, "tFolder_Click");
                TestKit.Click(f, "tCopy_Click");
                // The copy keeps the file name E1 inside Backup.
                Assert.Equal("Copied E1", TestKit.Scalar(Path.Combine(backup, "E1"), "Select EstName From EstNames"));
                Assert.Contains("E1 copied to", box.All);
            }
        }

        [Fact]
        public void CopyFromBringsAnEstimateIntoTheCurrentFolder()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate(box);
                string backup = Path.Combine(GlobalClass.EstPath.Replace('\\', '/'), "Backup");
                Directory.CreateDirectory(backup);
                // E2 is made from the master Estimate file and given its own name and TSNo, so the
                // copy can be told apart.
                File.Copy(Path.Combine(GlobalClass.DBPath, "Estimate"), Path.Combine(backup, "E2"));
                TestKit.Exec(Path.Combine(backup, "E2"), "Update EstNames Set EstName = 'E2', TSNo = 'TS-E2'");

                var f = Open<frmSelectPath>(cp, "bImport_Click");
                Assert.False(GlobalClass.export);
                using (PickFolder("Backup")) TestKit.Click(f, "tFolder_Click");
                var dg = TestKit.Get<DataGridView>(f, "dgFiles");
                // E2's row in dgFiles is made current before the copy.
                dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "E2").Cells[0];
                TestKit.Click(f, "tCopy_Click");
                Assert.Equal("TS-E2", TestKit.Scalar(Path.Combine(GlobalClass.EstPath.Replace('\\', '/'), "E2"), "Select TSNo From EstNames"));
                // Once the copy screen is closed, the current estimate is open again for its screens.
                f.Close();
                Open<frmEstFormat>(cp, "tFormat_Click");
                // Reopening a screen must find the connection open, with no ExecuteReader error
                // reported.
                Assert.Equal(ConnectionState.Open, GlobalClass.cnEstCurrent.State);
                Assert.DoesNotContain("ExecuteReader", box.All);
            }
        }
    }
}
