using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The current estimate's items (GlobalClass.tableEstItems, subID) as cdEstItems.getEstItems1
    /// returns them, with cdEstItems' item operations on the selected row. Add opens the DSR item
    /// picker, which opens this screen again when it closes.
    /// </summary>
    public partial class frmEstItems : Form
    {
        public frmEstItems()
        {
            InitializeComponent();
        }

        private void frmEstItems_Load(object sender, EventArgs e)
        {
            cDataGridV dgv = new cDataGridV();
            dgv.doDGWFormat(dgItems);
            // Only a sub-estimate (EstItems1) is a statement that can be deleted as a whole.
            tDelStmt.Enabled = GlobalClass.tableEstItems.Equals("EstItems1");
            // The picker opens this screen again when it closes, so the items it added are totalled here.
            doTotals();
            loadItems();
        }

        /// <summary>
        /// The estimate's totals follow its items: sub-head totals and their numbers, the group
        /// totals (L1Amount), the add-in sums, the agreed totals and EstNames.
        /// </summary>
        internal static void doTotals()
        {
            cEstSubTotals t = new cEstSubTotals();
            t.EstSubTotals();
            t.EstTotals();
        }

        private void loadItems()
        {
            try
            {
                int iRow = dgItems.CurrentRow == null ? 0 : dgItems.CurrentRow.Index;
                cdEstItems c = new cdEstItems();
                dgItems.DataSource = c.getEstItems1();
                string hide = ",Special,GorI,LeadType,ID,SubId,ItemIn,SortID,GroupID,MeasurYN,Analysis,SRItem,Occurs,PlusMinus,ItemNo,";
                foreach (DataGridViewColumn col in dgItems.Columns)
                {
                    col.Visible = hide.IndexOf("," + col.DataPropertyName + ",", StringComparison.OrdinalIgnoreCase) < 0;
                    col.Width = 70;
                }
                dgItems.Columns["EFDescr"].Width = 350;
                dgItems.Columns["OriginalPrice"].HeaderText = "Rate";
                dgItems.Columns["OriginalAmount"].HeaderText = "Amount";
                if (iRow < dgItems.Rows.Count)
                {
                    dgItems.CurrentCell = dgItems.Rows[iRow].Cells["ItemId"];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "loadItems");
            }
        }

        private DataRowView curRow()
        {
            if (dgItems.CurrentRow == null)
            {
                MessageBox.Show(this, "Please select an item", "Items", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            return (DataRowView)dgItems.CurrentRow.DataBoundItem;
        }

        private void tAdd_Click(object sender, EventArgs e)
        {
            showPicker();
            this.Close();
        }

        /// <summary>
        /// Opens the DSR item picker, which opens this screen again when it closes.
        /// </summary>
        protected virtual void showPicker()
        {
            frmAddDBItems f = new frmAddDBItems();
            f.blnShowEstItems = true;
            f.MdiParent = this.MdiParent;
            f.Show();
        }

        /// <summary>
        /// Numbers the items again after a delete.
        /// </summary>
        protected virtual void makeSlNo()
        {
            cdSLNo ds = new cdSLNo();
            ds.EstSLNo();
        }

        private void tQty_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView r = curRow();
                if (r == null) return;
                cdEstItems c = new cdEstItems();
                c.updateQty(Convert.ToInt64(r["ID"]), Convert.ToDouble(tValue.Text), Convert.ToByte(r["ItemIn"]));
                doTotals();
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tQty_Click");
            }
        }

        /// <summary>
        /// The row's original, just and agreed rates all take the new rate; the amounts follow it.
        /// </summary>
        private void tRate_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView r = curRow();
                if (r == null) return;
                cdEstItems c = new cdEstItems();
                c.updateOrigPrice(Convert.ToInt64(r["ID"]), Convert.ToDouble(tValue.Text));
                doTotals();
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tRate_Click");
            }
        }

        /// <summary>
        /// Special rows (totals and the like) are named by their GorI, items by their ItemID.
        /// </summary>
        private void tDescr_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView r = curRow();
                if (r == null) return;
                cdEstItems c = new cdEstItems();
                if (Convert.ToInt32(r["Special"]) != 0)
                {
                    c.updateDescrSpecial(r["GorI"].ToString(), tValue.Text);
                }
                else
                {
                    c.updateDescr(r["ItemId"].ToString(), tValue.Text);
                }
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tDescr_Click");
            }
        }

        private void tRem_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView r = curRow();
                if (r == null) return;
                cdEstItems c = new cdEstItems();
                c.updateRem(r["ItemId"].ToString(), tValue.Text);
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tRem_Click");
            }
        }

        /// <summary>
        /// The lead prices the row from its own rate columns; the amount follows the new rate.
        /// </summary>
        private void tLead_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView r = curRow();
                if (r == null) return;
                long rID = Convert.ToInt64(r["ID"]);
                cdEstItems c = new cdEstItems();
                c.updateLeadPrice(rID, r["LeadType"].ToString(), Convert.ToDouble(tValue.Text));
                c.updateAmount(rID);
                doTotals();
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tLead_Click");
            }
        }

        /// <summary>
        /// An item (GorI 5) is deleted by its row, with its analysis when no other row holds the
        /// item; a heading with everything under it by its SortID. A sub-estimate's deletions are
        /// carried to the main EstItems.
        /// </summary>
        private void tDel_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView r = curRow();
                if (r == null) return;
                string itemID = r["ItemId"].ToString();
                if (MessageBox.Show(this, "Delete " + itemID + " ?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                cdEstItems c = new cdEstItems();
                if (r["GorI"].ToString().Equals("5"))
                {
                    DataTable dt = ((DataView)r.DataView).Table;
                    bool delAnal = dt.Select("ItemId = '" + itemID.Replace("'", "''") + "'").Length == 1;
                    c.delEstItemGorI5(Convert.ToInt64(r["ID"]), itemID, delAnal);
                    if (GlobalClass.tableEstItems.Equals("EstItems1"))
                    {
                        if (Convert.ToInt32(r["LeadType"]) > 0)
                        { c.delMainLeadEstItem(itemID, r["Occurs"].ToString()); }
                        else
                        { c.delMainEstItem(); }
                    }
                }
                else
                {
                    c.delEstItem(r["SortID"].ToString(), true);
                    if (GlobalClass.tableEstItems.Equals("EstItems1"))
                    {
                        c.delMainEstItem();
                    }
                }
                makeSlNo();
                doTotals();
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tDel_Click");
            }
        }

        private void tDelStmt_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(this, "Delete this statement ?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                cdEstItems c = new cdEstItems();
                c.delEstStmt(GlobalClass.subID);
                c.delMainEstItem();
                doTotals();
                loadItems();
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
