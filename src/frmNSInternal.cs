/*
 * Lists the rate books registered in the master database's DBNames table and imports the selected
 * one into the NS database. The load handler fills the grid from DBNames. The Import click runs a
 * fixed sequence of calls: set up the NS database, reset the row counts, import, then check
 * against the master. It then hands over to frmNSView in the same MDI parent.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Imports the user-added (NS) rows of another rate book of the data folder (masterL's
    /// DBNames) into the NS database for the current DSR, checks them against the current rate
    /// book and opens frmNSView, as frmNSExternal does for an outside file.
    /// </summary>
    public partial class frmNSInternal : Form
    {
        public frmNSInternal()
        {
            InitializeComponent();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmNSInternal_Load(object sender, EventArgs e)
        {
            try
            {
                cDataGridV dgv = new cDataGridV();
                dgv.doDGWFormat(dataGridView1);
                DataTable dt = new DataTable();
                // The query runs on the master connection (cnsMasterL), ordered by SNo; its DSR
                // and FileName columns are what bImport_Click reads from the selected row.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter("Select DSR, DisplayName, FileName From DBNames Order By SNo", GlobalClass.cnsMasterL))
                {
                    da.Fill(dt);
                }
                dataGridView1.DataSource = dt;
                // Columns are looked up by name, so a missing DisplayName column throws, and the
                // catch below reports it.
                dataGridView1.Columns["DisplayName"].Width = 250;
                lblTo.Text = "Import into : " + GlobalClass.DSR;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmNSInternal_Load");
            }
        }

        private void bImport_Click(object sender, EventArgs e)
        {
            try
            {
                // With no current row the click does nothing; this check must come before the
                // Cells reads below.
                if (dataGridView1.CurrentRow == null) return;
                string fromDSR = dataGridView1.CurrentRow.Cells["DSR"].Value.ToString();
                // The source file is found by joining the data folder with the selected row's
                // FileName, so the import reads another database in the same folder.
                string fromCns = "Data Source=" + GlobalClass.DBPath + "\\" + dataGridView1.CurrentRow.Cells["FileName"].Value.ToString() +
                    ";Persist Security Info=False; Password = " + GlobalClass.dhearu;

                Cursor.Current = Cursors.WaitCursor;
                // The calls run in this order because each one works on what the one before it
                // left in the NS database, and frmNSView opens on the result.
                cDelFromNS d = new cDelFromNS();
                d.doInitNS();
                cAdd2NS an = new cAdd2NS();
                an.initRowsCount();
                an.doImport1DSRNS(fromDSR, GlobalClass.DSR, fromCns, true);
                cCopyNS2Master cn = new cCopyNS2Master();
                cn.doChkNS2Master();
                Cursor.Current = Cursors.Default;

                // MdiParent is copied to the view before this form closes, so the view opens
                // inside the same main window.
                frmNSView frmV = new frmNSView();
                frmV.MdiParent = this.MdiParent;
                this.Close();
                frmV.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "bImport_Click");
            }
        }
    }
}
