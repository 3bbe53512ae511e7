/*
 * Maintains the tenderers of the current estimate, each with a rate per item, and shows the
 * comparative statement and the lowest quote. Selecting a tenderer in the grid stores its ID in
 * GlobalClass.ContractorID and loads its details and rates. The Update, Delete and Save Rates
 * handlers then act on that stored ID rather than on the grid row. Each handler that changes data
 * reloads the tenderer list and, after an add or a rate save, moves the selection back to the
 * tenderer it worked on.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Tenderers of an item-rate tender: each tenderer with its quoted rate per item, the
    /// comparative statement, the ranking and the lowest quote.
    /// </summary>
    public partial class frmTenderers : Form
    {
        public frmTenderers()
        {
            InitializeComponent();
        }

        private void frmTenderers_Load(object sender, EventArgs e)
        {
            try
            {
                cTenderers ct = new cTenderers();
                // getEstParams runs before GlobalClass.NameOfWork is read for the heading label.
                ct.getEstParams();
                lblNameOfWork.Text = GlobalClass.NameOfWork;
                loadTenderers();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmTenderers_Load");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void loadTenderers()
        {
            cTenderers ct = new cTenderers();
            dgvTenderers.DataSource = ct.getTenderers();
        }

        /// <summary>
        /// Builds the tenderer from the name, address and phone boxes only; the Enhance box is read
        /// separately when rates are saved.
        /// </summary>
        private cCompany getCompany()
        {
            cCompany compny = new cCompany();
            compny.CompanyName = txtName.Text;
            compny.CompanyAddress = txtAddress.Text;
            compny.CompanyPhone = txtPhone.Text;
            return compny;
        }

        private void dgvTenderers_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // CurrentRow is null while the grid is empty or being rebound, and a return here
                // leaves the fields and the rate grid as they were.
                if (dgvTenderers.CurrentRow == null) return;
                // The global is set before the cTenderers calls below, which take no ID. The other
                // handlers use it as the current tenderer, so it changes only when the selection
                // changes.
                GlobalClass.ContractorID = Convert.ToInt64(dgvTenderers.CurrentRow.Cells["ID"].Value);
                cTenderers ct = new cTenderers();
                DataTable dt = ct.getTendererData();
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    txtName.Text = row["Name"].ToString();
                    txtAddress.Text = row["Address"].ToString();
                    txtPhone.Text = row["Phone"].ToString();
                    txtEnhance.Text = row["Enhance"].ToString();
                }
                dgvRates.DataSource = ct.getTendererRates();
                foreach (DataGridViewColumn col in dgvRates.Columns)
                {
                    // Only the Rate column stays editable, so the ID column that Save Rates uses
                    // to write each rate back cannot be changed.
                    col.ReadOnly = !col.Name.Equals("Rate");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "dgvTenderers_SelectionChanged");
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                cTenderers ct = new cTenderers();
                cCompany compny = getCompany();
                // The duplicate check runs before anything is written, so a repeated tenderer adds
                // neither a tenderer row nor rate rows.
                if (ct.TendererExists(compny))
                {
                    MessageBox.Show(this, "Tenderer " + compny.CompanyName + " already exists", "Add");
                    return;
                }
                ct.addTenderer(compny);
                // Right after addTenderer: the new tenderer gets its blank rate rows and becomes
                // current.
                ct.addTendererRates();
                // The ID is read from the global after the two calls above, so the row reselected
                // below is whichever ID they leave there.
                long newID = GlobalClass.ContractorID;
                loadTenderers();
                foreach (DataGridViewRow r in dgvTenderers.Rows)
                {
                    if (Convert.ToInt64(r.Cells["ID"].Value) == newID)
                    {
                        // Moving the current cell selects that row, and the selection handler then
                        // refills the fields and the rate grid for the new tenderer.
                        dgvTenderers.CurrentCell = r.Cells["Name"];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btnAdd_Click");
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvTenderers.CurrentRow == null) return;
                cTenderers ct = new cTenderers();
                // Updates the tenderer whose ID was stored at the last selection, using whatever
                // is now in the text boxes.
                ct.updateTenderer(getCompany(), GlobalClass.ContractorID);
                loadTenderers();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btnUpdate_Click");
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvTenderers.CurrentRow == null) return;
                DialogResult dr = MessageBox.Show(this, "Delete tenderer " + txtName.Text + " and its rates", "Delete",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    cTenderers ct = new cTenderers();
                    // Rates are removed before the tenderer itself, and ranks are recomputed for
                    // the tenderers that remain.
                    ct.deleteTendererRates(GlobalClass.ContractorID);
                    ct.deleteTenderer(GlobalClass.ContractorID);
                    ct.updateTendererRank();
                    // Unbinds the deleted tenderer's rates, which the reload below may not replace
                    // if no row ends up selected.
                    dgvRates.DataSource = null;
                    loadTenderers();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btnDelete_Click");
            }
        }

        private void btnSaveRates_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvTenderers.CurrentRow == null) return;
                // EndEdit commits a cell still being edited, so its value is included in the loop
                // below.
                dgvRates.EndEdit();
                cTenderers ct = new cTenderers();
                foreach (DataGridViewRow r in dgvRates.Rows)
                {
                    // Blank cells are skipped, so an empty rate leaves the stored value unchanged
                    // instead of writing zero.
                    if (r.Cells["Rate"].Value != null && r.Cells["Rate"].Value != DBNull.Value)
                    {
                        ct.updateTendererRate(Convert.ToInt64(r.Cells["ID"].Value), Convert.ToDouble(r.Cells["Rate"].Value));
                    }
                }
                double enhance = 0;
                // If parsing fails, TryParse sets enhance to 0, so a blank or bad entry means no
                // enhancement.
                double.TryParse(txtEnhance.Text, out enhance);
                // Totals are recomputed before ranking, because the ranks depend on the new
                // totals.
                ct.updateTendererTotal(enhance);
                ct.updateTendererRank();
                long id = GlobalClass.ContractorID;
                loadTenderers();
                foreach (DataGridViewRow r in dgvTenderers.Rows)
                {
                    if (Convert.ToInt64(r.Cells["ID"].Value) == id)
                    {
                        dgvTenderers.CurrentCell = r.Cells["Name"];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btnSaveRates_Click");
            }
        }

        private void btnCompare_Click(object sender, EventArgs e)
        {
            try
            {
                cUpdateCompre cu = new cUpdateCompre();
                // Tender rates are refreshed before the comparative is read.
                cu.updateTendRates();
                cTenderers ct = new cTenderers();
                // The slots follow the tenderers in name order, three to a page (cUpdateCompre).
                DataTable dtN = ct.getTendererNames();
                string slots = "";
                for (int i = 0; i < dtN.Rows.Count; i++)
                {
                    // With five tenderers, index 0 gives Page 1 R1, index 3 gives Page 2 R1 and
                    // index 4 gives Page 2 R2.
                    slots += "Page " + (i / 3 + 1).ToString() + " R" + (i % 3 + 1).ToString() + ": " + dtN.Rows[i]["Name"].ToString() + "   ";
                }
                lblSlots.Text = slots;
                dgvComp.DataSource = ct.getComparative().Tables[0];
                tabControl1.SelectedTab = tabComp;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btnCompare_Click");
            }
        }

        private void btnLowest_Click(object sender, EventArgs e)
        {
            try
            {
                // Justified rates from the justification ("A"), or the estimate rates scaled by a
                // cost index percentage.
                GlobalClass.basedOn = (rbJust.Checked ? "A" : "P");
                double ci = 0;
                double.TryParse(txtCI.Text, out ci);
                // Turns a percentage into a factor: 5 gives 1.05, -10 gives 0.9, and blank or
                // unparsable text gives 1.0. It is set even when justified rates are chosen.
                GlobalClass.perc = (100 + ci) / 100;
                cLowestQuoted lq = new cLowestQuoted();
                lq.doUpdateLowest();
                lblLowest.Text = "Lowest: M/s " + lq.getTName();
                // The head flag is passed as 1 or 0.
                dgvLowest.DataSource = lq.getEstLowestQuoted(GlobalClass.EstID, (byte)(GlobalClass.shead ? 1 : 0)).Tables[0];
                tabControl1.SelectedTab = tabLowest;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btnLowest_Click");
            }
        }
    }
}
