/*
 * Exercises the justification workflow of an estimate: copying rate-book analysis on first entry,
 * pricing a lead over distance bands, extra lines, market rates, and the panel's selection,
 * constants, analysis and material screens, plus an Excel export of the analysis. OpenEstimate
 * seeds the master21 rate book and a new estimate with two items, then selects the estimate in the
 * panel. Tests click handlers by name and check results by querying through
 * GlobalClass.cnEstCurrent with Val, Num and Rows. Every test opens its own estimate, and the two
 * that set GlobalClass.authr or b21btnITBP reset them in finally.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Esta14.Tests
{
    public class JustificationTests
    {
        // Item 2.1 of the rate book: 2 x 100 material + 1 x 50 labour = 250, CP 15 % = 37.50,
        // cost 287.50, say 287.50. Item 3.1 is a lead item (LeadType 1, 12 km) priced by bands.
        static frmControlPanel OpenEstimate()
        {
            TestKit.NewDataFolder();
            // All three flags are set to true before frmMain is built, and nothing here resets
            // them.
            GlobalClass.k2p = GlobalClass.o1s = GlobalClass.v3j = true;
            // Item 3.1's lead rates are 10, 5, 4 and 3 at OffSetNo 35 to 38, one row per distance
            // band. They close with the same TOTAL (100) and Say (500) offsets as item 2.1's
            // analysis.
            TestKit.Exec("master21",
                "INSERT INTO ItemsC2021 (ItemID, SortID, GroupId, GorI, EFDescr, EUnit, NUnit, NAUnit, Price) VALUES ('2.1','0201','2',5,'Earth work','cum',1,1,250);" +
                "INSERT INTO MaterialsC2021 (MatID, MatName, Unit, NUnit, Price, Type) VALUES ('M1','Sand','cum',1,100,5),('L1','Mazdoor','day',1,50,2);" +
                "INSERT INTO AnalysisC2021 (ItemID, SrNo, MatDesc, MatID, Qty, cQty, Price, NUnit, OffSetNo, Equation, AnalysisLevel, NAUnit) VALUES " +
                "('2.1',1,'Details of cost for 1 cum',NULL,NULL,NULL,NULL,1,0,NULL,1,1),('2.1',2,'Sand','M1',2,2,100,1,5,NULL,1,1)," +
                "('2.1',3,'Mazdoor','L1',1,1,50,1,2,NULL,1,1),('2.1',4,'TOTAL',NULL,NULL,NULL,NULL,1,100,NULL,1,1)," +
                "('2.1',5,'Contractor profit',NULL,NULL,NULL,NULL,1,250,15,1,1),('2.1',6,'Cost for 1 cum',NULL,NULL,NULL,NULL,1,300,NULL,1,1)," +
                "('2.1',7,'Say',NULL,NULL,NULL,NULL,1,500,NULL,1,1);" +
                "INSERT INTO AnalysisO (ItemId, SrNo, MatDesc, MatId, Price, NUnit, OffSetNo, AnalysisLevel, NAUnit) VALUES " +
                "('3.1',1,'first 5 km','C1',10,1,35,1,1),('3.1',2,'6 to 10 km','C1',5,1,36,1,1),('3.1',3,'11 to 20 km','C1',4,1,37,1,1)," +
                "('3.1',4,'beyond 20 km','C1',3,1,38,1,1),('3.1',5,'TOTAL',NULL,NULL,1,100,1,1),('3.1',6,'Say',NULL,NULL,1,500,1,1);");
            string f = TestKit.NewEstimateFile("JustTest").Replace('\\', '/');
            // Item 2.1 is 10 cum at 250 = 2500. Item 3.1 is 2 at 40 = 80, with LeadType 1 and Lead
            // 12, which the lead test splits over the bands. Both have Just 1, so both appear on
            // the statement.
            TestKit.Exec(f,
                "INSERT INTO EstItems (SubID, ItemId, GorI, Just, Analysis, Qty, NUnit, NAUnit, Price, OriginalPrice, OriginalAmount, Occurs, SortID, GroupID, ItemNo, Special, SRItem, EFDescr, LeadType, Lead) VALUES " +
                "(1,'2.1',5,1,0,10,1,1,250,250,2500,1,'0201','2',1,0,1,'Earth work',0,NULL)," +
                "(1,'3.1',5,1,0,2,1,1,40,40,80,1,'0301','3',1,0,1,'Carriage',1,12);");
            var main = new frmMain();
            main.Show();
            TestKit.Pump();
            var cp = main.MdiChildren.OfType<frmControlPanel>().Single();
            var lv = TestKit.Get<ListView>(cp, "listView1");
            lv.Items.Cast<ListViewItem>().Single(i => i.Text == "JustTest").Selected = true;
            TestKit.Pump();
            // Every later query goes through this connection, so the test stops here if selecting
            // the estimate left it closed.
            Assert.Equal(ConnectionState.Open, GlobalClass.cnEstCurrent.State);
            return cp;
        }

                // The estimate is open in the program (WAL); TestKit's own connection would ask for
        // another journal mode and find the file locked, so reads go through the program's.
        static object Val(string sql) { using (var cmd = new System.Data.SqlServerCe.SqlCeCommand(sql, GlobalClass.cnEstCurrent)) return cmd.ExecuteScalar(); }

        static double Num(string sql) { return Convert.ToDouble(Val(sql)); }

        static DataTable Rows(string sql)
        {
            var dt = new DataTable();
            // The adapter uses the program's already open connection, for the same reason as Val.
            using (var da = new System.Data.SqlServerCe.SqlCeDataAdapter(sql, GlobalClass.cnEstCurrent)) da.Fill(dt);
            return dt;
        }

        [Fact]
        public void JustificationCopiesTheAnalysisOnceAndOpensTheStatement()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate();
                TestKit.Click(cp, "bJustBlue_Click");
                var fj = TestKit.OpenForm<frmJust>();
                Assert.NotNull(fj);
                // By the time the handler returns, frmJust is open and no PleaseWaitDlg remains;
                // the EstNames column AAESHA then holds 'J'.
                Assert.Empty(Application.OpenForms.OfType<PleaseWaitDlg>());
                Assert.Equal("J", Val("SELECT AAESHA FROM EstNames"));
                // The copy: the 7 rate-book lines, the three blank abstract lines and, after a
                // profit line (250), the four lines 261-292; and the hierarchy of the item.
                Assert.Equal(14.0, Num("SELECT COUNT(*) FROM EstAnalysis WHERE ItemId='2.1'"));
                Assert.Equal(1.0, Num("SELECT COUNT(*) FROM EstAnalHier WHERE ItemId='2.1' AND HierID='2.1' AND Occurs=1"));
                // The justified price from the analysis, and the amount from it.
                Assert.Equal(287.5, Num("SELECT JustPrice FROM EstItems WHERE ItemId='2.1'"));
                // 2875 = 10 cum x 287.50. The profit line's Total of 37.50 is 15 % of 250.
                Assert.Equal(2875.0, Num("SELECT JustAmount FROM EstItems WHERE ItemId='2.1'"));
                Assert.Equal(37.5, Num("SELECT Total FROM EstAnalysis WHERE ItemId='2.1' AND OffsetNo=250"));
                var rows = TestKit.Get<DataGridView>(fj, "dgvJust").Rows.Cast<DataGridViewRow>();
                Assert.Contains(rows, r => r.Cells["ItemId"].Value.ToString() == "2.1" && Convert.ToDouble(r.Cells["JustPrice"].Value) == 287.5);

                // A second entry copies nothing again.
                Val("UPDATE EstAnalysis SET Price = 200 WHERE MatId='M1'");
                TestKit.Click(cp, "bJustBlue_Click");
                TestKit.Pump();
                Assert.Equal(14.0, Num("SELECT COUNT(*) FROM EstAnalysis WHERE ItemId='2.1'"));
                Assert.Equal(200.0, Num("SELECT Price FROM EstAnalysis WHERE MatId='M1'"));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void ASubItemAfterALeadRowIsCopiedFromTheRateBook()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate();
                // Item 4.1 takes a lead (1.1.2, from the lead tables) and then item 4.2 of the rate book.
                TestKit.Exec("master21",
                    "INSERT INTO ItemsC2021 (ItemID, SortID, GroupId, GorI, EFDescr, EUnit, NUnit, NAUnit, Price) VALUES ('4.1','0401','4',5,'Fill','cum',1,1,130),('4.2','0402','4',5,'Sub work','cum',1,1,80);" +
                    "INSERT INTO AnalysisC2021 (ItemID, SrNo, MatDesc, MatID, Qty, cQty, Price, NUnit, OffSetNo, Equation, AnalysisLevel, NAUnit) VALUES " +
                    "('4.1',1,'Details',NULL,NULL,NULL,NULL,1,0,NULL,1,1),('4.1',2,'Lead','1.1.2',1,1,10,1,20,NULL,1,1)," +
                    "('4.1',3,'Rate as per 4.2','4.2',1,1,80,1,21,NULL,1,1),('4.1',4,'TOTAL',NULL,NULL,NULL,NULL,1,100,NULL,1,1)," +
                    "('4.2',1,'Details',NULL,NULL,NULL,NULL,1,0,NULL,2,1),('4.2',2,'Mazdoor','L1',1,1,50,1,2,NULL,2,1),('4.2',3,'TOTAL',NULL,NULL,NULL,NULL,1,100,NULL,2,1);" +
                    "INSERT INTO ItemsO (ItemId, EFDescr, GorI, SortID, Type) VALUES ('1.1','Lead',1,'0101',1),('1.1.2','Lead km',5,'010102',1);" +
                    "INSERT INTO AnalysisO (ItemId, LeadType, SrNo, MatDesc, MatId, Price, NUnit, OffSetNo, AnalysisLevel, NAUnit) VALUES " +
                    "('1.1.2',1,1,'first 5 km','C1',10,1,35,1,1),('1.1.2',1,2,'TOTAL',NULL,NULL,1,100,1,1);");
                Val("INSERT INTO EstItems (SubID, ItemId, GorI, Just, Analysis, Qty, NUnit, NAUnit, Price, OriginalPrice, OriginalAmount, Occurs, SortID, GroupID, ItemNo, Special, SRItem, EFDescr, LeadType) " +
                    "VALUES (1,'4.1',5,1,0,10,1,1,130,130,1300,1,'0401','4',1,0,1,'Fill',0)");
                TestKit.Click(cp, "bJustBlue_Click");
                TestKit.Pump();
                // Item 4.2 is not an estimate item. It reaches EstAnalysis and EstAnalItems only
                // through the line of 4.1 that names it as MatID, which follows the lead row at
                // OffSetNo 20.
                Assert.Equal(1.0, Num("SELECT COUNT(*) FROM EstAnalysis WHERE ItemId='4.2' AND MatId='L1'"));
                Assert.Equal("Sub work", Val("SELECT EFDescr FROM EstAnalItems WHERE ItemId='4.2'"));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void LeadIsDistributedOverTheBandsAndPriced()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate();
                TestKit.Click(cp, "bJustBlue_Click");
                TestKit.Pump();
                // 12 km: the first 5 km once, 5 km at 6-10, 2 km at 11-20, nothing beyond 20.
                var q = Rows("SELECT OffsetNo, Qty FROM EstAnalysis WHERE ItemId='3.1' AND OffsetNo BETWEEN 35 AND 38 ORDER BY OffsetNo");
                Assert.Equal(new object[] { 1.0, 5.0, 2.0, DBNull.Value }, q.Rows.Cast<DataRow>().Select(r => r["Qty"]).ToArray());
                // 43 = 1 x 10 + 5 x 5 + 2 x 4: the first band counts once as a flat rate, the
                // others per km. JustAmount is 2 x 43 = 86.
                Assert.Equal(43.0, Num("SELECT JustPrice FROM EstItems WHERE ItemId='3.1'"));
                Assert.Equal(86.0, Num("SELECT JustAmount FROM EstItems WHERE ItemId='3.1'"));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void ExtraLinesKeepTheRateOrAmountRuleAndArePricedOnTheJustifiedTotal()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate();
                TestKit.Click(cp, "bJustBlue_Click");
                var fj = TestKit.OpenForm<frmJust>();
                TestKit.Get<ToolStripTextBox>(fj, "txtDescr").Text = "Contingency";
                TestKit.Get<ToolStripTextBox>(fj, "txtRate").Text = "10";
                // A rate and an amount are both entered. The result below prices the line as a
                // percentage, so the 999 is not used.
                TestKit.Get<ToolStripTextBox>(fj, "txtAmount").Text = "999";
                TestKit.Click(fj, "tAdd_Click");
                var cje = new clsJstExtras();
                // The fixed line is added with rate 0 and amount 500, then updated to 600 with
                // Round 2.
                cje.addAddInRateAmt("Fixed", 0, 500);
                // A percentage line stores no amount of its own; a fixed one keeps Round 2.
                long rno = Convert.ToInt64(Val("SELECT RNo FROM JstExtras WHERE Descr='Fixed'"));
                cje.updAddInRateAmt((int)rno, 2, "Fixed", 0, 600, 0);
                Assert.Equal(2.0, Num("SELECT [Round] FROM JstExtras WHERE Descr='Fixed'"));
                TestKit.Click(fj, "tJustify_Click");
                // 10 % of the justified total 2875 + 86, rounded to the line's Round (0 when added).
                Assert.Equal(296.0, Num("SELECT Amount FROM JstExtras WHERE Descr='Contingency'"));
                Assert.Equal(600.0, Num("SELECT Amount FROM JstExtras WHERE Descr='Fixed'"));
                // The footer rows of the statement: the line's amount and the running totals.
                Assert.Equal(296.0, Num("SELECT JustAmount FROM EstItems WHERE GorI = 52"));
                // The last running total: 2875 + 86 + 296 + 600 = 3857.
                Assert.Equal(3857.0, Num("SELECT JustAmount FROM EstItems WHERE GorI = 55"));
                var extras = TestKit.Get<DataGridView>(fj, "dgvExtras");
                Assert.Equal(2, extras.Rows.Count);
                // The delete acts on the row holding the grid's current cell, so after it one
                // JstExtras row is left.
                extras.CurrentCell = extras.Rows[0].Cells["Descr"];
                TestKit.Click(fj, "tDelete_Click");
                Assert.Equal(1.0, Num("SELECT COUNT(*) FROM JstExtras"));
                Assert.Empty(box.Texts);
            }
        }

        [Fact]
        public void PanelScreensShowTheEstimateAndSaveTheirChanges()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate();
                TestKit.Click(cp, "bJustBlue_Click");
                TestKit.Pump();

                TestKit.Click(cp, "bJustSel_Click");
                var fi = TestKit.OpenForm<frmItems4Just>();
                var items = TestKit.Get<DataGridView>(fi, "dgvItems");
                // Unticking Just for 3.1 in the selection grid and saving writes 0 to that
                // estimate item.
                items.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["ItemId"].Value.ToString() == "3.1").Cells["Just"].Value = false;
                TestKit.Click(fi, "tSave_Click");
                Assert.Equal(0.0, Num("SELECT Just FROM EstItems WHERE ItemId='3.1'"));

                TestKit.Click(cp, "bAnalConst_Click");
                var fc = TestKit.OpenForm<frmAnalConstEstCP>();
                var dgc = TestKit.Get<DataGridView>(fc, "dgvConst");
                var dt = (DataTable)dgc.DataSource;
                // Misc2Text3 is not saved, so it cannot be edited.
                Assert.True(dgc.Columns["Misc2Text3"].ReadOnly && !dgc.Columns["Water"].ReadOnly);
                // Editing the bound DataTable, rather than a grid cell, is enough for tSave to
                // write Water into the Forms table.
                dt.Rows[0]["Water"] = 1.5;
                TestKit.Click(fc, "tSave_Click");
                Assert.Equal(1.5, Num("SELECT Water FROM Forms"));

                TestKit.Click(cp, "bAnal_Click");
                var fv = TestKit.OpenForm<frmViewAnalysis>();
                var hier = TestKit.Get<DataGridView>(fv, "dgvHier");
                var row = hier.Rows.Cast<DataGridViewRow>().First(r => r.Cells["HierID"].Value.ToString() == "2.1");
                hier.CurrentCell = row.Cells["HierID"];
                // Setting CurrentCell alone is not relied on; the handler is invoked directly. The
                // analysis grid then holds the lines of 2.1, with M1's Total 2 x 100 = 200.
                TestKit.Call(fv, "dgvHier_SelectionChanged", hier, EventArgs.Empty);
                var anal = (DataTable)TestKit.Get<DataGridView>(fv, "dgvAnal").DataSource;
                Assert.Contains(anal.Rows.Cast<DataRow>(), r => r["MatId"].ToString() == "M1" && Convert.ToDouble(r["Total"]) == 200);

                TestKit.Click(cp, "bML_Click");
                var fm = TestKit.OpenForm<frmML>();
                // tCalc runs twice. A single M1 row with Qty 10 cum x 2 = 20 shows that the second
                // run replaces rows rather than adding to them.
                TestKit.Click(fm, "tCalc_Click");
                TestKit.Click(fm, "tCalc_Click");
                Assert.Equal(20.0, Num("SELECT Qty FROM EstMatItems WHERE ItemID='2.1' AND MatID='M1'"));
                Assert.Equal(1.0, Num("SELECT COUNT(*) FROM EstMatItems WHERE ItemID='2.1' AND MatID='M1'"));
                Assert.True(box.Texts.Count == 0, box.All);
            }
        }
        [Fact]
        public void MaterialAndLabourEndOnAnAnalysisThatRefersBackToItself()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate();
                TestKit.Click(cp, "bJustBlue_Click");
                TestKit.Pump();
                // Item 2.1 takes 1 of itself.
                Val("INSERT INTO EstAnalysis (SubID, ItemId, SrNo, MatId, Qty, NUnit, NAUnit, Total, OffsetNo) VALUES (1,'2.1',8,'2.1',1,1,1,0,20)");
                TestKit.Click(cp, "bML_Click");
                TestKit.Click(TestKit.OpenForm<frmML>(), "tCalc_Click");
                // The self-referring line at OffsetNo 20 must not stop the calculation, and M1
                // still comes out at 20.
                Assert.Equal(20.0, Num("SELECT Qty FROM EstMatItems WHERE ItemID='2.1' AND MatID='M1'"));
                Assert.True(box.Texts.Count == 0, box.All);
            }
        }

        [Fact]
        public void MahaMarketRatesGoIntoTheAnalysisAndTheEstimate()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate();
                // A MAHA rate book: analysed items carry no price of their own, B and AgreedPrice are set.
                Val("UPDATE EstItems SET B = 0, AgreedPrice = Price");
                Val("UPDATE EstItems SET Analysis = 1, Price = 0 WHERE ItemId='2.1'");
                // authr is global, so finally resets it. With MAHA set, the click opens
                // frmJustMaha, not frmJust.
                GlobalClass.authr = "MAHA";
                try
                {
                    TestKit.Click(cp, "bJustBlue_Click");
                    var fj = TestKit.OpenForm<frmJustMaha>();
                    var mat = (DataTable)TestKit.Get<DataGridView>(fj, "dgvMat").DataSource;
                    // On this form the new rate goes in the VAT column. Saving carries it into
                    // EstMaterials.JustPrice and into the analysis price of M1, while L1 stays at
                    // 50.
                    mat.Rows.Cast<DataRow>().Single(r => r["MatID"].ToString() == "M1")["VAT"] = 120;
                    TestKit.Click(fj, "tSaveRates_Click");
                    // Only the changed material: 2 x 120 + 50 = 290, CP 15 % = 333.50.
                    Assert.Equal(120.0, Num("SELECT JustPrice FROM EstMaterials WHERE MatID='M1'"));
                    Assert.Equal(50.0, Num("SELECT JustPrice FROM EstMaterials WHERE MatID='L1'"));
                    Assert.Equal(120.0, Num("SELECT Price FROM EstAnalysis WHERE MatId='M1'"));
                    var row = TestKit.Get<DataGridView>(fj, "dgvJust").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["ItemId"].Value.ToString() == "2.1");
                    // On this form the recomputed rate shows in OriginalPrice and OriginalAmount:
                    // 10 x 333.50 = 3335.
                    Assert.Equal(333.5, Convert.ToDouble(row.Cells["OriginalPrice"].Value));
                    Assert.Equal(3335.0, Convert.ToDouble(row.Cells["OriginalAmount"].Value));
                    Assert.True(box.Texts.Count == 0, box.All);
                }
                finally { GlobalClass.authr = ""; }
            }
        }

        [Fact]
        public void MarketRatesOnTheStatementGiveTheJustifiedPrice()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate();
                TestKit.Click(cp, "bJustBlue_Click");
                var fj = TestKit.OpenForm<frmJust>();
                var mat = (DataTable)TestKit.Get<DataGridView>(fj, "dgvMat").DataSource;
                // The rate is edited in the JustPrice column of the bound table, and tSaveRates
                // writes it through.
                mat.Rows.Cast<DataRow>().Single(r => r["MatID"].ToString() == "M1")["JustPrice"] = 120;
                TestKit.Click(fj, "tSaveRates_Click");
                // 2 x 120 + 50 = 290, CP 15 % = 333.50.
                Assert.Equal(120.0, Num("SELECT Price FROM EstAnalysis WHERE MatId='M1'"));
                Assert.Equal(333.5, Num("SELECT JustPrice FROM EstItems WHERE ItemId='2.1'"));
                Assert.Equal(3335.0, Num("SELECT JustAmount FROM EstItems WHERE ItemId='2.1'"));
                // 10 % over the estimate rates: 2 x 110 + 55 = 275, CP 15 % = 316.25, say 316.50.
                TestKit.Get<ToolStripTextBox>(fj, "txtPerc").Text = "10";
                TestKit.Click(fj, "tPerc_Click");
                Assert.Equal(316.5, Num("SELECT JustPrice FROM EstItems WHERE ItemId='2.1'"));
                var row = TestKit.Get<DataGridView>(fj, "dgvJust").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["ItemId"].Value.ToString() == "2.1");
                // 3165 = 10 cum x 316.50.
                Assert.Equal(3165.0, Convert.ToDouble(row.Cells["JustAmount"].Value));
                Assert.True(box.Texts.Count == 0, box.All);
            }
        }

        [Fact]
        public void AnalysisInExcelForAnITBPBranchPutsQuantityAndUnitInOneCell()
        {
            using (var box = new TestKit.MsgBoxes())
            {
                var cp = OpenEstimate();
                TestKit.Click(cp, "bJustBlue_Click");
                TestKit.Click(cp, "bAnal_Click");
                var fv = TestKit.OpenForm<frmViewAnalysis>();
                // With PUnit set on M1 and b21btnITBP true, the export writes the quantity and
                // unit together as '2 cum' in column 7, with the total 200 in column 8. The flag
                // is reset in finally even if the click throws.
                Val("UPDATE EstAnalysis SET PUnit = 'cum' WHERE MatId = 'M1'");
                GlobalClass.b21btnITBP = true;
                try { TestKit.Click(fv, "tExcel_Click"); }
                finally { GlobalClass.b21btnITBP = false; }
                // Here the sheet is read directly rather than through Shown, so the window's
                // visibility is not checked.
                var ws = (Microsoft.Office.Interop.Excel.Worksheet)Microsoft.Office.Interop.Excel.Application.Last.ActiveWorkbook.ActiveSheet;
                int r = Enumerable.Range(1, ws.MaxRow).First(i => Convert.ToString(ws.GetCell(i, 2)) == "M1");
                Assert.Equal("2 cum", Convert.ToString(ws.GetCell(r, 7)));
                Assert.Equal("200", Convert.ToString(ws.GetCell(r, 8)));
                Assert.True(box.Texts.Count == 0, box.All);
            }
        }
    }
}
