using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The analysis of the current estimate: its hierarchy (cReport.GetEstAnalHier) above, the
    /// lines of the selected entry (cViewAnalysis.ShowAnalysis) below, and the list of line
    /// kinds (cOffsetNos) beside them.
    /// </summary>
    public partial class frmViewAnalysis : Form
    {
        public frmViewAnalysis()
        {
            InitializeComponent();
        }

        private void frmViewAnalysis_Load(object sender, EventArgs e)
        {
            try
            {
                cOffsetNos con = new cOffsetNos();
                dgvOffsets.DataSource = con.getOffsetNoList();
                cReport cr = new cReport();
                dgvHier.DataSource = cr.GetEstAnalHier("").Tables[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmViewAnalysis_Load");
            }
        }

        private void dgvHier_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvHier.CurrentRow == null) return;
                DataRowView drv = (DataRowView)dgvHier.CurrentRow.DataBoundItem;
                if (drv == null) return;
                int occurs = drv["Occurs"].Equals(DBNull.Value) ? 1 : Convert.ToInt16(drv["Occurs"]);
                cViewAnalysis cva = new cViewAnalysis();
                dgvAnal.DataSource = cva.ShowAnalysis(drv["HierID"].ToString(), false, occurs);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "dgvHier_SelectionChanged");
            }
        }

        private void tExcel_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            clsToExcelAnal clsXl = new clsToExcelAnal();
            // A branch with b21btnITBP set gets the layout with quantity and unit in one cell.
            if (GlobalClass.b21btnITBP)
            {
                clsXl.xlAnalysisITBP();
            }
            else
            {
                clsXl.xlAnalysis();
            }
            Cursor.Current = Cursors.Default;
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
