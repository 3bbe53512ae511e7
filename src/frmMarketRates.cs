/*
 * Lets the user view and edit market rates per location in a grid, then save, print, export or
 * import them. Loading builds fixed grid columns first; every later method reaches cells by column
 * index (0 code through 9 DSR rate, 10 hidden LocID, 11 hidden unbound check box). Picking a
 * location or a category radio button reloads the grid through loadGridView, which also flags rows
 * whose net rate differs from the DSR rate. Editing a cell recomputes that row's net rate, ticks
 * its hidden column 11 and enables both save buttons. doSave writes back only ticked rows, and
 * closing or switching category offers to save while bSave is enabled.
 */
using System;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmMarketRates : Form
    {
        /// <summary>
        /// Location whose rates are shown; refreshed from cbLoc.SelectedValue by the location
        /// change, category, export and import handlers before they use it.
        /// </summary>
        private long locID = 0;
        
        public frmMarketRates()
        {
            InitializeComponent();
        }

        private void frmMarketRates_Load(object sender, EventArgs e)
        {
            try
            {
                // Columns must exist before any load, because gstHead, makeBold, doSave and the
                // edit handler reach cells by index 4 to 11.
                makeGridView();
                cDataGridV dgv = new cDataGridV();
                dgv.doDGWFormat(dataGridView1);

                // Binding the locations here can trigger cbLoc_SelectedIndexChanged, which does
                // the first grid load for the selected location.
                getLoc();

                // Both range combos in the print panel list the same material IDs, each getting
                // its own list object.
                cEditItem editItem = new cEditItem();
                cbIDFrom.DataSource = editItem.listMaterialIDs();
                cbIDTo.DataSource = editItem.listMaterialIDs();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "frmMarketRates_Load");
            }
        }

        /// <summary>
        /// Defines the twelve columns in a fixed order. Their positions are what other methods
        /// index, so inserting or reordering a column shifts every index used in this class.
        /// </summary>
        private void makeGridView()
        {
            try
            {
                // Without this the bound tables would add their own columns and break the fixed
                // index layout.
                dataGridView1.AutoGenerateColumns = false;

                DataGridViewTextBoxColumn dgvc0 = new DataGridViewTextBoxColumn();
                dgvc0.DataPropertyName = "MatID";
                dgvc0.HeaderText = "Code";
                dgvc0.ValueType = typeof(string);
                dgvc0.Frozen = true;
                dgvc0.Width = 50;
                dgvc0.ReadOnly = true;
                dgvc0.DefaultCellStyle.BackColor = Color.LightGray;
                dataGridView1.Columns.Add(dgvc0);

                DataGridViewTextBoxColumn dgvc1 = new DataGridViewTextBoxColumn();
                dgvc1.DataPropertyName = "MatName";
                dgvc1.HeaderText = "Description";
                dgvc1.ValueType = typeof(string);
                dgvc1.Frozen = true;
                dgvc1.Width = 230;
                dgvc1.ReadOnly = true;
                dgvc1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgvc1.DefaultCellStyle.BackColor = Color.LightGray;
                dataGridView1.Columns.Add(dgvc1);

                DataGridViewTextBoxColumn dgvc2 = new DataGridViewTextBoxColumn();
                dgvc2.DataPropertyName = "NUnit";
                dgvc2.HeaderText = "";
                dgvc2.ValueType = typeof(double);
                dgvc2.Width = 40;
                dgvc2.ReadOnly = true;
                dgvc2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgvc2.DefaultCellStyle.BackColor = Color.LightGray;
                dataGridView1.Columns.Add(dgvc2);

                DataGridViewTextBoxColumn dgvc9 = new DataGridViewTextBoxColumn();
                dgvc9.DataPropertyName = "Unit";
                dgvc9.HeaderText = "Unit";
                dgvc9.ValueType = typeof(string);
                dgvc9.Width = 70;
                dgvc9.ReadOnly = true;
                dgvc9.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
                dgvc9.DefaultCellStyle.BackColor = Color.LightGray;
                dataGridView1.Columns.Add(dgvc9);

                // Columns 4 to 7 (base rate, discount, ED, VAT) are the only editable ones;
                // editing any of them fires the net rate recalculation.
                DataGridViewTextBoxColumn dgvc6 = new DataGridViewTextBoxColumn();
                dgvc6.DataPropertyName = "BP";
                dgvc6.HeaderText = "Base Rate";
                dgvc6.ValueType = typeof(double);
                dgvc6.Width = 90;
                dgvc6.DefaultCellStyle.Format = "N2";
                dgvc6.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns.Add(dgvc6);

                DataGridViewTextBoxColumn dgvc7 = new DataGridViewTextBoxColumn();
                dgvc7.DataPropertyName = "Discount";
                dgvc7.HeaderText = "Disc %";
                dgvc7.ValueType = typeof(double);
                dgvc7.Width = 60;
                dgvc7.DefaultCellStyle.Format = "N2";
                dgvc7.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns.Add(dgvc7);

                DataGridViewTextBoxColumn dgvc8 = new DataGridViewTextBoxColumn();
                dgvc8.DataPropertyName = "ED";
                dgvc8.HeaderText = "ED %";
                dgvc8.ValueType = typeof(double);
                dgvc8.Width = 50;
                dgvc8.DefaultCellStyle.Format = "N2";
                dgvc8.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns.Add(dgvc8);

                DataGridViewTextBoxColumn dgvc10 = new DataGridViewTextBoxColumn();
                dgvc10.DataPropertyName = "VAT";
                dgvc10.HeaderText = "VAT %";
                dgvc10.ValueType = typeof(double);
                dgvc10.Width = 60;
                dgvc10.DefaultCellStyle.Format = "N2";
                dgvc10.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns.Add(dgvc10);

                DataGridViewTextBoxColumn dgvc3 = new DataGridViewTextBoxColumn();
                dgvc3.DataPropertyName = "MktPrice";
                dgvc3.HeaderText = "Net Rate";
                dgvc3.ValueType = typeof(double);
                dgvc3.Width = 80;
                dgvc3.ReadOnly = true;
                dgvc3.DefaultCellStyle.Format = "N2";
                dgvc3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgvc3.DefaultCellStyle.BackColor = Color.LightGray;
                dataGridView1.Columns.Add(dgvc3);

                DataGridViewTextBoxColumn dgvc4 = new DataGridViewTextBoxColumn();
                dgvc4.DataPropertyName = "Price";
                dgvc4.HeaderText = "DSR Rate";
                dgvc4.ValueType = typeof(double);
                dgvc4.Width = 80;
                dgvc4.DefaultCellStyle.Format = "N2";
                dgvc4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgvc4.ReadOnly = true;
                dgvc4.DefaultCellStyle.BackColor = Color.LightGray;
                dataGridView1.Columns.Add(dgvc4);
                
                // Column 10 carries the row's LocID, which doSave parses as a long and passes as
                // the first argument to updateMktPrice.
                DataGridViewTextBoxColumn dgvc5 = new DataGridViewTextBoxColumn();
                dgvc5.DataPropertyName = "LocID";
                dgvc5.HeaderText = "LocID";
                dgvc5.ValueType = typeof(int);
                dgvc5.Visible = false;
                dgvc5.Width = 60;
                dgvc5.ReadOnly = true;
                dataGridView1.Columns.Add(dgvc5);

                // Column 11 has no DataPropertyName, so it is not bound. It serves as a per-row
                // changed flag set by the edit handler and read by doSave, and it is cleared on
                // every reload.
                DataGridViewCheckBoxColumn sc = new DataGridViewCheckBoxColumn();
                sc.Width = 30;
                sc.Visible = false;
                dataGridView1.Columns.Add(sc);

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "makeGridView");
            }
        }
        
        /// <summary>
        /// Same display path as loadGridView but fills the grid from getChangeRates and does not
        /// call doAddMissingMat2MR or filter by category.
        /// </summary>
        private void loadChGridView()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Clearing the source first drops the old rows, including their column 11 flags,
                // before the new table is bound.
                dataGridView1.DataSource = null;

                cMktRates mktRate = new cMktRates();
                dataGridView1.DataSource = mktRate.getChangeRates(locID);
                gstHead ();
                lblRows.Text = "Rows : " + dataGridView1.Rows.Count.ToString();
                makeBold();
                Cursor.Current = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "loadChGridView");
            }
        }

        /// <summary>
        /// typ is the category code from doSel: 0 all, 1 machinery, 2 labour, 4 carriage, 5
        /// materials.
        /// </summary>
        private void loadGridView(byte typ)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                dataGridView1.DataSource = null;
                cEditItem eitem = new cEditItem();
                // Runs for the current location before the rates are read, so the fetched table
                // reflects whatever this call changes.
                eitem.doAddMissingMat2MR(locID);

                cMktRates mktRate = new cMktRates();
                dataGridView1.DataSource = mktRate.getMarketRates(locID, typ);
                gstHead();
                lblRows.Text = "Rows : " + dataGridView1.Rows.Count.ToString();
                makeBold();
                Cursor.Current = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "loadGridView");
            }
        }

        /// <summary>
        /// cbVat is the "Non-GST" box. When checked, the ED column is shown and column 7 is
        /// labelled VAT; otherwise ED is hidden and the same column 7 data is labelled GST.
        /// </summary>
        private void gstHead()
        { 
            if (cbVat.Checked)
            {
                dataGridView1.Columns[6].Visible = true;
                dataGridView1.Columns[7].HeaderText = "VAT %";
            }
            else
            {
                dataGridView1.Columns[6].Visible = false;
                dataGridView1.Columns[7].HeaderText = "GST %";
            }
        }

        /// <summary>
        /// Both the toolbar Save and btnSave are wired here; both are disabled after saving until
        /// the next cell edit.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            doSave();

            bSave.Enabled = false;
            btnSave.Enabled = false;
        }

        /// <summary>
        /// Walks every grid row but writes only rows whose column 11 flag is true. Values are
        /// re-parsed from the cells, so each saved rate is the one last shown.
        /// </summary>
        private void doSave()
        {
            try
            {
                cMktRates mktRates = new cMktRates();

                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    double bp, disc, ed, vat, nsRate;

                    // Column 10 holds the LocID, not a material ID; it becomes the first long
                    // argument of updateMktPrice, and column 0 supplies the material code.
                    string mIDS = r.Cells[10].Value.ToString();
                    string mID = r.Cells[0].Value.ToString();

                    // Convert.ToBoolean turns an unset check-box value into false, so rows that
                    // were never edited are skipped.
                    if (Convert.ToBoolean(((DataGridViewCheckBoxCell)r.Cells[11]).Value) == true)
                    {
                        bp = double.Parse(r.Cells[4].Value.ToString());
                        disc = double.Parse(r.Cells[5].Value.ToString());
                        ed = double.Parse(r.Cells[6].Value.ToString());
                        vat = double.Parse(r.Cells[7].Value.ToString());
                        nsRate = double.Parse(r.Cells[8].Value.ToString());
                        
                        mktRates.updateMktPrice(
                                                long.Parse(mIDS),
                                                mID,
                                                nsRate, 
                                                bp,
                                                disc,
                                                ed,
                                                vat);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "bSave_Click");
            }
        }

        /// <summary>
        /// With no locations, both print entry points are disabled, since printing reads
        /// cbLoc.SelectedValue.
        /// </summary>
        private void getLoc()
        {
            try
            {
                cMktRates mktRate = new cMktRates();
                cbLoc.DataSource = mktRate.getLocations();
  
                if (cbLoc.Items.Count <= 0)
                {
                    bPrint.Enabled = false;
                    btnRep.Enabled = false;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "getLoc");
            }
        }

        private void bBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bOpen_Click(object sender, EventArgs e)
        {
            try
            {
                locID = long.Parse(cbLoc.SelectedValue.ToString());
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "bOpen_Click");
            }
        }

        /// <summary>
        /// Recalculates the net rate in column 8 from columns 4 to 7 after any edit, marks the row
        /// changed and enables saving.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow r = dataGridView1.Rows[e.RowIndex];

                // Salmon on column 8 is the same marker makeBold uses for rates that differ from
                // the DSR rate.
                r.Cells[8].Style.BackColor = Color.LightSalmon;
                
                r.Cells[11].Value = true;

                double r2;

                double bp = double.Parse(r.Cells[4].Value.ToString());
                double disc = double.Parse(r.Cells[5].Value.ToString());
                double ed = double.Parse(r.Cells[6].Value.ToString());
                double vat = double.Parse(r.Cells[7].Value.ToString());

                // Discount is taken off, then ED and VAT are added in turn. Example: base 100,
                // disc 10, ED 0, VAT 18 gives 100 × 0.90 × 1.00 × 1.18 = 106.2.
                r2 = bp * ((100 - disc) / 100) * ((100 + ed) / 100) * ((100 + vat) / 100);
                r.Cells[8].Value = r2;

                bSave.Enabled = true;
                btnSave.Enabled = true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "dataGridView1_CellEndEdit");
            }
        }

        /// <summary>
        /// bSave.Enabled stands for unsaved edits. Yes saves then closes, No closes without saving,
        /// and Cancel keeps the form open.
        /// </summary>
        private void frmMarketRates_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bSave.Enabled == true)
            {
                DialogResult res = MessageBox.Show(
                    this, 
                    "Do you want to save changes", 
                    "Save", 
                    MessageBoxButtons.YesNoCancel, 
                    MessageBoxIcon.Question, 
                    MessageBoxDefaultButton.Button1);

                if (res == DialogResult.Cancel)
                {
                    e.Cancel = true;
                } 
                else if (res == DialogResult.Yes)
                {
                    doSave();
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = false;
                }
            }
        }
                
        /// <summary>
        /// Every location change resets the category to All and reloads with code 0.
        /// </summary>
        private void cbLoc_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbLoc.Items.Count > 0)
            {
                locID = long.Parse(cbLoc.SelectedValue.ToString());
            }

            rbAll.Checked = true;
            loadGridView(0);
        }

        private void btnCancelPrint_Click(object sender, EventArgs e)
        {
            enablePrint(false);
        }
                
        /// <summary>
        /// With "Select All" checked, the range defaults to 1 through 10000000; otherwise both
        /// combo texts must parse as integers with To not below From. Example: From 25, To 10 is
        /// rejected.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            int idFrom = 1, idTo = 10000000;
            if (cbAll.Checked == false)
            {
                if (!int.TryParse(cbIDFrom.Text, out idFrom) || !int.TryParse(cbIDTo.Text, out idTo) || idTo < idFrom)
                {
                    MessageBox.Show(this, "Please enter a valid range of material IDs", "Invalid",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            Cursor.Current = Cursors.WaitCursor;
            // Wide format picks eMarketRateMat2 when Non-GST is checked and eMarketRateMat20 when
            // not; the narrow format always uses eMarketRateMat. The choice is stored in
            // GlobalClass.ReportNo before frmShowReport is created.
            if (cbWide.Checked == true)
            {
                if (cbVat.Checked == true)
                    GlobalClass.ReportNo = (int)GlobalClass.Reports.eMarketRateMat2;
                else
                    GlobalClass.ReportNo = (int)GlobalClass.Reports.eMarketRateMat20;
            }
            else
                GlobalClass.ReportNo = (int)GlobalClass.Reports.eMarketRateMat;

            frmShowReport show = new frmShowReport();
            show.locid = cbLoc.SelectedValue.ToString();
            show.locName = cbLoc.Text;
            show.idFrom = idFrom.ToString();
            show.idTo = idTo.ToString();
            // showAll is only ever set to true here; when the box is unchecked it keeps whatever
            // default frmShowReport has.
            if (cbAll.Checked == true)
                show.showAll = true;

            show.ShowDialog();
            Cursor.Current = Cursors.Default;
        }
                
        private void bPrint_Click(object sender, EventArgs e)
        {
            enablePrint(true);
        }
        /// <summary>
        /// Offers to save pending edits (Yes or No only), then clears the save buttons either way,
        /// so declining discards the edits when the grid reloads.
        /// </summary>
        private void doSel(byte typeNo)
        {
            try
            {
                if (bSave.Enabled == true)
                {
                    DialogResult res = MessageBox.Show(this, "Do you want to save ", "Save", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (res == DialogResult.Yes)
                    {
                        doSave();
                    }
                }
                bSave.Enabled = false;
                btnSave.Enabled = false;

                // Skips the reload when there are no locations, since SelectedValue would have
                // nothing to parse.
                if (cbLoc.Items.Count > 0)
                {
                    locID = long.Parse(cbLoc.SelectedValue.ToString());
                    loadGridView(typeNo);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "doSel");
            }
        }

        /// <summary>
        /// Switches between the print panel and the rest of the form. The toolbar is disabled
        /// instead of hidden, so its Print button cannot be used again while the panel is open;
        /// only Cancel or Print in the panel brings the grid back.
        /// </summary>
        private void enablePrint(bool enable)
        {
            pnlPrint.Visible = enable;
            toolStrip1.Enabled = !enable;
            dataGridView1.Visible = !enable;
            btnRep.Visible = !enable;
            btnSave.Visible = !enable;
            bViewCh.Visible = !enable;
            btnCh2Excel.Visible = !enable;
            btnRep1.Visible = !enable;
            btnClose.Visible = !enable;
            cbLoc.Visible = !enable;
            lblLoc.Visible = !enable;
            rbAll.Visible = !enable;
            rbMachinery.Visible = !enable;
            rbMat.Visible = !enable;
            rbLabour.Visible = !enable;
            rbCarriage.Visible = !enable;
            btn2Excel.Visible = !enable;
            btnFromExl.Visible = !enable;
            cbVat.Visible = !enable;
        }

        private void rbAll_Click(object sender, EventArgs e)
        {
            doSel(0);
        }

        private void rbMat_Click(object sender, EventArgs e)
        {
            doSel(5);
        }

        private void rbLabour_Click(object sender, EventArgs e)
        {
            doSel(2);
        }

        private void rbCarriage_Click(object sender, EventArgs e)
        {
            doSel(4);
        }

        private void rbMachinery_Click(object sender, EventArgs e)
        {
            doSel(1);
        }

        /// <summary>
        /// Exports the selected location's rates with clsToExcel.xlNSItems using mode 3;
        /// btnCh2Excel_Click uses mode 4 for the changed rates.
        /// </summary>
        private void btn2Excel_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            clsToExcel xl = new clsToExcel();
            locID = long.Parse(cbLoc.SelectedValue.ToString());
            xl.xlNSItems(3, locID);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sets the import form's flags so that only matRatesofLoc is true, and hands it the
        /// current location.
        /// </summary>
        private void btnFromExl_Click(object sender, EventArgs e)
        {
            frmFromExcel frm = new frmFromExcel();
            frm.nsItems = false;
            frm.matRates = false;
            frm.matRatesofLoc = true;
            locID = long.Parse(cbLoc.SelectedValue.ToString());
            frm.LocID = locID;
            // The MDI parent is read before Close. Close raises FormClosing, so pending edits are
            // offered for saving; Show still runs after Close returns, even if that prompt was
            // cancelled.
            frm.MdiParent = Form.ActiveForm;
            Close();
            frm.Show();
        }

        /// <summary>
        /// Only the ED column and the column 7 header change; the rates themselves are not
        /// reloaded.
        /// </summary>
        private void cbVat_Click(object sender, EventArgs e)
        {
            gstHead();
        }

        /// <summary>
        /// Marks column 8 salmon wherever the net rate differs from the DSR rate in column 9. Text
        /// that fails to parse counts as 0, and the comparison is exact, so 10.0 and 10.001 differ.
        /// </summary>
        private void makeBold()
        {
            try
            {
                double d1, d2;
                string t1, t2;
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    d1 = 0;
                    d2 = 0;
                    t1 = r.Cells[8].Value.ToString();
                    t2 = r.Cells[9].Value.ToString();
                    double.TryParse(t1, out d1);
                    double.TryParse(t2, out d2);

                    // Only mismatches are coloured; matching cells keep their default style.
                    if (d1.Equals (d2) == false)
                    {
                        r.Cells[8].Style.BackColor = Color.LightSalmon;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "makeBold");
            }
        }

        private void bViewCh_Click(object sender, EventArgs e)
        {
            loadChGridView();
        }

        private void btnCh2Excel_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            clsToExcel clExl = new clsToExcel();
            locID = long.Parse(cbLoc.SelectedValue.ToString ());
            clExl.xlNSItems(4, locID);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Prints the changes report for the whole ID range (1 through 10000000), without reading
        /// the range combos. The print panel's "Select All" box still decides showAll.
        /// </summary>
        private void btnRep1_Click(object sender, EventArgs e)
        {
            int idFrom = 1, idTo = 10000000;
            Cursor.Current = Cursors.WaitCursor;
            GlobalClass.ReportNo = (int)GlobalClass.Reports.eMarketRateMatCh;

            frmShowReport show = new frmShowReport();
            show.locid = cbLoc.SelectedValue.ToString();
            show.locName = cbLoc.Text;
            show.idFrom = idFrom.ToString();
            show.idTo = idTo.ToString();
            if (cbAll.Checked == true)
                show.showAll = true;

            show.ShowDialog();
            Cursor.Current = Cursors.Default;
        }
    }
}
