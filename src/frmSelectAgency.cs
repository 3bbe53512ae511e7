using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Item-rate tender: the tenderer the agreement is made with. Saving stores the agreement
    /// (tender number, tenderer, enhancement) and that tenderer's rates as the agreed rates.
    /// </summary>
    public partial class frmSelectAgency : Form
    {
        public frmSelectAgency()
        {
            InitializeComponent();
        }

        private void frmSelectAgency_Load(object sender, EventArgs e)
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
                MessageBox.Show(ex.Message, "frmSelectAgency_Load");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The tenderer's column saved as the agreement's enhancement.
        /// </summary>
        protected virtual string enhanceColumn
        {
            get { return "Enhance"; }
        }

        /// <summary>
        /// The chosen tenderer's rates become the agreed rates.
        /// </summary>
        protected virtual void makeAgreedRates()
        {
            cLowestQuoted lq = new cLowestQuoted();
            lq.copyContrRates(GlobalClass.ContractorID);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvTenderers.CurrentRow == null) return;
                DataGridViewRow r = dgvTenderers.CurrentRow;
                GlobalClass.ContractorID = Convert.ToInt64(r.Cells["ID"].Value);
                double enhance = 0;
                if (r.Cells[enhanceColumn].Value != DBNull.Value)
                {
                    enhance = Convert.ToDouble(r.Cells[enhanceColumn].Value);
                }
                cTenderers ct = new cTenderers();
                ct.saveAgreement(enhance, r.Cells["Name"].Value.ToString());
                makeAgreedRates();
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
