using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Percentage tender: the tenderer the agreement is made with. Saving stores the agreement
    /// (tender number, tenderer, quoted percentage); the estimate rates become the agreed rates.
    /// </summary>
    public partial class frmSelectAgencyP : Form
    {
        public frmSelectAgencyP()
        {
            InitializeComponent();
        }

        private void frmSelectAgencyP_Load(object sender, EventArgs e)
        {
            try
            {
                cTenderers ct = new cTenderers();
                ct.getEstParams();
                lblNameOfWork.Text = GlobalClass.NameOfWork;
                dgvTenderers.DataSource = ct.getTenderers();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmSelectAgencyP_Load");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvTenderers.CurrentRow == null) return;
                DataGridViewRow r = dgvTenderers.CurrentRow;
                GlobalClass.ContractorID = Convert.ToInt64(r.Cells["ID"].Value);
                double perc = 0;
                if (r.Cells["Perc"].Value != DBNull.Value)
                {
                    perc = Convert.ToDouble(r.Cells["Perc"].Value);
                }
                cTenderers ct = new cTenderers();
                ct.saveAgreement(perc, r.Cells["Name"].Value.ToString());
                cLowestQuoted lq = new cLowestQuoted();
                lq.doMakeAgreedRate();
                // Reads TenderNo back, so the Agreement button now opens the agreed rates.
                ct.getEstParams();
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btnSave_Click");
            }
        }
    }
}
