/*
 * Manages the bills of the current estimate: the bill list, the items of the selected bill, the
 * deduction constants and the deductions already computed. GlobalClass.subID holds the selected
 * bill number. The load, selection, new and delete handlers set it, and loadItems reads it for the
 * heading and deductions. Most cBill calls take no bill argument. Each toolbar action writes
 * through cBill, helper classes or direct SQL, then rebuilds the grids through loadBills or
 * loadItems so they show the stored state.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmBill : Form
    {
        /// <summary>
        /// True only while dgBills is being rebound. During that time the SelectionChanged events
        /// raised by the binding neither change subID nor reload the items.
        /// </summary>
        private bool loading;

        public frmBill()
        {
            InitializeComponent();
        }

        private void frmBill_Load(object sender, EventArgs e)
        {
            try
            {
                cBill cb = new cBill();
                int lastBillNo = cb.GetLatestBillNo();
                // When no latest bill number is stored (0 or less), subID keeps whatever value it
                // already had.
                if (lastBillNo > 0)
                {
                    GlobalClass.subID = lastBillNo;
                }
                loadConst();
                loadBills();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmBill_Load");
            }
        }

        private void loadConst()
        {
            myDataAccessEst da = new myDataAccessEst();
            dgConst.DataSource = da.getBillConst(GlobalClass.cnEstCurrent);
        }

        private void loadBills()
        {
            cBill cb = new cBill();
            loading = true;
            dgBills.DataSource = cb.getBillList();
            loading = false;
            // Each row is checked. Setting CurrentCell happens after loading is reset, so it
            // raises SelectionChanged, but that handler finds the number already equal to subID
            // and does nothing. The loadItems call below is therefore the single reload.
            foreach (DataGridViewRow r in dgBills.Rows)
            {
                if (Convert.ToInt32(r.Cells["BillNo"].Value) == GlobalClass.subID)
                {
                    dgBills.CurrentCell = r.Cells["BillNo"];
                }
            }
            loadItems();
        }

        private void loadItems()
        {
            cBill cb = new cBill();
            // With no bills, the heading and both lower grids are cleared, and the early return
            // leaves GlobalClass.FinalBill as it was.
            if (dgBills.Rows.Count == 0)
            {
                lblBillHead.Text = "";
                dgItems.DataSource = null;
                dgDedns.DataSource = null;
                return;
            }
            // Heading of the selected bill ("2nd R/A Bill", or "2nd and Final Bill" for the final
            // bill) and its up-to-date amount
            GlobalClass.FinalBill = cb.finalBillNo() == GlobalClass.subID;
            // The amount is formatted with "0.00": two decimals and no group separator, so 1234.5
            // shows as 1234.50.
            lblBillHead.Text = cb.doBillNoHead(GlobalClass.subID) + "    Up-to-date amount: " + cb.getUptoDateAmt().ToString("0.00");
            dgItems.DataSource = cb.getBillItems();
            foreach (DataGridViewColumn c in dgItems.Columns)
            {
                // Runs after each rebinding because the columns are generated again. Only Qty and
                // AgreedPrice stay editable, so those are the only cells that can reach
                // dgItems_CellEndEdit with a change.
                c.ReadOnly = !(c.Name == "Qty" || c.Name == "AgreedPrice");
            }
            dgDedns.DataSource = cb.getLastBillDedns(GlobalClass.subID).Table;
        }

        private void dgBills_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // CurrentRow is null when the grid is empty. Reselecting the bill already in subID
                // does not reload, so the item grid is left as it is.
                if (loading || dgBills.CurrentRow == null) return;
                int billNo = Convert.ToInt32(dgBills.CurrentRow.Cells["BillNo"].Value);
                if (billNo != GlobalClass.subID)
                {
                    GlobalClass.subID = billNo;
                    loadItems();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "dgBills_SelectionChanged");
            }
        }

        // Quantity or agreed price of a bill item entered in the grid
        private void dgItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow r = dgItems.Rows[e.RowIndex];
                // Rows whose GorI is not 5 return here without saving or reloading, so the typed
                // value stays only in the grid. A null GorI throws and ends in the message box.
                if (!r.Cells["GorI"].Value.ToString().Equals("5")) return;
                long rID = Convert.ToInt64(r.Cells["ID"].Value);
                // An empty quantity counts as 0. It is read before the branch because the price
                // update also writes the quantity.
                double qty = r.Cells["Qty"].Value.Equals(DBNull.Value) ? 0 : Convert.ToDouble(r.Cells["Qty"].Value);
                cBill cb = new cBill();
                if (dgItems.Columns[e.ColumnIndex].Name == "Qty")
                {
                    // A quantity edit is written twice: to the bill sub-item, and then through a
                    // fresh cBill to the measurement, with the same text passed for both
                    // measurement arguments.
                    cb.updateBillSubItemQty(rID, qty);
                    cb = new cBill();
                    cb.updateBillMeasQty(rID, qty.ToString(), qty.ToString());
                }
                else if (dgItems.Columns[e.ColumnIndex].Name == "AgreedPrice")
                {
                    double price = r.Cells["AgreedPrice"].Value.Equals(DBNull.Value) ? 0 : Convert.ToDouble(r.Cells["AgreedPrice"].Value);
                    cb.updateBillSubItem(rID, qty, price);
                }
                // The reload is queued rather than run here. Rebinding DataSource inside
                // CellEndEdit, while the grid is still ending the edit, raises a reentrant-call
                // exception in DataGridView.
                BeginInvoke(new MethodInvoker(loadItems));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "dgItems_CellEndEdit");
            }
        }

        // First bill, or the next bill from the latest one
        private void tNew_Click(object sender, EventArgs e)
        {
            try
            {
                cBill cb = new cBill();
                // Once a final bill exists, no later bill can be created.
                if (cb.finalBill())
                {
                    MessageBox.Show("The final bill is already made", "Bills");
                    return;
                }
                // Bill numbers follow one another. Bill 1 is built by makeFirstBill, and bill n is
                // built from bill n-1, so a newBillNo of 3 builds from bill 2. subID is set first
                // so that loadBills selects the new bill.
                int billNo = cb.newBillNo();
                GlobalClass.subID = billNo;
                if (billNo == 1)
                {
                    cb.makeFirstBill();
                }
                else
                {
                    cb.makeNextBill(billNo - 1);
                }
                // Stores the latest bill number that frmBill_Load reads back through
                // GetLatestBillNo the next time the form opens.
                cb.UpdateLatestBillNo();
                loadBills();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tNew_Click");
            }
        }

        // Items of the estimate (1), extra items (2) and substituted items (3) not yet in the bill
        private void tItems_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgBills.Rows.Count == 0) return;
                // The array index gives ItemIn: EstItems is 1, ExtraItems is 2, SubsItems is 3.
                // The query and the copies depend on this order.
                string[] tables = { "EstItems", "ExtraItems", "SubsItems" };
                for (int i = 0; i < tables.Length; i++)
                {
                    byte itemIn = (byte)(i + 1);
                    DataTable dt = new DataTable();
                    // Selects rows with GorI 5 whose ID is not yet a SourceRow of this bill for
                    // the same ItemIn. Pressing the button again therefore copies only rows added
                    // since the last press, and never copies a row twice.
                    string sql = "Select ID, SubID, SLNo, ItemId From " + tables[i] + " Where GorI = 5 And ID Not In ";
                    sql += "(Select SourceRow From BillsItems Where BillID = @BillNo And ItemIn = @ItemIn And SourceRow Is Not Null) Order By ID";
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                    {
                        cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                        cmd.Parameters.AddWithValue("ItemIn", itemIn);
                        using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                        {
                            da.Fill(dt);
                        }
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        // A fresh cBill is used for each copied row, with srcTable set before
                        // copyItem2Bill.
                        cBill cb = new cBill();
                        cb.srcTable = tables[i];
                        cb.copyItem2Bill(itemIn, Convert.ToInt32(dr["SubID"]), dr["SLNo"].ToString(), Convert.ToInt64(dr["ID"]), dr["ItemId"].ToString());
                    }
                }
                // Runs once over BillsItems for the current bill after all three tables are
                // copied, not once per item.
                cdSLNo sl = new cdSLNo();
                sl.doSLNoSub("BillsItems", GlobalClass.subID);
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tItems_Click");
            }
        }

        // Amounts of the items, the up-to-date amount of the bill and its deductions
        private void tCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // Order matters. Item amounts are updated first, then their AmountSP grand total
                // is stored, and the deductions are calculated last so they use the new total.
                if (dgBills.Rows.Count == 0) return;
                cBill cb = new cBill();
                cb.updateBillAmountAll();
                clsAddInsUpdBill9 tot = new clsAddInsUpdBill9();
                double uptoDateAmt = tot.getBillGTotal("AmountSP");
                // The same @UptoDateAmt parameter fills both UptoDateAmt and BillTotal, so both
                // columns always hold one value.
                string sql = "Update Bills Set UptoDateAmt = @UptoDateAmt, BillTotal = @UptoDateAmt Where BillNo = @BillNo";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("UptoDateAmt", uptoDateAmt);
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    cmd.ExecuteNonQuery();
                }
                cb = new cBill();
                cb.calcBillDedns();
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tCalc_Click");
            }
        }

        // Deduction rates of the estimate, saved and copied into the current bill
        private void tConst_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits the cell still being edited so its value is read below. Without it, the
                // last typed value would be lost.
                dgConst.EndEdit();
                if (dgConst.Rows.Count == 0) return;
                // Only the first row of constants is read. A null cell throws on ToString and ends
                // in the message box before anything is saved.
                DataGridViewRow r = dgConst.Rows[0];
                clsBillConst bc = new clsBillConst();
                bc.SDOnBillAmt = r.Cells["SDOnBillAmt"].Value.ToString();
                bc.SDDeduc = r.Cells["SDDeduc"].Value.ToString();
                bc.TaxVAT = r.Cells["TaxVAT"].Value.ToString();
                bc.TaxIT = r.Cells["TaxIT"].Value.ToString();
                bc.TaxSCIT = r.Cells["TaxSCIT"].Value.ToString();
                bc.TaxCess = r.Cells["TaxCess"].Value.ToString();
                bc.BillDedn1Des = r.Cells["BillDedn1Des"].Value.ToString();
                bc.BillDedn2Des = r.Cells["BillDedn2Des"].Value.ToString();
                bc.BillDedn3Des = r.Cells["BillDedn3Des"].Value.ToString();
                bc.BillDedn4Des = r.Cells["BillDedn4Des"].Value.ToString();
                bc.BillDedn5Des = r.Cells["BillDedn5Des"].Value.ToString();
                bc.BillDedn1Perc = r.Cells["BillDedn1Perc"].Value.ToString();
                bc.BillDedn2Perc = r.Cells["BillDedn2Perc"].Value.ToString();
                bc.BillDedn3Perc = r.Cells["BillDedn3Perc"].Value.ToString();
                bc.BillDedn4Perc = r.Cells["BillDedn4Perc"].Value.ToString();
                bc.BillDedn5Perc = r.Cells["BillDedn5Perc"].Value.ToString();
                bc.EMD = r.Cells["EMD"].Value.ToString();
                bc.CI = r.Cells["CI"].Value.ToString();
                bc.CIRound = r.Cells["CIRound"].Value.ToString();
                bc.EnhRound = r.Cells["EnhRound"].Value.ToString();
                bc.Misc1Text1 = r.Cells["Misc1Text1"].Value.ToString();
                myDataAccessEst da = new myDataAccessEst();
                da.saveBillConst(bc, GlobalClass.cnEstCurrent);
                // The constants are saved even when no bill exists. Only when bills exist are
                // their rates copied into the current bill and the deductions recalculated from
                // them.
                if (dgBills.Rows.Count > 0)
                {
                    cBill cb = new cBill();
                    cb.copyBillDednsRates();
                    cb.calcBillDedns();
                }
                loadConst();
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tConst_Click");
            }
        }

        private void tAddIns_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgBills.Rows.Count == 0) return;
                // The add-ins are inserted into the bill first, so the AmtAgr sum covers them, and
                // the estimate is updated after that.
                clsAddInsBillAdd add = new clsAddInsBillAdd();
                add.insAddIns2Bill();
                clsAddInsUpdBill8 calc = new clsAddInsUpdBill8();
                calc.doCalcSumInAddIns("AmtAgr");
                clsAddInsAgr agr = new clsAddInsAgr();
                agr.updAddIns2Estimate();
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tAddIns_Click");
            }
        }

        private void tMatLab_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgBills.Rows.Count == 0) return;
                cBillMatLab ml = new cBillMatLab();
                // Neither this action nor the cement action reloads the grids.
                ml.doBillMat_Lab();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tMatLab_Click");
            }
        }

        private void tCement_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgBills.Rows.Count == 0) return;
                cCement cc = new cCement();
                cc.sDest = "B";
                cc.doCementItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tCement_Click");
            }
        }

        // Marks the current bill final; its items are priced at the agreed rates
        private void tFinal_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgBills.Rows.Count == 0) return;
                if (MessageBox.Show("Make bill " + GlobalClass.subID + " the final bill?", "Final Bill", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                cBill cb = new cBill();
                // The agreed rates are put in before the amounts are recomputed, so the final
                // bill's amounts use them.
                cb.PutAgreedRate4FinalBill();
                cb.updateBillAmountAll();
                DataRow h = new cBill().getBillHead4Edit().Rows[0];
                cb = new cBill();
                cb.UpdateBillHeader(h["BillDate"].ToString(), true, h["CommDate"].ToString(), h["ComplDate"].ToString(), h["bookNo"].ToString(),
                    h["pageNo"].ToString(), h["measDate"].ToString(), h["PrepBy"].ToString(), h["AfterSay"].ToString(), Convert.ToDouble(h["AfterSayAmt"]),
                    h["KeepBack"].ToString(), Convert.ToDouble(h["KeepBackAmt"]));
                loadBills();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tFinal_Click");
            }
        }

        // Deletes the latest bill
        private void tDelete_Click(object sender, EventArgs e)
        {
            try
            {
                cBill cb = new cBill();
                // Only the latest bill can be deleted. A newBillNo of 4 deletes bill 3 and selects
                // bill 2. With no bills the number is below 1 and nothing happens.
                int lastBillNo = cb.newBillNo() - 1;
                if (lastBillNo < 1) return;
                if (MessageBox.Show("Delete bill " + lastBillNo + "?", "Delete Bill", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                cb.deleteBill(lastBillNo);
                // Deleting bill 1 leaves subID at 0. If no bills remain, loadItems clears the
                // grids.
                GlobalClass.subID = lastBillNo - 1;
                cb.UpdateLatestBillNo();
                loadBills();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tDelete_Click");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
