using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The justification statement of the current estimate: the items marked for justification
    /// with their estimated and justified rates and amounts and the footer rows
    /// (cReport.GetEstJust), below them the estimate's materials with their market rates
    /// (cEstMat.UpdateMarketRate, UpdateMarketRatePerc) and the extra charge lines (clsJstExtras).
    /// </summary>
    public partial class frmJust : Form
    {
        /// <summary>
        /// One instance serves every extras handler and the grid refresh, so the lines added, saved
        /// or deleted are the ones shown again.
        /// </summary>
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
                // If marking fails, the error is shown and showJust is not reached, so the grids
                // keep their previous contents.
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
                cEstMat cem = new cEstMat();
                dgvMat.DataSource = cem.getEstMaterials(0);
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
            // The lines from the format are fetched before justifying so that the rebuilt
            // statement includes them.
            cje.getFormat();
            doJustify();
        }

        private void tAdd_Click(object sender, EventArgs e)
        {
            try
            {
                double rate = 0, amount = 0;
                // A blank or unreadable rate or amount leaves 0, so the line is still added.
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
                // Commits the cell being edited; otherwise its typed value would not be read
                // below.
                dgvExtras.EndEdit();
                foreach (DataGridViewRow row in dgvExtras.Rows)
                {
                    // Every row is written, changed or not; the first row that fails to convert
                    // stops the loop, leaving earlier rows already written.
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
                // CurrentRow is null when the grid has no rows.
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

        /// <summary>
        /// Saves the changed materials' market rates, puts them into the analysis, posts the
        /// analysis again and justifies again.
        /// </summary>
        private void tSaveRates_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits the pending edit so its row is marked Modified before the scan.
                dgvMat.EndEdit();
                DataTable dt = (DataTable)dgvMat.DataSource;
                cEstMat cem = new cEstMat();
                foreach (DataRow dr in dt.Rows)
                {
                    // Only edited rows are written; untouched materials keep their stored rates.
                    if (dr.RowState != DataRowState.Modified) continue;
                    cem.UpdateMarketRate(dr["MatID"].ToString(), num(dr["JustPrice"]), num(dr["Exl"]), num(dr["HL"]),
                        num(dr["Wastage"]), num(dr["Lead"]), !dr["DeptSupply"].Equals(DBNull.Value) && Convert.ToBoolean(dr["DeptSupply"]),
                        num(dr["BP"]), num(dr["Discount"]), num(dr["ED"]), num(dr["VAT"]));
                }
                postRates();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tSaveRates_Click");
            }
        }

        /// <summary>
        /// Sets every material's market rate to its estimate rate raised by the percentage given,
        /// then posts as Save Rates does.
        /// </summary>
        private void tPerc_Click(object sender, EventArgs e)
        {
            try
            {
                double perc = 0;
                double.TryParse(txtPerc.Text, out perc);
                cEstMat cem = new cEstMat();
                cem.UpdateMarketRatePerc(perc);
                postRates();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tPerc_Click");
            }
        }

        /// <summary>
        /// The order matters: the rates go into the analysis, the analysis is posted, and then the
        /// statement is justified from it. Errors here surface in the caller's catch.
        /// </summary>
        private void postRates()
        {
            cEstMat cem = new cEstMat();
            cem.UpdateMarketRateinAnal();
            cPostAnalEst pae = new cPostAnalEst();
            pae.UpdateAnal(false);
            doJustify();
        }

        private double num(object v)
        {
            // DBNull becomes 0; a null value throws.
            return v.Equals(DBNull.Value) ? 0 : Convert.ToDouble(v);
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
