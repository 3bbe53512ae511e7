/*
 * Shows one tenderer's agreement. On load it reads the estimate parameters and fills the heading
 * from the agreement row. It binds the agreed rates to the grid and writes a total line. The
 * report button closes this form and opens the agreement schedule in its place. Every value is
 * fetched again on each load.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Item-rate agreement: the agreed rate and amount of each item and the agreed total.
    /// </summary>
    public partial class frmAgreedRates : Form
    {
        public frmAgreedRates()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any failure ends the load with a message box and leaves the later labels and grid unset.
        /// This includes an agreement table with no rows, where Rows[0] throws.
        /// </summary>
        private void frmAgreedRates_Load(object sender, EventArgs e)
        {
            try
            {
                cTenderers ct = new cTenderers();
                ct.getEstParams();
                lblNameOfWork.Text = GlobalClass.NameOfWork;
                DataTable dt = ct.getAgreement();
                DataRow row = dt.Rows[0];
                lblTName.Text = "Agreement with M/s " + row["Tenderer"].ToString();
                dgvRates.DataSource = ct.getAgreedRates();
                DataTable dtTotal = ct.getAgreedTotalI();
                double total = 0;
                // A missing total row or a null AgreedAmount shows as 0.00. N2 adds group
                // separators and two decimals, so 1234567.5 shows as 1,234,567.50 in an English
                // culture.
                if (dtTotal.Rows.Count > 0 && dtTotal.Rows[0]["AgreedAmount"] != DBNull.Value)
                {
                    total = Convert.ToDouble(dtTotal.Rows[0]["AgreedAmount"]);
                }
                // The discount percentage comes from the agreement row, not from the totals table.
                lblTotal.Text = "Agreed Total " + total.ToString("N2") + "   Enhancement / Discount (%) " + row["DiscPerc"].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmAgreedRates_Load");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnRep_Click(object sender, EventArgs e)
        {
            try
            {
                // This form closes first, and the schedule form is created and shown after that.
                Close();
                frmAgreedSchd f3 = new frmAgreedSchd();
                f3.MdiParent = frmMain.ActiveForm;
                f3.Show();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "btnRep_Click");
            }
        }
    }
}
