/*
 * Shows the estimate's analysis constants in an editable grid and, on Save, copies the first row
 * into a cAnalConst that myDataAccessEst.saveAnalConst writes back. Reading and saving both go
 * through GlobalClass.cnEstCurrent, so the screen always works on the estimate open when it loads.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The analysis constants of the current estimate (Forms row), read by
    /// myDataAccessEst.getAnalConst and saved by saveAnalConst.
    /// </summary>
    public partial class frmAnalConstEstCP : Form
    {
        myDataAccessEst mda = new myDataAccessEst();

        public frmAnalConstEstCP()
        {
            InitializeComponent();
        }

        private void frmAnalConstEstCP_Load(object sender, EventArgs e)
        {
            dgvConst.DataSource = mda.getAnalConst(GlobalClass.cnEstCurrent);
            // saveAnalConst does not write Misc2Text3 (cAnalConst has no field for it), so it
            // is shown but cannot be edited.
            if (dgvConst.Columns.Contains("Misc2Text3")) dgvConst.Columns["Misc2Text3"].ReadOnly = true;
        }

        private void tSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a cell still being edited into its DataRow, so the last value typed is
                // saved rather than lost.
                dgvConst.EndEdit();
                // Relies on the grid's source still being the DataTable bound at load; anything
                // else throws and reaches the message box below.
                DataTable dt = (DataTable)dgvConst.DataSource;
                // With no row there is nothing to save, and saveAnalConst is not called.
                if (dt.Rows.Count == 0) return;
                // Only the first row is read; any further rows are left out of the save.
                DataRow dr = dt.Rows[0];
                cAnalConst cAC = new cAnalConst();
                // ToString turns a DBNull cell into an empty string, so every field, percentages
                // included, is passed as text.
                cAC.M1T2 = dr["Misc1Text2"].ToString();
                cAC.M1T3 = dr["Misc1Text3"].ToString();
                cAC.M2T1 = dr["Misc2Text1"].ToString();
                cAC.M2T2 = dr["Misc2Text2"].ToString();
                cAC.M2T4 = dr["Misc2Text4"].ToString();
                cAC.M3T1 = dr["Misc3Text1"].ToString();
                cAC.M3T2 = dr["Misc3Text2"].ToString();
                cAC.M3T3 = dr["Misc3Text3"].ToString();
                cAC.M3T4 = dr["Misc3Text4"].ToString();
                cAC.Water = dr["Water"].ToString();
                cAC.quary = dr["quary"].ToString();
                cAC.soil = dr["soil"].ToString();
                cAC.flyash = dr["flyash"].ToString();
                cAC.preCast = dr["preCast"].ToString();
                cAC.BOM = dr["BOM"].ToString();
                cAC.OHMorth = dr["OHMorth"].ToString();
                cAC.VatPerc = dr["VatPerc"].ToString();
                cAC.LabCessPerc = dr["LabCessPerc"].ToString();
                cAC.PFPerc = dr["PFPerc"].ToString();
                cAC.GSTFact = dr["GSTFact"].ToString();
                cAC.CessPerc = dr["CessPerc"].ToString();
                cAC.VatText = dr["VatText"].ToString();
                cAC.LabCessText = dr["LabCessText"].ToString();
                cAC.PFText = dr["PFText"].ToString();
                cAC.GSTText = dr["GSTText"].ToString();
                cAC.CessText = dr["CessText"].ToString();
                mda.saveAnalConst(cAC, GlobalClass.cnEstCurrent);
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
