using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The justification statement for the MAHA authority, whose justified rates cPostAnalEst
    /// puts in EstItems itself: the estimate's rows (cReport.GetEstJust1), and below them the
    /// estimate's materials with their market rate parts (cEstMat.UpdateMarketRateMaha).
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
                cEstMat cem = new cEstMat();
                dgvMat.DataSource = cem.getEstMaterials(0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doJustify");
            }
        }

        /// <summary>
        /// Saves the changed materials' rates, puts them into the analysis and posts the analysis
        /// again, which for MAHA also rebuilds the estimate's prices and totals.
        /// </summary>
        private void tSaveRates_Click(object sender, EventArgs e)
        {
            try
            {
                dgvMat.EndEdit();
                DataTable dt = (DataTable)dgvMat.DataSource;
                cEstMat cem = new cEstMat();
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState != DataRowState.Modified) continue;
                    cem.UpdateMarketRateMaha(dr["MatID"].ToString(), num(dr["BP"]), num(dr["Discount"]), num(dr["ED"]), num(dr["VAT"]));
                }
                cem.UpdateMarketRateinAnal();
                cPostAnalEst pae = new cPostAnalEst();
                pae.UpdateAnal(false);
                doJustify();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tSaveRates_Click");
            }
        }

        private void tJustify_Click(object sender, EventArgs e)
        {
            doJustify();
        }

        private double num(object v)
        {
            return v.Equals(DBNull.Value) ? 0 : Convert.ToDouble(v);
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
