/*
 * Fills a read-only grid with the first table of the DataSet from cReport.GetHistory when the form
 * loads. If that DataSet has no tables, the grid is left without a source. Any exception is shown
 * in a message box.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The estimate's History rows with its name and name of work (cReport.GetHistory).
    /// </summary>
    public partial class frmHist : Form
    {
        public frmHist()
        {
            InitializeComponent();
        }

        private void frmHist_Load(object sender, EventArgs e)
        {
            try
            {
                cReport cr = new cReport();
                DataSet ds = cr.GetHistory();
                dgHist.DataSource = ds.Tables.Count > 0 ? ds.Tables[0] : null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmHist_Load");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
