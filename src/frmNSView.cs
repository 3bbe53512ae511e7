/*
 * Shows the NS database in two linked grids: its DSRs with their counts, and the items of the
 * selected DSR. loadDSRs fills the upper grid from DBNames and then loads the items. Each
 * selection change in the upper grid reloads the lower grid from that DSR's own Items table. Copy
 * to Master calls the copy and then the check, and reloads the items so the In Master column can
 * be compared after the copy.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Shows what an import put in the NS database: the row counts per DSR (DBNames) and, for the
    /// DSR picked there, its items with whether the rate book already holds them (fnd). Copy to
    /// Master writes the new ones into the rate books (cCopyNS2Master.doCopyNS2Master).
    /// </summary>
    public partial class frmNSView : Form
    {
        public frmNSView()
        {
            InitializeComponent();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmNSView_Load(object sender, EventArgs e)
        {
            try
            {
                cDataGridV dgv = new cDataGridV();
                dgv.doDGWFormat(dgDSR);
                dgv.doDGWFormat(dgItems);
                loadDSRs();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmNSView_Load");
            }
        }

        private void loadDSRs()
        {
            DataTable dt = new DataTable();
            using (SqlCeDataAdapter da = new SqlCeDataAdapter("Select DSR, DisplayName, Items, Analysis, Materials, Locations From DBNames Order By DSR", GlobalClass.cnsNS))
            {
                da.Fill(dt);
            }
            dgDSR.DataSource = dt;
            // Setting DataSource may already raise SelectionChanged; this explicit call shows the
            // first DSR's items either way.
            loadItems();
        }

        private void dgDSR_SelectionChanged(object sender, EventArgs e)
        {
            loadItems();
        }

        private void loadItems()
        {
            try
            {
                // The grid is cleared first, so it stays empty when no DSR row is current, for
                // example when DBNames has no rows.
                dgItems.DataSource = null;
                if (dgDSR.CurrentRow == null) return;
                string sDSR = dgDSR.CurrentRow.Cells["DSR"].Value.ToString();
                DataTable dt = new DataTable();
                // Each DSR has its own table, named Items followed by the DSR text, so the table
                // queried changes with the selected row.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter("Select ItemID, EFDescr, NUnit, EUnit, Price, GorI, fnd From Items" + sDSR + " Order By SortID", GlobalClass.cnsNS))
                {
                    da.Fill(dt);
                }
                dgItems.DataSource = dt;
                dgItems.Columns["EFDescr"].Width = 400;
                // Only the header text changes; code still reaches the column by the name fnd.
                dgItems.Columns["fnd"].HeaderText = "In Master";
                lblItems.Text = "Items of " + sDSR + " : " + dt.Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                // Errors are shown here instead of being passed up, because this method runs from
                // SelectionChanged as well as from loadDSRs and bCopy_Click.
                MessageBox.Show(ex.Message, "loadItems");
            }
        }

        private void bCopy_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // doCopyNS2Master may change GlobalClass.DSR, so it is saved here and restored
                // afterwards.
                GlobalClass.DSRBeforeImport = GlobalClass.DSR;
                cCopyNS2Master cn = new cCopyNS2Master();
                // The check is called after the copy, so it runs on the rate books as the copy
                // left them.
                cn.doCopyNS2Master();
                cn.doChkNS2Master();
                GlobalClass.DSR = GlobalClass.DSRBeforeImport;
                loadItems();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "bCopy_Click");
            }
        }
    }
}
