/*
 * Lists the tenderers of the current estimate in a grid and edits the selected one through the
 * name, address, phone and percentage boxes, with a comparison tab and a lowest-quote tab.
 * Selecting a row stores its ID in GlobalClass.ContractorID and fills the boxes; update and delete
 * then act on that stored ID. Each add, update or delete is followed by updateTendererRank and a
 * full rebind of the grid, so the grid is always reloaded after ranks are updated. Each handler
 * catches its own exceptions and shows the message with the handler's name as the caption.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Tenderers of a percentage tender: each tenderer quotes a percentage above or below the
    /// estimate total; ranking, comparison and the lowest quote.
    /// </summary>
    public partial class frmTenderersP : Form
    {
        public frmTenderersP()
        {
            InitializeComponent();
        }

        private void frmTenderersP_Load(object sender, EventArgs e)
        {
            try
            {
                cTenderers ct = new cTenderers();
                ct.getEstParams();
                lblNameOfWork.Text = GlobalClass.NameOfWork;
                // Passing 0 asks for no particular row, because loadTenderers moves the current
                // cell only when a row's ID equals the argument.
                loadTenderers(0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmTenderersP_Load");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Rebinds the grid to a fresh tenderer table, then makes the row whose ID equals selectID
        /// current; changing CurrentCell raises SelectionChanged, which refreshes ContractorID and
        /// the edit boxes for that row.
        /// </summary>
        private void loadTenderers(long selectID)
        {
            cTenderers ct = new cTenderers();
            dgvTenderers.DataSource = ct.getTenderers();
            foreach (DataGridViewRow r in dgvTenderers.Rows)
            {
                if (Convert.ToInt64(r.Cells["ID"].Value) == selectID)
                {
                    dgvTenderers.CurrentCell = r.Cells["Name"];
                }
            }
        }

        private cCompany getCompany()
        {
            cCompany compny = new cCompany();
            compny.CompanyName = txtName.Text;
            compny.CompanyAddress = txtAddress.Text;
            compny.CompanyPhone = txtPhone.Text;
            return compny;
        }

        private double getPerc()
        {
            double perc = 0;
            // TryParse leaves perc at 0 on failure, so "-2.5" gives -2.5 while "", "abc" or "5%"
            // all give 0, and that 0 is what gets saved.
            double.TryParse(txtPerc.Text, out perc);
            return perc;
        }

        private void dgvTenderers_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // CurrentRow is null when the grid is empty or while its data source is being
                // replaced.
                if (dgvTenderers.CurrentRow == null) return;
                // ContractorID is set before getTendererData, which takes no ID of its own.
                GlobalClass.ContractorID = Convert.ToInt64(dgvTenderers.CurrentRow.Cells["ID"].Value);
                cTenderers ct = new cTenderers();
                DataTable dt = ct.getTendererData();
                // Only the first returned row is used; an empty table leaves the boxes holding the
                // previous tenderer's values.
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    txtName.Text = row["Name"].ToString();
                    txtAddress.Text = row["Address"].ToString();
                    txtPhone.Text = row["Phone"].ToString();
                    txtPerc.Text = row["Perc"].ToString();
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
                // A duplicate stops the add before anything is written or re-ranked.
                if (ct.TendererExists(compny))
                {
                    MessageBox.Show(this, "Tenderer " + compny.CompanyName + " already exists", "Add");
                    return;
                }
                ct.addTenderer(compny, getPerc());
                ct.updateTendererRank();
                loadTenderers(0);
                // The last grid row is taken to be the tenderer just added, which holds only if
                // getTenderers lists it last.
                if (dgvTenderers.Rows.Count > 0)
                {
                    dgvTenderers.CurrentCell = dgvTenderers.Rows[dgvTenderers.Rows.Count - 1].Cells["Name"];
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
                // The ID stored at selection is used, so the update targets the tenderer whose
                // data filled the boxes; loadTenderers(id) then reselects it.
                long id = GlobalClass.ContractorID;
                cTenderers ct = new cTenderers();
                ct.updateTenderer(getCompany(), id, getPerc());
                ct.updateTendererRank();
                loadTenderers(id);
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
                DialogResult dr = MessageBox.Show(this, "Delete tenderer " + txtName.Text, "Delete",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    cTenderers ct = new cTenderers();
                    // Deletes the tenderer stored at selection; the reload with 0 leaves no row
                    // deliberately selected.
                    ct.deleteTenderer(GlobalClass.ContractorID);
                    ct.updateTendererRank();
                    loadTenderers(0);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btnDelete_Click");
            }
        }

        private void btnCompare_Click(object sender, EventArgs e)
        {
            try
            {
                cReport cr = new cReport();
                dgvComp.DataSource = cr.getCompPercRate().Tables[0];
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
                // Turns the cost index percentage into a multiplier: 5 gives 1.05, -10 gives 0.9,
                // and blank or unparsable text gives 1.0.
                GlobalClass.perc = (100 + ci) / 100;
                // basedOn and perc are stored in GlobalClass before any cLowestQuoted call,
                // because those calls take no arguments for them.
                cLowestQuoted lq = new cLowestQuoted();
                lq.doUpdateLowest();
                lq.updtTotalQuotAmtPerc();
                lblLowest.Text = "Lowest: M/s " + lq.getTName();
                // The shead flag is passed as a byte: true gives 1, false gives 0.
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
