using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The technical sanction memo's data: the estimate's T.S. number and name of work (EstNames,
    /// set in the Format screen) with the work order number and the contractor's name and address
    /// (myDataAccessEst.getWONo / saveWONo).
    /// </summary>
    public partial class frmTSMemo : Form
    {
        public frmTSMemo()
        {
            InitializeComponent();
        }

        private void frmTSMemo_Load(object sender, EventArgs e)
        {
            try
            {
                txtTSNo.Text = GlobalClass.TS;
                txtNameOfWork.Text = GlobalClass.NameOfWork;

                myDataAccessEst da = new myDataAccessEst();
                DataTable dt = da.getWONo();
                if (dt.Rows.Count > 0)
                {
                    txtWONo.Text = dt.Rows[0]["WONo"].ToString();
                    txtContNameAdd.Text = dt.Rows[0]["ContNameAdd"].ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmTSMemo_Load");
            }
        }

        private void tSave_Click(object sender, EventArgs e)
        {
            try
            {
                myDataAccessEst da = new myDataAccessEst();
                da.saveWONo(txtWONo.Text, txtContNameAdd.Text);
                MessageBox.Show(this, "Saved", "T.S. Memo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tSave_Click");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
