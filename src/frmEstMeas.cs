/*
 * Lets the user edit measurement rows for each estimate item, and the products of those rows add
 * up to the item's quantity. Load fills the item grid and the copy-source combo in the same row
 * order. loadMeas then shows the rows of the grid's current item and runs again whenever another
 * item is selected. Every command that changes rows works through cdM and then calls updItemQty.
 * updItemQty re-reads the stored rows, writes their rounded total onto the item and asks
 * frmEstItems to recompute the estimate's totals. Most commands call doSave first, so grid edits
 * reach the database before anything reads or reloads it.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Measurements of the estimate's items: the items on the left, the measurement rows of the
    /// selected item on the right. Each row's Qty is Num x L x B x H x W (a blank counts as 1,
    /// rounded by roundMeas1) and the item's quantity is the sum of its rows (rounded by roundMeas).
    /// </summary>
    public partial class frmEstMeas : Form
    {
        /// <summary>
        /// Set by the caller before the form loads. Every data call receives it cast to byte, which
        /// in an unchecked context keeps only the low 8 bits, so 256 would arrive as 0.
        /// </summary>
        public int ItemIN;

        /// <summary>
        /// One data object, reused by every load, save, delete and copy on this form.
        /// </summary>
        private cdEstItemsM cdM = new cdEstItemsM();
        /// <summary>
        /// Rows are in the order shown in dgItems and cbFrom. currentItem and tCopy_Click both
        /// index into this table by position.
        /// </summary>
        private DataTable dtItems = new DataTable();
        /// <summary>
        /// Replaced on each loadMeas. doSave and tDelRow_Click read the rows of whichever item was
        /// current at that reload.
        /// </summary>
        private DataTable dtMeas = new DataTable();

        public frmEstMeas()
        {
            InitializeComponent();
        }

        private void frmEstMeas_Load(object sender, EventArgs e)
        {
            try
            {
                lblNameOfWork.Text = GlobalClass.NameOfWork;
                loadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmEstMeas_Load");
            }
        }

        private void loadItems()
        {
            dtItems = cdM.getEstItems4Meas();
            dgItems.DataSource = dtItems;
            // The ID column must exist in the returned table. Otherwise the Columns indexer yields
            // null and this line throws, and the same holds for the columns hidden in loadMeas.
            dgItems.Columns["ID"].Visible = false;
            dgItems.Columns["EFDescr"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            cbFrom.Items.Clear();
            // Entries are added in dtItems order, so cbFrom's SelectedIndex equals a dtItems row
            // index. For example, the third entry copies from dtItems.Rows[2].
            foreach (DataRow dr in dtItems.Rows)
            {
                cbFrom.Items.Add(dr["ItemId"].ToString() + " / " + dr["Occurs"].ToString());
            }
            // Shows the rows of whichever item the grid made current after binding, or clears the
            // grid if there is none.
            loadMeas();
        }

        private DataRow currentItem()
        {
            // Maps the grid row to dtItems by position. Returns null when no row is current or the
            // index lies past the table, so every caller returns early instead of failing.
            if (dgItems.CurrentRow == null || dgItems.CurrentRow.Index >= dtItems.Rows.Count) return null;
            return dtItems.Rows[dgItems.CurrentRow.Index];
        }

        private void loadMeas()
        {
            DataRow item = currentItem();
            if (item == null)
            {
                dgMeas.DataSource = null;
                return;
            }
            // Rows are fetched by ItemIN, the item's ItemId and its Occurs value. The same ItemId
            // with a different Occurs value therefore has its own rows.
            dtMeas = cdM.getEstMeas((byte)ItemIN, item["ItemId"].ToString(), GlobalClass.cnEstCurrent, item["Occurs"].ToString());
            dgMeas.DataSource = dtMeas;
            foreach (string c in new string[] { "ID", "SNo", "DT", "FDT", "LDet", "BDet", "HDet", "WDet" })
            {
                dgMeas.Columns[c].Visible = false;
            }
            // Qty is not typed in, because doSave recomputes it from Num, L, B, H and W.
            dgMeas.Columns["Qty"].ReadOnly = true;
            dgMeas.Columns["Descr"].Width = 250;
        }

        private void dgItems_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                loadMeas();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "dgItems_SelectionChanged");
            }
        }

        private static double val(object o)
        {
            double d;
            // Null, DBNull and text that does not parse in the current culture all give 0, which
            // rowQty then counts as 1.
            if (o == null || o.Equals(DBNull.Value) || !double.TryParse(o.ToString(), out d)) return 0;
            return d;
        }

        /// <summary>
        /// Num x L x B x H x W; a blank or 0 stands for 1, as updEstMeas stores it as NULL.
        /// </summary>
        private double rowQty(double n, double l, double b, double h, double w)
        {
            // Example: Num 2, L 3.5, B blank, H 0 and W blank give 2 x 3.5 x 1 x 1 x 1 = 7.
            double qty = (n == 0 ? 1 : n) * (l == 0 ? 1 : l) * (b == 0 ? 1 : b) * (h == 0 ? 1 : h) * (w == 0 ? 1 : w);
            clsRoundAmt util = new clsRoundAmt();
            // A negative roundMeas1 goes to clsRoundAmt.doMinusRnd. Otherwise Math.Round keeps
            // that many decimals with its default round-half-to-even rule, so 7.12345 at 2 gives
            // 7.12.
            if (GlobalClass.roundMeas1 < 0)
                qty = util.doMinusRnd(qty, GlobalClass.roundMeas1);
            else
                qty = Math.Round(qty, GlobalClass.roundMeas1);
            return qty;
        }

        /// <summary>
        /// The item's quantity becomes the rounded sum of its measurement rows; an item without
        /// rows is marked unmeasured and keeps its quantity. The estimate's totals follow it.
        /// </summary>
        private void updItemQty(DataRow item)
        {
            long rID = Convert.ToInt64(item["ID"]);
            // Re-reads the stored rows rather than dtMeas, so the total reflects what a save, add,
            // delete or import actually wrote.
            DataTable dt = cdM.getEstMeas((byte)ItemIN, item["ItemId"].ToString(), GlobalClass.cnEstCurrent, item["Occurs"].ToString());
            if (dt.Rows.Count == 0)
            {
                cdM.updateMeasinEst(rID, 0);
                return;
            }
            double totqty = 0;
            foreach (DataRow dr in dt.Rows)
            {
                // A blank Qty counts as 0 here, unlike in rowQty. Example: rows of 7 and 2.5 give
                // 9.5 before rounding with roundMeas.
                totqty += val(dr["Qty"]);
            }
            clsRoundAmt util = new clsRoundAmt();
            if (GlobalClass.roundMeas < 0)
                totqty = util.doMinusRnd(totqty, GlobalClass.roundMeas);
            else
                totqty = Math.Round(totqty, GlobalClass.roundMeas);
            // The measured flag is set before the new quantity is written. doTotals runs last so
            // the estimate's totals see the new quantity.
            cdM.updateMeasinEst(rID, 1);
            cdEstItems cdInt = new cdEstItems();
            cdInt.updateQty(rID, totqty, (byte)ItemIN);
            frmEstItems.doTotals();
        }

        private void doSave()
        {
            DataRow item = currentItem();
            if (item == null) return;
            // Commits the cell still being edited into dtMeas, so its value is saved too.
            dgMeas.EndEdit();
            foreach (DataRow dr in dtMeas.Rows)
            {
                // Fields of a deleted DataRow cannot be read and would throw, so such rows are
                // skipped.
                if (dr.RowState == DataRowState.Deleted) continue;
                double n = val(dr["Num"]), l = val(dr["L"]), b = val(dr["B"]), h = val(dr["H"]), w = val(dr["W"]);
                // Each remaining row is written back with a Qty recomputed by rowQty; the grid's
                // Qty cell is never read.
                cdM.updEstMeas(Convert.ToInt64(dr["ID"]), dr["Descr"].ToString(), n, l, b, h, rowQty(n, l, b, h, w), w,
                    Convert.ToInt32(val(dr["SNo"])), dr["NumDet"].ToString(),
                    dr["LDet"].ToString(), dr["BDet"].ToString(), dr["HDet"].ToString(), dr["WDet"].ToString());
            }
            // Runs after all rows are written, because it reads them back from the database.
            updItemQty(item);
        }

        private void tSave_Click(object sender, EventArgs e)
        {
            try
            {
                doSave();
                // Reloads so the grid shows the recomputed Qty values.
                loadMeas();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tSave_Click");
            }
        }

        private void tAdd_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow item = currentItem();
                if (item == null) return;
                // Saves pending edits first, because loadMeas below replaces dtMeas and would drop
                // them.
                doSave();
                cdM.addEstMeas((byte)ItemIN, item["ItemId"].ToString(), null, item["Occurs"].ToString());
                updItemQty(item);
                loadMeas();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tAdd_Click");
            }
        }

        private void tDelRow_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow item = currentItem();
                // Same index check as in currentItem. The row is deleted in the database by its ID
                // and the grid is reloaded. No doSave runs here, so unsaved edits in other rows
                // are replaced by the reload.
                if (item == null || dgMeas.CurrentRow == null || dgMeas.CurrentRow.Index >= dtMeas.Rows.Count) return;
                cdM.delEstMeasRow(Convert.ToInt64(dtMeas.Rows[dgMeas.CurrentRow.Index]["ID"]));
                updItemQty(item);
                loadMeas();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tDelRow_Click");
            }
        }

        private void tDelAll_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow item = currentItem();
                if (item == null) return;
                // With all rows gone, updItemQty takes its no-rows branch and leaves the item's
                // quantity as it was.
                cdM.delEstMeasItemID((byte)ItemIN, item["ItemId"].ToString(), item["Occurs"].ToString());
                updItemQty(item);
                loadMeas();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tDelAll_Click");
            }
        }

        /// <summary>
        /// Copies the measurements of the item chosen in cbFrom onto the selected item.
        /// </summary>
        private void tCopy_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow item = currentItem();
                if (item == null || cbFrom.SelectedIndex < 0) return;
                // This index is valid because loadItems filled cbFrom in dtItems order.
                DataRow from = dtItems.Rows[cbFrom.SelectedIndex];
                // The target row's ID is passed along. This handler calls only doTotals, not
                // updItemQty.
                cdM.doCopyMeasOfAnother(from["ItemId"].ToString(), item["ItemId"].ToString(), from["Occurs"].ToString(), item["Occurs"].ToString(),
                    (byte)ItemIN, GlobalClass.cnEstCurrent, Convert.ToInt64(item["ID"]));
                frmEstItems.doTotals();
                loadMeas();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tCopy_Click");
            }
        }

        private void tMult_Click(object sender, EventArgs e)
        {
            try
            {
                double multBy;
                // Text that does not parse ends the method with no message and no change.
                if (!double.TryParse(txtMult.Text, out multBy)) return;
                // Edits are saved first so the multiplication works on stored values.
                doSave();
                // Receives only ItemIN and the factor, not the current item.
                cdM.doMultQtyInMeas((byte)ItemIN, multBy);
                frmEstItems.doTotals();
                loadMeas();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tMult_Click");
            }
        }

        private void tExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Saves first so the workbook reflects the grid's pending edits.
                doSave();
                clsToExcelM xl = new clsToExcelM();
                xl.xlMeasExp((byte)ItemIN);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tExport_Click");
            }
        }

        private void tPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Same order as export: save first, then build the print workbook.
                doSave();
                clsToExcelM xl = new clsToExcelM();
                xl.xlMeas2Print((byte)ItemIN);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tPrint_Click");
            }
        }

        private void tImport_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog whether or not a file is chosen.
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Filter = "Excel (*.xls;*.xlsx)|*.xls;*.xlsx|All files (*.*)|*.*";
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        doImport(ofd.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tImport_Click");
            }
        }

        /// <summary>
        /// The rows read from the workbook are added to the items' measurements; each item's
        /// quantity then follows its rows.
        /// </summary>
        private void doImport(string fileName)
        {
            clsToExcelM xl = new clsToExcelM();
            xl.xlMeasImp((byte)ItemIN, fileName);
            // Every item is recomputed, since xlMeasImp returns nothing that says which items
            // changed. Items left without rows keep their quantity.
            foreach (DataRow item in dtItems.Rows)
            {
                updItemQty(item);
            }
            // Reloads after the quantities are updated, so the grid shows the current item's
            // imported rows.
            loadMeas();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
