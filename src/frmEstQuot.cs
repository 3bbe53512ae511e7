/*
 * Loads the estimate's three quotation texts into text boxes and shows the statement from
 * cReport.GetQuot in a read-only grid. Saving writes the three texts back through myDataAccessEst
 * and then rebuilds the statement.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The quotation texts of the estimate (Forms, myDataAccessEst.getQuot / saveQuot) and the
    /// quotation statement they head (cReport.GetQuot).
    /// </summary>
    public partial class frmEstQuot : Form
    {
        public frmEstQuot()
        {
            InitializeComponent();
        }

        private void frmEstQuot_Load(object sender, EventArgs e)
        {
            try
            {
                myDataAccessEst da = new myDataAccessEst();
                DataTable dt = da.getQuot(GlobalClass.cnEstCurrent);
                // With no stored row, the boxes keep their empty designer text, and the statement
                // is still loaded.
                if (dt.Rows.Count > 0)
                {
                    txtQT1.Text = dt.Rows[0]["QTText1"].ToString();
                    txtQT2.Text = dt.Rows[0]["QTText2"].ToString();
                    txtQT4.Text = dt.Rows[0]["QTText4"].ToString();
                }
                loadQuot();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmEstQuot_Load");
            }
        }

        private void loadQuot()
        {
            cReport cr = new cReport();
            DataSet ds = cr.GetQuot();
            // A data set without tables clears the grid instead of failing.
            dgQuot.DataSource = ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        private void tSave_Click(object sender, EventArgs e)
        {
            try
            {
                myDataAccessEst da = new myDataAccessEst();
                // The texts are stored before loadQuot runs, so the rebuilt statement is read
                // after the save.
                da.saveQuot(txtQT1.Text, txtQT2.Text, txtQT4.Text, GlobalClass.cnEstCurrent);
                loadQuot();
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
