/*
 * Shows the schedule of the agreement in a read-only grid. On load it reads the estimate
 * parameters and the name of work. It then runs one of two report queries, chosen by
 * GlobalClass.itemRate, and binds the first table of the returned data set. Any error appears in a
 * message box.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Schedule of the agreement: the items with their agreed rates and amounts, for an
    /// item-rate or a percentage tender.
    /// </summary>
    public partial class frmAgreedSchd : Form
    {
        public frmAgreedSchd()
        {
            InitializeComponent();
        }

        private void frmAgreedSchd_Load(object sender, EventArgs e)
        {
            try
            {
                cTenderers ct = new cTenderers();
                ct.getEstParams();
                lblNameOfWork.Text = GlobalClass.NameOfWork;
                cReport cr = new cReport();
                if (GlobalClass.itemRate)
                {
                    dgvSchd.DataSource = cr.GetSchd4AgreementI().Tables[0];
                }
                else
                {
                    dgvSchd.DataSource = cr.GetSchd4AgreementP().Tables[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmAgreedSchd_Load");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
