/*
 * Lets the user pick database items, sub-head by sub-head or by a search, and copies them into the
 * current estimate table named by GlobalClass.tableEstItems. Choosing a sub-head row loads its
 * items into dgItems; ticking, Select All or Add Current Item to List queues a row's SortID,
 * ItemID and LeadType at the same index in three hidden-or-visible list boxes. doSave walks that
 * queue and adds each item, with its intermediate sub-heads, either after the last row or at
 * SNOtoInsertAt. After every save the serial numbers are rebuilt by cdSLNOEO.makeSlNoWo and
 * makeBold recolors the grid. The dgItems code reads cells by position, so it depends on the
 * column order that makeItems builds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlServerCe;

namespace Esta14
{
    public partial class frmAddDBItemsEO : Form
    {
        /// <summary>
        /// Insert position set by the caller before the form loads; it is shown on btnInsert and
        /// parsed as an integer only on the Insert path.
        /// </summary>
        public string SNOtoInsertAt = "0";
        /// <summary>
        /// ItemID of the sub-head whose items are in dgItems; it starts empty, so the first
        /// sub-head selection always loads.
        /// </summary>
        private string lastGroup = "";
        public frmAddDBItemsEO()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Columns must be added before either grid is bound because AutoGenerateColumns is off, so
        /// the order is build columns, format, then load the sub-heads.
        /// </summary>
        private void frmAddDBItemsEO_Load(object sender, EventArgs e)
        {
            try
            {
                btnInsert.Text = "Insert @ " + SNOtoInsertAt;
                dgSubHeads.Enabled = false;
                dgItems.Enabled = false;
                myDataAccess mda = new myDataAccess();
                // makeSubHeads must come before loadSubHeads, or the bound grid would show no
                // columns.
                makeSubHeads();
                cDataGridV cdgv = new cDataGridV();
                cdgv.doDGWFormat(dgSubHeads);
                makeItems();
                cdgv.doDGWFormat(dgItems);

                loadSubHeads();
                cTenderers ct = new cTenderers();
                ct.getEstParams();
                lblNameOfWork.Text = GlobalClass.NameOfWork;
                dgSubHeads.Enabled = true;
                dgItems.Enabled = true;
                lblEst.BackColor = Color.LightSalmon;
                lblEst1.BackColor = Color.LightSalmon;
                lblExt.BackColor = Color.LightPink;

                // When adding to the extra-items table, the "Already selected" legend is hidden,
                // while lblExt stays visible.
                if (GlobalClass.tableEstItems == "ExtraItems")
                {
                    lblEst1.Visible = false;
                }

            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "frmAddDBItemsEO_Load"); }
        }
        /// <summary>
        /// Builds the four sub-head columns; column 1 holds the ItemID that
        /// dgSubHeads_SelectionChanged passes on as the group ID.
        /// </summary>
        private void makeSubHeads()
        {
            try
            {
                dgSubHeads.DataSource = null;
                dgSubHeads.AutoGenerateColumns = false;

                DataGridViewTextBoxColumn dgvCol0 = new DataGridViewTextBoxColumn();
                dgvCol0.DataPropertyName = "SortID";
                dgvCol0.Visible = false;
                dgSubHeads.Columns.Add(dgvCol0);

                DataGridViewTextBoxColumn dgvCol1 = new DataGridViewTextBoxColumn();
                dgvCol1.DataPropertyName = "ItemID";
                dgvCol1.HeaderText = "NO.";
                dgvCol1.ValueType = System.Type.GetType("System.String");
                dgvCol1.Width = 30;
                dgSubHeads.Columns.Add(dgvCol1);

                DataGridViewTextBoxColumn dgvCol2 = new DataGridViewTextBoxColumn();
                dgvCol2.DataPropertyName = "EFDescr";
                dgvCol2.HeaderText = "SUB HEAD";
                dgvCol2.ValueType = System.Type.GetType("System.String");
                dgvCol2.Width = 220;
                dgvCol2.ReadOnly = true;
                dgSubHeads.Columns.Add(dgvCol2);

                DataGridViewCheckBoxColumn dgvCbCol0 = new DataGridViewCheckBoxColumn();
                dgvCbCol0.DataPropertyName = "SrItem";
                dgvCbCol0.Visible = false;
                dgSubHeads.Columns.Add(dgvCbCol0);

            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "makeSubHeads"); }
        }
        /// <summary>
        /// Builds twelve columns whose positions the rest of the form uses: 0 tick box (unbound), 1
        /// SortID, 2 ItemID, 3 EFDescr, 4 Price, 5 GorI, 6 SrItem, 7 LeadType, 8 Already, 9 NUnit,
        /// 10 EUnit, 11 CSNO. Reordering or inserting a column shifts every Cells[n] read below.
        /// </summary>
        private void makeItems()
        {
            try
            {
                dgItems.AutoGenerateColumns = false;

                // This tick box has no DataPropertyName, so its values are held only in the grid
                // and are lost whenever the grid is rebound.
                DataGridViewCheckBoxColumn dgvCbCol0 = new DataGridViewCheckBoxColumn();
                dgvCbCol0.Width = 30;
                dgItems.Columns.Add(dgvCbCol0);

                DataGridViewTextBoxColumn dgvCol0 = new DataGridViewTextBoxColumn();
                dgvCol0.DataPropertyName = "SortID";
                dgvCol0.Visible = false;
                dgItems.Columns.Add(dgvCol0);

                DataGridViewTextBoxColumn dgvCol1 = new DataGridViewTextBoxColumn();
                dgvCol1.DataPropertyName = "ItemID";
                dgvCol1.HeaderText = "DSR No";
                dgvCol1.ValueType = System.Type.GetType("System.String");
                dgvCol1.Width = 70;
                dgItems.Columns.Add(dgvCol1);

                DataGridViewTextBoxColumn dgvCol2 = new DataGridViewTextBoxColumn();
                dgvCol2.DataPropertyName = "EFDescr";
                dgvCol2.HeaderText = "Description";
                dgvCol2.ValueType = System.Type.GetType("System.String");
                dgvCol2.Width = 220;
                dgvCol2.ReadOnly = true;
                dgvCol2.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgItems.Columns.Add(dgvCol2);

                DataGridViewTextBoxColumn dgvCol3 = new DataGridViewTextBoxColumn();
                dgvCol3.DataPropertyName = "Price";
                dgvCol3.HeaderText = "Rate";
                dgvCol3.ValueType = System.Type.GetType("System.Double");
                dgvCol3.Width = 60;
                dgvCol3.DefaultCellStyle.Format = "N2";
                dgvCol3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgvCol3.ReadOnly = true;
                dgItems.Columns.Add(dgvCol3);

                DataGridViewTextBoxColumn dgvCol4 = new DataGridViewTextBoxColumn();
                dgvCol4.DataPropertyName = "GorI";
                dgvCol4.ValueType = System.Type.GetType("System.Int32");
                dgvCol4.Width = 10;
                dgvCol4.Visible = false;
                dgItems.Columns.Add(dgvCol4);

                DataGridViewCheckBoxColumn dgvCbCol1 = new DataGridViewCheckBoxColumn();
                dgvCbCol1.HeaderText = "SR";
                dgvCbCol1.Width = 30;
                dgvCbCol1.DataPropertyName = "SrItem";
                dgvCbCol1.Visible = false;
                dgItems.Columns.Add(dgvCbCol1);

                DataGridViewTextBoxColumn dgvCol5 = new DataGridViewTextBoxColumn();
                dgvCol5.DataPropertyName = "LeadType";
                dgvCol5.ValueType = System.Type.GetType("System.Int32");
                dgvCol5.Visible = false;
                dgItems.Columns.Add(dgvCol5);

                // The Already column takes "E" or "X" from makeBold and is read by item when
                // adding to extra items.
                DataGridViewTextBoxColumn dgvCol6 = new DataGridViewTextBoxColumn();
                dgvCol6.DataPropertyName = "Already";
                dgvCol6.ValueType = System.Type.GetType("System.String");
                dgvCol6.Visible = false;
                dgItems.Columns.Add(dgvCol6);

                DataGridViewTextBoxColumn dgvCol7 = new DataGridViewTextBoxColumn();
                dgvCol7.DataPropertyName = "NUnit";
                dgvCol7.HeaderText = "";
                dgvCol7.ValueType = System.Type.GetType("System.Double");
                dgvCol7.Width = 30;
                dgvCol7.ReadOnly = true;
                dgvCol7.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgItems.Columns.Add(dgvCol7);

                DataGridViewTextBoxColumn dgvCol8 = new DataGridViewTextBoxColumn();
                dgvCol8.DataPropertyName = "EUnit";
                dgvCol8.HeaderText = "Unit";
                dgvCol8.ValueType = System.Type.GetType("System.String");
                dgvCol8.Width = 50;
                dgvCol8.ReadOnly = true;
                dgvCol8.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
                dgItems.Columns.Add(dgvCol8);
                // CSNO is read by makeBold; a value above zero paints the row LightBlue, the same
                // color as the correction-slip legend label6.
                DataGridViewTextBoxColumn dgvCol9 = new DataGridViewTextBoxColumn();
                dgvCol9.DataPropertyName = "CSNO";
                dgvCol9.ValueType = System.Type.GetType("System.Int32");
                dgvCol9.Width = 20;
                dgvCol9.Visible = false;
                dgItems.Columns.Add(dgvCol9);
                
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "makeItems"); }
        }
        private void loadSubHeads()
        {
            try
            {
                dgSubHeads.DataSource = null;
                myDataAccess mda = new myDataAccess();
                dgSubHeads.DataSource = mda.getSubHeads();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "loadSubHeads"); }
        }
        /// <summary>
        /// Rebinds dgItems to the items of one sub-head; makeBold then runs again because the row
        /// styles and the Already marks are not part of the data.
        /// </summary>
        private void loadItems(string groupID)
        {
            try
            {
                dgItems.DataSource = null;
                dgItems.AutoGenerateColumns = false;
                myDataAccess mda = new myDataAccess();
                dgItems.DataSource = mda.getItems4Add(groupID);

                makeBold();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "loadItems"); }
        }
        /// <summary>
        /// Same as loadItems, but the rows come from a text search; rDesc.Checked tells
        /// getItems4AddLike whether to match descriptions or ItemIDs.
        /// </summary>
        private void loadItemsLike(string itemIDLike)
        {
            try
            {
                dgItems.DataSource = null;
                dgItems.AutoGenerateColumns = false;
                myDataAccess mda = new myDataAccess();
                dgItems.DataSource = mda.getItems4AddLike(itemIDLike, rDesc.Checked);

                makeBold();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "loadItems"); }
        }

        /// <summary>
        /// EndEdit commits a tick that is still being edited, which fires CellEndEdit and queues
        /// that row before doSave reads the list. Saving then appends, renumbers the serial numbers
        /// and recolors the rows to show what is now in the estimate.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            dgItems.EndEdit();
            doSave(false);
            cdSLNOEO cdsl = new cdSLNOEO();
            cdsl.makeSlNoWo();
            makeBold();
        }
        /// <summary>
        /// bInsert selects insert-at-position rather than append mode; the three list boxes are
        /// read as parallel lists, so index i in lbItemID and lbLead describes one item.
        /// </summary>
        private void doSave(bool bInsert)
        {
            try
            {
                cdCopyItem cd = new cdCopyItem();
                Cursor.Current = Cursors.WaitCursor;
                string txt, txt1;
                int LeadType = 0;
                for (int i = 0; i <= (lbItemID.Items.Count - 1); i++)
                {
                    txt = lbItemID.Items[i].ToString();
                    txt1 = lbLead.Items[i].ToString();
                    LeadType = System.Convert.ToInt16(txt1);
                    // Rows with a LeadType above zero are always added. Other rows are skipped
                    // when ItemFound shows that their SortID is already in the current table for
                    // this sub-ID.
                    if (LeadType > 0)
                    {
                        addThisItem(txt, txt1, bInsert);
                    }
                    else
                    {
                        if (!ItemFound(txt))
                            addThisItem(txt, txt1, bInsert);
                    }
                }
                Cursor.Current = Cursors.Default;
                // Once every queued item is written, the queue and the ticks are cleared and both
                // save buttons are disabled, which also stops the close prompt from asking again.
                lbSortID.Items.Clear();
                lbItemID.Items.Clear();
                lbLead.Items.Clear();
                bSave.Enabled = false;
                btnSave.Enabled = false;
                clearTick();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "bSave_Click"); }
        }
        private void bBack_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// For each row, reads CSNO (cell 11) and GorI (cell 5) through FormattedValue and parses
        /// them as integers. Rows with GorI below 5 are shown bold and cannot be ticked; rows with
        /// GorI 5 or more are looked up in EstItems and ExtraItems and colored to match the legend.
        /// </summary>
        private void makeBold()
        {
            try
            {
                cdCopyItem cd = new cdCopyItem();
                foreach (DataGridViewRow dgvr in dgItems.Rows)
                {
                    string GorI = dgvr.Cells[11].FormattedValue as string;
                    int gI = int.Parse(GorI);
                    if (gI > 0)
                    {
                        dgvr.DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                    string abc = dgvr.Cells[5].FormattedValue as string;
                    int nd = int.Parse(abc);
                    bool bIt = false;
                    if (nd < 5)
                    {
                        dgvr.Cells[2].Style.Font = new Font(dgItems.DefaultCellStyle.Font.FontFamily,
                            dgItems.DefaultCellStyle.Font.Size, FontStyle.Bold);
                        dgvr.Cells[3].Style.Font = new Font(dgItems.DefaultCellStyle.Font.FontFamily,
                            dgItems.DefaultCellStyle.Font.Size, FontStyle.Bold);
                        dgvr.Cells[0].ReadOnly = true;
                    }
                    else
                    {
                        // Cell 1 is SortID, although the local is named ItemID; that value is what
                        // cd.ItemFound checks.
                        string ItemID = dgvr.Cells[1].Value.ToString();
                        bIt = cd.ItemFound(ItemID, "EstItems", "1");
                        if (bIt)
                        {
                            dgvr.DefaultCellStyle.BackColor = Color.LightSalmon;
                            dgvr.Cells[8].Value = "E";
                        }
                        // The ExtraItems check runs second, so a row found in both tables ends up
                        // LightPink with "X".
                        bIt = cd.ItemFound(ItemID, "ExtraItems", "1");
                        if (bIt)
                        {
                            dgvr.DefaultCellStyle.BackColor = Color.LightPink;
                            dgvr.Cells[8].Value = "X";
                        }
                    }
                }

            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "makeBold"); }
        }
        /// <summary>
        /// Rebinding a grid also raises SelectionChanged, so loading is skipped when the selected
        /// sub-head ID equals lastGroup; this keeps the item grid and its ticks from being rebuilt
        /// for the same group.
        /// </summary>
        private void dgSubHeads_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgSubHeads.Rows.Count > 0)
                {
                DataGridViewRow dgvr = dgSubHeads.CurrentRow;
                string gID = dgvr.Cells[1].Value as string;
                if (!lastGroup.Equals(gID))
                {
                    lastGroup = gID;
                    loadItems(gID);
                }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "dgSubHeads_SelectionChanged"); }
        }
        /// <summary>
        /// Commits a cell as soon as it is dirty, so a tick box value is stored without the user
        /// leaving the cell.
        /// </summary>
        private void dgItems_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgItems.IsCurrentCellDirty)
            {
                dgItems.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        /// <summary>
        /// Linear scan of the queued ItemIDs, matched by exact string; it keeps the same item from
        /// being queued twice.
        /// </summary>
        private bool alreadyAdded(string iid)
        {
            bool bDup = false;
            for (int i = 0; i <= (lbItemID.Items.Count - 1); i++)
            {
                if (iid == lbItemID.Items[i].ToString())
                {
                    bDup = true;
                }
            }
            return bDup;
        }
        /// <summary>
        /// Removes the same index from all three list boxes so that they stay aligned; only
        /// lbItemID is visible, so its selection drives the removal.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            int sel = lbItemID.SelectedIndex;
            if (lbItemID.SelectedIndex >= 0)
            {
                lbSortID.Items.RemoveAt(sel);
                lbItemID.Items.RemoveAt(sel);
                lbLead.Items.RemoveAt(sel);
            }
            else
            {
                MessageBox.Show(this, "Please select Item ID to delete", "Delete",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// A queue that has not been saved (bSave enabled) prompts Yes/No/Cancel. Cancel keeps the
        /// form open, Yes saves in append mode and renumbers, and No closes without saving.
        /// </summary>
        private void frmAddDBItemsEO_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bSave.Enabled)
            {
                DialogResult dr = MessageBox.Show(this, "Do you want to save changes", "Save",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);

                if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (dr == DialogResult.Yes)
                {
                    doSave(false);
                    cdSLNOEO cdsl = new cdSLNOEO();
                    cdsl.makeSlNoWo();
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = false;
                }
            }
            // These flags are set by the caller; the chosen list form is opened as an MDI child of
            // the form active at closing time.
            if (blnShowEstItems)
            {
                frmEstItemsEO f = new frmEstItemsEO();
                f.MdiParent = Form.ActiveForm;
                f.Show();
            }
            if (blnShowExtItems)
            {
                frmExtraItems f = new frmExtraItems();
                f.MdiParent = Form.ActiveForm;
                f.Show();
            }
        }
        /// <summary>
        /// Queues one grid row. Only rows whose GorI (cell 5) is "5" and whose ItemID is not yet
        /// queued are added, and SortID, ItemID and LeadType (cells 1, 2 and 7) go to the three
        /// list boxes at the same index.
        /// </summary>
        private void item(DataGridViewRow r)
        {
            string lType = r.Cells[5].Value.ToString();
            string ItemID = r.Cells[2].Value.ToString();
            if (lType.Equals("5") && !alreadyAdded(ItemID))
            {
                string sortID = r.Cells[1].Value.ToString();
                string iD = r.Cells[2].Value.ToString();
                string liD = r.Cells[7].Value.ToString();

                bool bAddThis = true;
                // When the target is the extra-items table, rows marked "E" by makeBold, meaning
                // the item is already in EstItems, are not queued.
                if (GlobalClass.tableEstItems == "ExtraItems")
                {
                    if (r.Cells[8].Value.ToString() == "E")
                    bAddThis = false;
                }
                if (bAddThis)
                {
                    lbSortID.Items.Add(sortID);
                    lbItemID.Items.Add(iD);
                    lbLead.Items.Add(liD);
                }
            }
        }
        /// <summary>
        /// Toolbar form of btnSel: it ticks every selectable row and swaps itself for the Select
        /// None button.
        /// </summary>
        private void bAll_Click(object sender, EventArgs e)
        {
            doSel(true);
            bAll.Visible = false;
            bNone.Visible = true;
            btnSel.Text = "Select &None";
        }
        private void bNone_Click(object sender, EventArgs e)
        {
            doSel(false);
            bAll.Visible = true;
            bNone.Visible = false;
            btnSel.Text = "Select &All";
        }
        /// <summary>
        /// Deselecting unticks the rows and disables both save buttons, but leaves any queued
        /// entries in the list boxes.
        /// </summary>
        private void doSel(bool sel)
        {
            doSelectAll(sel);
            bSave.Enabled = sel;
            btnSave.Enabled = sel;
        }

        /// <summary>
        /// The caption toggles the mode. "Select &amp;All" has "All" at index 8, so it selects;
        /// after that the caption is "Select &amp;None", which has no "All", so the next click
        /// deselects.
        /// </summary>
        private void btnSel_Click(object sender, EventArgs e)
        {
            if (btnSel.Text.IndexOf("All") > 0)
            {
                doSel(true);
                btnSel.Text = "Select &None";
                bAll.Visible = false;
                bNone.Visible = true;
            }
            else
            {
                doSel(false);
                btnSel.Text = "Select &All";
                bAll.Visible = true;
                bNone.Visible = false;
            }
        }
        /// <summary>
        /// Only rows with GorI "5" are ticked or unticked, and only ticking queues them through
        /// item; rows already queued are skipped by alreadyAdded.
        /// </summary>
        private void doSelectAll(bool all)
        {
            string lType1;
            foreach (DataGridViewRow r in dgItems.Rows)
            {
                lType1 = r.Cells[5].FormattedValue as string;
                if (lType1 == "5")
                {
                    r.Cells[0].Value = all;
                    if (all)
                    {
                        item(r);
                    }
                }
            }
        }
        private void btnNew_Click(object sender, EventArgs e)
        {
            frmItemsNew frmItemsNew = new frmItemsNew();
            frmItemsNew.MdiParent = Form.ActiveForm;
            frmItemsNew.Show();
        }
        /// <summary>
        /// Runs after an edit of the current row. A ticked tick box queues the row; unticking does
        /// not take it out of the list, which only Del. from list or Clear list do.
        /// </summary>
        private void dgItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow r = dgItems.CurrentRow;
            if (System.Convert.ToBoolean(((DataGridViewCheckBoxCell)(r.Cells[0])).Value))
                {
                item(r);
                }
            }
        /// <summary>
        /// Editing is allowed only in the tick box column of rows with GorI 5; every other cell is
        /// cancelled. Starting an allowed edit enables both save buttons.
        /// </summary>
        private void dgItems_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string lType1 = dgItems.CurrentRow.Cells[5].FormattedValue as string;
            int lT = int.Parse(lType1);
            if (lT == 5)
            {
                if (e.ColumnIndex != 0)
                {
                    e.Cancel = true;
                }
                else
                {
                    bSave.Enabled = true;
                    btnSave.Enabled = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Empties all three list boxes together, keeping their indexes aligned; the grid ticks and
        /// the save buttons are left as they are.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            lbSortID.Items.Clear();
            lbItemID.Items.Clear();
            lbLead.Items.Clear();
        }
        /// <summary>
        /// Sets every tick box in the grid to false; it is used after a save so that the ticks
        /// match the emptied queue.
        /// </summary>
        private void clearTick()
        {
            foreach (DataGridViewRow r in dgItems.Rows)
            {
                r.Cells[0].Value = false;
            }
        }
        /// <summary>
        /// An empty search box leaves the current rows in place instead of reloading, so clearing
        /// the text keeps the last results.
        /// </summary>
        private void txtBeginWith_TextChanged(object sender, EventArgs e)
        {
            if (!txtBeginWith.Text.Equals(string.Empty))
            {
                loadItemsLike(txtBeginWith.Text);
            }
        }
        /// <summary>
        /// Queues the focused row without ticking it, only when its GorI is 5, and enables saving.
        /// </summary>
        private void btnAdd2List_Click(object sender, EventArgs e)
        {
            if (dgItems.Rows.Count > 0)
            {
                string lType1 = dgItems.CurrentRow.Cells[5].FormattedValue as string;
                int lT = int.Parse(lType1);
                if (lT == 5)
                {
                    DataGridViewRow r = dgItems.CurrentRow;
                    item(r);
                    bSave.Enabled = true;
                    btnSave.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Both the inline fields and the expanded pMore panel are cleared first, so an empty grid
        /// leaves them blank. Cells 2 and 3 hold ItemID and description.
        /// </summary>
        private void dgItems_SelectionChanged(object sender, EventArgs e)
        {
            txtFullDesc.Text = "";
            txtFocusID.Text = "";

            txtFullDesc1.Text = "";
            txtFocusID1.Text = "";
            if (dgItems.Rows.Count > 0)
            {
                txtFocusID.Text = dgItems.CurrentRow.Cells[2].Value.ToString();
                txtFocusID1.Text = dgItems.CurrentRow.Cells[2].Value.ToString();
                txtFullDesc.Text = dgItems.CurrentRow.Cells[3].Value.ToString();
                txtFullDesc1.Text = dgItems.CurrentRow.Cells[3].Value.ToString();
            }
        }

        /// <summary>
        /// Changing the search mode clears the search text; the TextChanged event that follows sees
        /// an empty box and does not reload.
        /// </summary>
        private void rItemID_CheckedChanged(object sender, EventArgs e)
        {
            txtBeginWith.Text = "";
        }

        private void bMore_Click(object sender, EventArgs e)
        {
            pMore.Visible = true;
            // pMore is added to Controls after most controls, so it sits behind them in z-order;
            // BringToFront is needed for it to cover the grids.
            pMore.BringToFront();
        }

        private void btnCloseMore_Click(object sender, EventArgs e)
        {
            pMore.Visible = false;
        }

        /// <summary>
        /// Counts rows in the current estimate table with this sub-ID and the SortID worked out
        /// from the ItemID, and returns true if there is at least one. On any error it shows a
        /// message and returns false, so the caller adds the item.
        /// </summary>
        private bool ItemFound(string ItemID)
        {
            object objCount;
            bool bIt = false;
            try
            {
                clsSortID sID = new clsSortID();
                string SortID;
                SortID = sID.SortID(ItemID);

                string sqlSt1 = "Select Count(*) Cnt From " + GlobalClass.tableEstItems +
                    " Where SubID = @SubID And SortID = @SortID";
                using (SqlCeCommand cmd1 = new SqlCeCommand(sqlSt1, GlobalClass.cnEstCurrent))
                {
                    cmd1.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    cmd1.Parameters.AddWithValue("SortID", SortID);

                    objCount = cmd1.ExecuteScalar();
                }
                int icnt2 = int.Parse(objCount.ToString());

                if (icnt2 > 0)
                {
                    bIt = true;
                }

            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "ItemFound"); }
            return bIt;
        }
        /// <summary>
        /// Writes one item to the current estimate table through cdCopyItemEO, reading from the
        /// Items table of the current DSR over a new connection to the master database. The serial
        /// number either comes after the current maximum or is SNOtoInsertAt, after the rows at or
        /// past that position are shifted up.
        /// </summary>
        private void addThisItem(string ItemID, string leadType, bool bInsert)
        {
            try
            {
                int SNo = 0;
                // In insert mode each item calls IncrItemNo again with the same position, so every
                // item in a batch is given that same SNo after a shift.
                if (bInsert)
                {
                    IncrItemNo(SNOtoInsertAt);
                    SNo = System.Convert.ToInt16(SNOtoInsertAt);
                }
                else
                {
                    SNo = NextSNo();
                }

                cdCopyItemEO t = new cdCopyItemEO();
                t.srcTable = "Items" + GlobalClass.DSR;
                string hd = "";
                // Adds each intermediate dotted prefix as a sub-head and skips the first segment
                // and the full ID. For "12.3.4": i=0 gives "12" (skipped), i=1 gives "12.3"
                // (added) and i=2 gives "12.3.4" (the item itself, skipped).
                string[] str1 = ItemID.Split(Convert.ToChar("."));
                SqlCeConnection cnTempEst = new SqlCeConnection(GlobalClass.cnsMaster);
                cnTempEst.Open();
                for (int i = 0; i <= str1.Length - 1; i++)
                {
                    if (i > 0) { hd = hd + "."; }
                    hd = hd + str1[i];
                    if (!hd.Equals(ItemID) && i > 0)
                    {
                        t.addSubHead(GlobalClass.tableEstItems, GlobalClass.subID, hd, cnTempEst, SNo);
                    }
                }
                // Lead items go through addLeadItem with their LeadType; all others go through
                // addItem with a fixed "1" argument.
                if (System.Convert.ToByte(leadType) > 0)
                {
                    t.addLeadItem(GlobalClass.tableEstItems, GlobalClass.subID, ItemID,
                        System.Convert.ToByte(leadType), cnTempEst, SNo);
                }
                else
                {
                    t.addItem(GlobalClass.tableEstItems, GlobalClass.subID, ItemID,
                        System.Convert.ToByte(leadType), cnTempEst, "1", SNo);
                }

                cnTempEst.Close();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "addThisItem"); }
        }
        /// <summary>
        /// Returns the largest C for this sub-ID plus one: a maximum of 7 gives 8, and no rows (a
        /// DBNull maximum) gives 1. If the query or the Int16 conversion fails, a message is shown
        /// and 0 is returned.
        /// </summary>
        private int NextSNo()
        {
            int sno = 0;
            try
            {
                object objCount;
                string sqlSt1 = "Select Max(C) Cnt From " + GlobalClass.tableEstItems +
                    " Where SubID = @SubID";
                using (SqlCeCommand cmd1 = new SqlCeCommand(sqlSt1, GlobalClass.cnEstCurrent))
                {
                    cmd1.Parameters.AddWithValue("SubId", GlobalClass.subID);

                    objCount = cmd1.ExecuteScalar();
                }
                if (!objCount.Equals(System.DBNull.Value))
                {
                    sno = System.Convert.ToInt16(objCount.ToString());
                }
                else
                {
                    sno = 0;
                }
                sno = sno + 1;
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "NextSNo"); }
            return sno;
        }

        /// <summary>
        /// Shifts every row of this sub-ID whose ItemNo is at or above the given value up by one,
        /// leaving that number free. With ItemNoFrom "4", rows 4, 5 and 6 become 5, 6 and 7.
        /// </summary>
        private void IncrItemNo(string ItemNoFrom)
        {
            try
            {
                string sqlSt = "Update " + GlobalClass.tableEstItems + " Set ItemNo = ItemNo + 1 " +
                    "Where SubID = @SubID And ItemNo >= @ItemNoFrom";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemNoFrom", System.Convert.ToInt32(ItemNoFrom));

                    int rowsAffected = cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "NextSNo"); }
        }

        /// <summary>
        /// Same sequence as bSave_Click, but doSave(true) places the queued items at SNOtoInsertAt
        /// instead of appending them.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            dgItems.EndEdit();
            doSave(true);
            cdSLNOEO cdsl = new cdSLNOEO();
            cdsl.makeSlNoWo();
            makeBold();
        }
    }
}
