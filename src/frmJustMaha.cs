using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The justification statement for the MAHA authority, whose justified rates cPostAnalEst
    /// puts in EstItems itself: the estimate's rows (cReport.GetEstJust1).
    /// </summary>
    public partial class frmJustMaha : Form
    {
        public frmJustMaha()
        {
            InitializeComponent();
        }

        private void frmJustMaha_Load(object sender, EventArgs e)
        {
            doJustify();
        }

        private void doJustify()
        {
            try
            {
                cJustItems cji = new cJustItems();
                cji.doJustItems();
                cReport cr = new cReport();
                dgvJust.DataSource = cr.GetEstJust1().Tables[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doJustify");
            }
        }

        private void tJustify_Click(object sender, EventArgs e)
        {
            doJustify();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
