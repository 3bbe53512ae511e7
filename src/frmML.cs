using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Material and labour of the estimate's analysed items: the breakdown cMatLabItem.doMat_Lab
    /// writes into EstItems, shown through cReport.GetMLSummary.
    /// </summary>
    public partial class frmML : Form
    {
        public frmML()
        {
            InitializeComponent();
        }

        private void frmML_Load(object sender, EventArgs e)
        {
            showML();
        }

        private void showML()
        {
            cReport cr = new cReport();
            dgvML.DataSource = cr.GetMLSummary().Tables[0];
        }

        private void tCalc_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            cMatLabItem cml = new cMatLabItem();
            cml.doMat_Lab();
            showML();
            Cursor.Current = Cursors.Default;
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
