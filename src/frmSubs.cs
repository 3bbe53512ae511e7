/*
 * Builds substituted-items statements, in which an estimate item is replaced by a rate-book item.
 * Three grids are involved: one lists the estimate items, one lists the statements, and one lists
 * the items of the current statement. GlobalClass.subID is the current statement: loadSubs rebinds
 * the statements and reselects that one, then loadItems rebinds its items. The toolbar handlers
 * write through cSubs and its helpers and then reload the grids. Edits in the items grid are saved
 * one cell at a time as each edit ends.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmSubs : Form
    {
        /// <summary>
        /// Stays true while dgSubs is being rebound, so that SelectionChanged events raised by the
        /// rebinding do not overwrite GlobalClass.subID with whichever row happens to get selected
        /// first.
        /// </summary>
        private bool loading;

        public frmSubs()
        {
            InitializeComponent();
        }

        private void frmSubs_Load(object sender, EventArgs e)
        {
            try
            {
                cdEstItems ce = new cdEstItems();
                dgEst.DataSource = ce.getEstItems4Subs();
                loadSubs();
            }
            catch (Exception ex)
            {
                // Each handler shows any exception in a message box captioned with its own name,
                // and the form stays open.
                MessageBox.Show(ex.Message, "frmSubs_Load");
            }
        }

        private void loadSubs()
        {
            cSubs cs = new cSubs();
            loading = true;
            dgSubs.DataSource = cs.getSubsList();
            loading = false;
            // Moves the current cell to the row whose SubID equals GlobalClass.subID. By now
            // loading is false, so that move can raise SelectionChanged.
            foreach (DataGridViewRow r in dgSubs.Rows)
            {
                if (Convert.ToInt32(r.Cells["SubID"].Value) == GlobalClass.subID)
                {
                    dgSubs.CurrentCell = r.Cells["SubID"];
                }
            }
            // Runs even when no row matched, for example after a new statement number that has no
            // rows yet.
            loadItems();
        }

        private void loadItems()
        {
            cSubs cs = new cSubs();
            dgItems.DataSource = cs.getSubsItems(GlobalClass.subID);
            foreach (DataGridViewColumn c in dgItems.Columns)
            {
                // Only these five columns are editable, and they are exactly the ones
                // dgItems_CellEndEdit saves.
                c.ReadOnly = !(c.Name == "Qty" || c.Name == "SQty" || c.Name == "SLead" || c.Name == "SAgreedPrice" || c.Name == "SHBDescr");
            }
        }

        private void dgSubs_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips the event while loadSubs is rebinding, and skips it when the grid has no
                // current row.
                if (loading || dgSubs.CurrentRow == null) return;
                GlobalClass.subID = Convert.ToInt32(dgSubs.CurrentRow.Cells["SubID"].Value);
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "dgSubs_SelectionChanged");
            }
        }

        private static double num(object v)
        {
            return (v == null || v.Equals(DBNull.Value) || v.ToString().Equals("")) ? 0 : Convert.ToDouble(v);
        }

        // Quantity of the estimate item, or quantity, lead, price or remark of its substitute
        private void dgItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow r = dgItems.Rows[e.RowIndex];
                cSubs cs = new cSubs();
                // A Qty edit is saved to the estimate-item row by EID. An edit in any other
                // editable column saves all four substitute fields together by ID, and nothing is
                // saved when the row has no substitute yet (ID is DBNull).
                if (dgItems.Columns[e.ColumnIndex].Name == "Qty")
                {
                    cs.updateSubsEstItem(Convert.ToInt64(r.Cells["EID"].Value), num(r.Cells["Qty"].Value));
                }
                else if (!r.Cells["ID"].Value.Equals(DBNull.Value))
                {
                    cs.updateSubsSubItem(Convert.ToInt64(r.Cells["ID"].Value), num(r.Cells["SLead"].Value), num(r.Cells["SQty"].Value),
                        num(r.Cells["SAgreedPrice"].Value), r.Cells["SHBDescr"].Value.ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "dgItems_CellEndEdit");
            }
        }

        // A new substituted-items statement
        private void tNew_Click(object sender, EventArgs e)
        {
            try
            {
                cSubs cs = new cSubs();
                // Clears the items grid and the statement selection, so the next substitution is
                // stored under the new number.
                GlobalClass.subID = cs.newSubID();
                dgItems.DataSource = null;
                dgSubs.ClearSelection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tNew_Click");
            }
        }

        // The estimate item selected below, substituted in this statement by the rate-book item
        // whose number is entered
        private void tSubst_Click(object sender, EventArgs e)
        {
            try
            {
                // Needs a current estimate row and a rate-book number that is not blank.
                if (dgEst.CurrentRow == null || txtItemID.Text.Trim().Equals("")) return;
                // Only estimate rows whose GorI is "5" can be substituted; any other row returns
                // silently.
                if (!dgEst.CurrentRow.Cells["GorI"].Value.ToString().Equals("5")) return;
                string estItemID = dgEst.CurrentRow.Cells["ItemId"].Value.ToString();
                // Read before anything is copied, so first is true only when the statement had no
                // items; it decides whether insTot2ExtraSubs runs below.
                bool first = dgItems.Rows.Count == 0;

                cdCopyItem c = new cdCopyItem();
                c.srcTable = "EstItems";
                c.addItem("EstItems2", GlobalClass.subID, estItemID, 0, GlobalClass.cnEstCurrent, "1");
                // addItem prices the copy at the estimate rate; the estimate item keeps its agreed rate.
                using (SqlCeCommand cmd = new SqlCeCommand("Select AgreedPrice From EstItems Where ItemId = @ItemId", GlobalClass.cnEstCurrent))
                {
                    // One command is reused. It first runs as the SELECT, and its scalar result
                    // becomes @AgreedPrice. The text is then switched to the UPDATE, which also
                    // uses the @ItemId and @SubID parameters added here.
                    cmd.Parameters.AddWithValue("ItemId", estItemID);
                    cmd.Parameters.AddWithValue("AgreedPrice", cmd.ExecuteScalar());
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd.CommandText = "Update EstItems2 Set AgreedPrice = @AgreedPrice Where SubID = @SubID And ItemId = @ItemId";
                    cmd.ExecuteNonQuery();
                }
                // The substitute comes from the master database, from the Items table suffixed
                // with GlobalClass.DSR. That connection is opened here and disposed when the block
                // ends.
                using (SqlCeConnection cnMaster = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cnMaster.Open();
                    c = new cdCopyItem();
                    c.srcTable = "Items" + GlobalClass.DSR;
                    c.addItem("SubsItems", GlobalClass.subID, txtItemID.Text.Trim(), 0, cnMaster, "1");
                }
                cSubs cs = new cSubs();
                cs.updateEstItemIDSubs(estItemID, estItemID);
                if (first)
                {
                    clsAddInsUpdExt ext = new clsAddInsUpdExt();
                    ext.insTot2ExtraSubs();
                }
                cdSLNo sl = new cdSLNo();
                // Renumbers the statement's SubsItems rows after the insert, then loadSubs
                // refreshes both grids.
                sl.doSLNoSub("SubsItems", GlobalClass.subID);
                loadSubs();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tSubst_Click");
            }
        }

        // Prices and amounts of the substitutes, the statement's total row and its total in Subs
        private void tTotal_Click(object sender, EventArgs e)
        {
            try
            {
                cSubs cs = new cSubs();
                // Amounts are recalculated first and the totals after them. Only the items grid is
                // reloaded afterwards.
                cs.updateLeadPriceAmount(GlobalClass.subID);
                clsAddInsUpdExt ext = new clsAddInsUpdExt();
                ext.updAddIns2ExtraSubs();
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tTotal_Click");
            }
        }

        private void tDelItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgItems.CurrentRow == null) return;
                cSubs cs = new cSubs();
                // Deletes by the EstItemId of the current items row, then reloads both grids.
                cs.delSubsItem(dgItems.CurrentRow.Cells["EstItemId"].Value.ToString());
                loadSubs();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tDelItem_Click");
            }
        }

        private void tDelStmt_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No leaves the statement untouched. After a delete, GlobalClass.subID
                // still holds the deleted number, so loadSubs selects no statement row.
                if (MessageBox.Show("Delete statement " + GlobalClass.subID + "?", "Substituted Items", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                cSubs cs = new cSubs();
                cs.delSubsItemStmt(GlobalClass.subID);
                loadSubs();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tDelStmt_Click");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
