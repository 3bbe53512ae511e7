/*
 * Shows the extra items of the current sub-estimate (GlobalClass.subID) from the ExtraItems table,
 * and only the Qty column can be edited. Each edited quantity is written back through cdEstItems,
 * but only for rows whose GorI is 5. The total button recalculates amounts through cEstSubTotals
 * and clsAddInsUpdExt, then stores the sum of the GorI 5 amounts through cExtra. After that it
 * reloads this grid and every open frmExtra. Each handler shows its exception in a message box
 * titled with the handler's name.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmExtraItems : Form
    {
        public frmExtraItems()
        {
            InitializeComponent();
        }

        private void frmExtraItems_Load(object sender, EventArgs e)
        {
            try
            {
                // The title and loadItems both read GlobalClass.subID, so the heading always names
                // the statement whose rows are shown.
                this.Text = "Extra Items Statement " + GlobalClass.subID;
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmExtraItems_Load");
            }
        }

        private void loadItems()
        {
            DataTable dt = new DataTable();
            // SortID then Occurs sets the row order; GorI and ID are selected so the edit handler
            // can read them back from the grid cells.
            string sql = "Select SLNo, ItemId, EFDescr, Qty, EUnit, AgreedPrice, NUnit, AgreedAmount, GorI, ID From ExtraItems Where SubID = @SubID Order By SortID, Occurs";
            using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
            {
                cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
            // Setting DataSource creates the grid columns, so the read-only loop below must run
            // after it.
            dgItems.DataSource = dt;
            foreach (DataGridViewColumn c in dgItems.Columns)
            {
                c.ReadOnly = c.Name != "Qty";
            }
        }

        // Quantity of an extra item entered in the grid
        private void dgItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow r = dgItems.Rows[e.RowIndex];
                // Rows other than GorI 5 are left unsaved, so an edited quantity there stays only
                // in the grid until the next reload.
                if (!r.Cells["GorI"].Value.ToString().Equals("5")) return;
                // An emptied Qty cell holds DBNull and is written as 0.
                double qty = r.Cells["Qty"].Value.Equals(DBNull.Value) ? 0 : Convert.ToDouble(r.Cells["Qty"].Value);
                cdEstItems ce = new cdEstItems();
                ce.updateQty(Convert.ToInt64(r.Cells["ID"].Value), qty, (byte)2);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "dgItems_CellEndEdit");
            }
        }

        // More items from the rate book into this statement
        private void tAdd_Click(object sender, EventArgs e)
        {
            try
            {
                frmAddDBItems f = new frmAddDBItems();
                f.blnShowExtItems = true;
                f.MdiParent = this.MdiParent;
                f.Show();
                // The new form is shown in the same MDI parent before this one closes, so it stays
                // open on its own.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tAdd_Click");
            }
        }

        // Amounts of the items, the statement's total row and its total in Extra
        private void tTotal_Click(object sender, EventArgs e)
        {
            try
            {
                cEstSubTotals st = new cEstSubTotals();
                // These updates run before the Sum query below, so the total is read from the
                // amounts they have just written.
                st.updateAmount(GlobalClass.tableEstItems, GlobalClass.subID);
                clsAddInsUpdExt ext = new clsAddInsUpdExt();
                ext.updAddIns2ExtraSubs();

                object total;
                string sql = "Select Sum(AgreedAmount) From ExtraItems Where SubID = @SubID And GorI = 5";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    total = cmd.ExecuteScalar();
                }
                cExtra ce = new cExtra();
                ce.updateExtra(total.Equals(DBNull.Value) ? 0 : Convert.ToDouble(total), GlobalClass.subID);
                // The reload shows the recalculated AgreedAmount values in this grid.
                loadItems();
                // The statements list shows the new total.
                foreach (Form f in Application.OpenForms)
                {
                    if (f is frmExtra) ((frmExtra)f).loadExtra();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tTotal_Click");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
