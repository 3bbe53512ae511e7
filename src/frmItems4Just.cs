/*
 * Lists the estimate items from cItems4Just, with only the Just column editable, and shows the
 * estimate total, the selected total and its percentage in the title. Save writes back the Just
 * flag of every row. The percentage button passes the Max % value to cItems4Just.ReCalcJust to
 * choose the items. Both buttons then reload the grid and the title through showItems.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Choice of the estimate items to justify (cItems4Just): the Just column of each item, or
    /// the largest items up to a percentage of the estimate.
    /// </summary>
    public partial class frmItems4Just : Form
    {
        cItems4Just ci = new cItems4Just();

        public frmItems4Just()
        {
            InitializeComponent();
        }

        private void frmItems4Just_Load(object sender, EventArgs e)
        {
            showItems();
        }

        private void showItems()
        {
            dgvItems.DataSource = ci.getEstItems4Just();
            foreach (DataGridViewColumn col in dgvItems.Columns)
            {
                // Every column is read-only except Just; this runs after each rebind because
                // rebinding creates new columns.
                col.ReadOnly = !col.Name.Equals("Just");
            }
            // Element 0 is the estimate total, element 1 the selected total and element 2 the
            // percentage, in the order the title uses them.
            double[] amts = ci.getEstTotal4Just();
            this.Text = "Justify Selected Items - Estimate " + amts[0].ToString("N2") + ", selected " + amts[1].ToString("N2") + " (" + amts[2].ToString() + " %)";
        }

        private void tSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a check box that is still being edited, so the last click is read by the
                // loop below.
                dgvItems.EndEdit();
                foreach (DataGridViewRow row in dgvItems.Rows)
                {
                    // A DBNull Just cell is saved as not selected.
                    bool bJust = !row.Cells["Just"].Value.Equals(DBNull.Value) && Convert.ToBoolean(row.Cells["Just"].Value);
                    ci.updateEstItem4Just(Convert.ToInt64(row.Cells["ID"].Value), bJust);
                }
                showItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tSave_Click");
            }
        }

        private void tReCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty or non-numeric text makes double.Parse throw; the message box shows the
                // error and nothing is recalculated.
                ci.ReCalcJust(double.Parse(txtPerc.Text));
                showItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tReCalc_Click");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
