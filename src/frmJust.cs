using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The justification statement of the current estimate: the items marked for justification
    /// with their estimated and justified rates and amounts and the footer rows
    /// (cReport.GetEstJust), and below them the extra charge lines (clsJstExtras).
    /// </summary>
    public partial class frmJust : Form
    {
        clsJstExtras cje = new clsJstExtras();

        public frmJust()
        {
            InitializeComponent();
        }

        private void frmJust_Load(object sender, EventArgs e)
        {
            doJustify();
        }

        /// <summary>
        /// Marks the items and their heads for justification and rebuilds the footer rows, then
        /// shows the statement.
        /// </summary>
        private void doJustify()
        {
            try
            {
                cJustItems cji = new cJustItems();
                cji.doJustItems();
                showJust();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doJustify");
            }
        }

        private void showJust()
        {
            try
            {
                cReport cr = new cReport();
                dgvJust.DataSource = cr.GetEstJust(true).Tables[0];
                dgvExtras.DataSource = cje.getAddIns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "showJust");
            }
        }

        private void tJustify_Click(object sender, EventArgs e)
        {
            doJustify();
        }

        private void tFormat_Click(object sender, EventArgs e)
        {
            cje.getFormat();
            doJustify();
        }

        private void tAdd_Click(object sender, EventArgs e)
        {
            try
            {
                double rate = 0, amount = 0;
                double.TryParse(txtRate.Text, out rate);
                double.TryParse(txtAmount.Text, out amount);
                cje.addAddInRateAmt(txtDescr.Text, rate, amount);
                doJustify();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tAdd_Click");
            }
        }

        private void tSave_Click(object sender, EventArgs e)
        {
            try
            {
                dgvExtras.EndEdit();
                foreach (DataGridViewRow row in dgvExtras.Rows)
                {
                    cje.updAddInRateAmt(Convert.ToInt32(row.Cells["RNo"].Value), Convert.ToInt32(row.Cells["SNo"].Value),
                        row.Cells["Descr"].Value.ToString(), Convert.ToDouble(row.Cells["Rate"].Value),
                        Convert.ToDouble(row.Cells["Amount"].Value), Convert.ToInt32(row.Cells["Round"].Value));
                }
                doJustify();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tSave_Click");
            }
        }

        private void tDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvExtras.CurrentRow != null)
                {
                    cje.delAddInRateAmt(Convert.ToInt64(dgvExtras.CurrentRow.Cells["RNo"].Value));
                    doJustify();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tDelete_Click");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
