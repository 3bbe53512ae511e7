/*
 * Lets the user browse schedule items by sub-head, pick some into a pending list, and copy them
 * into the estimate table named by GlobalClass.tableEstItems. Load builds the grid columns and
 * fills the sub-head grid. Selecting a sub-head, typing a search, clicking the correction-slip
 * legend or importing from Excel each refills the item grid or the pending list; makeBold then
 * colours the rows. Picked rows go into three hidden-or-visible list boxes (sort ID, item ID, lead
 * type) that must stay aligned index by index. Save walks those lists, copies each item with its
 * dotted parent prefixes through cdCopyItem, then renumbers through cdSLNo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Data.SqlServerCe;


namespace Esta14
{
    public partial class frmAddDBItems : Form
    {
        public frmAddDBItems()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Group ID of the sub-head whose items are shown. It starts empty, so the first sub-head
        /// selection always loads.
        /// </summary>
        private string lastGroup = "";

        /// <summary>
        /// Public flags read only in FormClosing: when set, the matching list form is opened after
        /// this one closes.
        /// </summary>
        public bool blnShowEstItems;
        public bool blnShowExtItems;

        /// <summary>
        /// Both grids stay disabled while columns are built and data bound. This keeps selection
        /// events from loading items into a half-built grid.
        /// </summary>
        private void frmAddDBItems_Load(object sender, EventArgs e)
        {
            try
            {
                dgSubHeads.Enabled = false;
                dgItems.Enabled = false;
                myDataAccess dA = new myDataAccess();
                // Columns must exist before formatting and binding, because AutoGenerateColumns is
                // false and binding only fills the declared columns.
                makeSubHeads();
                cDataGridV dgv = new cDataGridV();
                dgv.doDGWFormat(dgSubHeads);
                makeItems();
                dgv.doDGWFormat(dgItems);
                loadSubHeads();
                cTenderers t = new cTenderers();
                t.getEstParams();
                lblNameOfWork.Text = GlobalClass.NameOfWork;
                dgSubHeads.Enabled = true;
                dgItems.Enabled = true;
                // These colours match the row colours set in makeBold, so the labels act as a
                // legend.
                lblEst.BackColor = Color.LightSalmon;
                lblEst1.BackColor = Color.LightSalmon;
                lblExt.BackColor = Color.LightPink;

                // Adding to the extra-items table hides the "Already selected" legend.
                if (GlobalClass.tableEstItems == "ExtraItems")
                {
                    lblEst1.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmAddDBItems_Load");
            }
        }

        /// <summary>
        /// Column order fixes the cell indexes used elsewhere: 0 SortID (hidden), 1 ItemID, 2
        /// EFDescr, 3 SrItem (hidden). dgSubHeads_SelectionChanged reads the group ID from cell 1.
        /// </summary>
        private void makeSubHeads()
        {
            try
            {
                dgSubHeads.DataSource = null;
                dgSubHeads.AutoGenerateColumns = false;

                DataGridViewTextBoxColumn SortIDColumn = new DataGridViewTextBoxColumn();
                SortIDColumn.DataPropertyName = "SortID";
                SortIDColumn.Visible = false;
                dgSubHeads.Columns.Add(SortIDColumn);

                DataGridViewTextBoxColumn ItemIDColumn = new DataGridViewTextBoxColumn();
                ItemIDColumn.DataPropertyName = "ItemID";
                ItemIDColumn.HeaderText = "NO.";
                ItemIDColumn.ValueType = typeof(string);
                ItemIDColumn.Width = 30;
                dgSubHeads.Columns.Add(ItemIDColumn);

                DataGridViewTextBoxColumn DescrColumn = new DataGridViewTextBoxColumn();
                DescrColumn.DataPropertyName = "EFDescr";
                DescrColumn.HeaderText = "SUB HEAD";
                DescrColumn.ValueType = typeof(string);
                DescrColumn.Width = 220;
                DescrColumn.ReadOnly = true;
                dgSubHeads.Columns.Add(DescrColumn);

                DataGridViewCheckBoxColumn SrItemColumn = new DataGridViewCheckBoxColumn();
                SrItemColumn.DataPropertyName = "SrItem";
                SrItemColumn.Visible = false;
                dgSubHeads.Columns.Add(SrItemColumn);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "makeSubHeads");
            }
        }

        /// <summary>
        /// Column order sets every cell index read in this form, so inserting or moving a column
        /// breaks makeBold, item, doSelectAll and the edit handlers. Indexes: 0 unbound tick box, 1
        /// SortID, 2 ItemID, 3 EFDescr, 4 Price, 5 GorI, 6 SrItem, 7 LeadType, 8 Already, 9 NUnit,
        /// 10 EUnit, 11 CSNO.
        /// </summary>
        private void makeItems()
        {
            try
            {
                dgItems.AutoGenerateColumns = false;
                // Unbound check box: its value lives only in the grid and is lost on every rebind.
                DataGridViewCheckBoxColumn SelectColumn = new DataGridViewCheckBoxColumn();
                SelectColumn.Width = 30;
                dgItems.Columns.Add(SelectColumn);

                DataGridViewTextBoxColumn SortIDColumn = new DataGridViewTextBoxColumn();
                SortIDColumn.DataPropertyName = "SortID";
                SortIDColumn.Visible = false;
                dgItems.Columns.Add(SortIDColumn);

                DataGridViewTextBoxColumn ItemIDColumn = new DataGridViewTextBoxColumn();
                ItemIDColumn.DataPropertyName = "ItemID";
                ItemIDColumn.HeaderText = "DSR No";
                ItemIDColumn.ValueType = typeof(string);
                ItemIDColumn.Width = 70;
                dgItems.Columns.Add(ItemIDColumn);

                DataGridViewTextBoxColumn DescrColumn = new DataGridViewTextBoxColumn();
                DescrColumn.DataPropertyName = "EFDescr";
                DescrColumn.HeaderText = "Description";
                DescrColumn.ValueType = typeof(string);
                DescrColumn.Width = 220;
                DescrColumn.ReadOnly = true;
                DescrColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgItems.Columns.Add(DescrColumn);

                DataGridViewTextBoxColumn PriceColumn = new DataGridViewTextBoxColumn();
                PriceColumn.DataPropertyName = "Price";
                PriceColumn.HeaderText = "Rate";
                PriceColumn.ValueType = typeof(Double);
                PriceColumn.Width = 60;
                PriceColumn.DefaultCellStyle.Format = "N2";
                PriceColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                PriceColumn.ReadOnly = true;
                dgItems.Columns.Add(PriceColumn);

                DataGridViewTextBoxColumn GoIColumn = new DataGridViewTextBoxColumn();
                GoIColumn.DataPropertyName = "GorI";
                GoIColumn.ValueType = typeof(Int32);
                GoIColumn.Width = 10;
                GoIColumn.Visible = false;
                dgItems.Columns.Add(GoIColumn);

                DataGridViewCheckBoxColumn SrItemColumn = new DataGridViewCheckBoxColumn();
                SrItemColumn.HeaderText = "SR";
                SrItemColumn.Width = 30;
                SrItemColumn.DataPropertyName = "SrItem";
                SrItemColumn.Visible = false;
                dgItems.Columns.Add(SrItemColumn);

                DataGridViewTextBoxColumn LeadTypeColumn = new DataGridViewTextBoxColumn();
                LeadTypeColumn.DataPropertyName = "LeadType";
                LeadTypeColumn.ValueType = typeof(Int32);
                LeadTypeColumn.Visible = false;
                dgItems.Columns.Add(LeadTypeColumn);

                // Hidden, and filled by makeBold with "E" or "X". item() reads it to skip rows
                // already in the estimate.
                DataGridViewTextBoxColumn AlreadyColumn = new DataGridViewTextBoxColumn();
                AlreadyColumn.DataPropertyName = "Already";
                AlreadyColumn.ValueType = typeof(string);
                AlreadyColumn.Visible = false;
                dgItems.Columns.Add(AlreadyColumn);

                DataGridViewTextBoxColumn NUnitColumn = new DataGridViewTextBoxColumn();
                NUnitColumn.DataPropertyName = "NUnit";
                NUnitColumn.HeaderText = "";
                NUnitColumn.ValueType = typeof(Double);
                NUnitColumn.Width = 30;
                NUnitColumn.ReadOnly = true;
                NUnitColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgItems.Columns.Add(NUnitColumn);

                DataGridViewTextBoxColumn EUnitColumn = new DataGridViewTextBoxColumn();
                EUnitColumn.DataPropertyName = "EUnit";
                EUnitColumn.HeaderText = "Unit";
                EUnitColumn.ValueType = typeof(string);
                EUnitColumn.Width = 50;
                EUnitColumn.ReadOnly = true;
                EUnitColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
                dgItems.Columns.Add(EUnitColumn);


                DataGridViewTextBoxColumn CSNOColumn = new DataGridViewTextBoxColumn();
                CSNOColumn.DataPropertyName = "CSNO";
                CSNOColumn.ValueType = typeof(Int32);
                CSNOColumn.Width = 20;
                CSNOColumn.Visible = false;
                dgItems.Columns.Add(CSNOColumn);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "makeItems");
            }
        }

        private void loadSubHeads()
        {
            try
            {
                dgSubHeads.DataSource = null;
                myDataAccess dA = new myDataAccess();
                dgSubHeads.DataSource = dA.getSubHeads();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "loadSubHeads");
            }
        }

        /// <summary>
        /// Rebinds the item grid to one sub-head group. It then recolours it, because row styles
        /// and the Already marks do not survive a rebind.
        /// </summary>
        private void loadItems(string groupID)
        {
            try
            {
                dgItems.DataSource = null;
                dgItems.AutoGenerateColumns = false;
                myDataAccess dA = new myDataAccess();
                dgItems.DataSource = dA.getItems4Add(groupID);
                makeBold();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "loadItems");
            }
        }

        /// <summary>
        /// Same as loadItems, but filters by a typed prefix. rDesc decides whether the text is
        /// matched against descriptions or item IDs.
        /// </summary>
        private void loadItemsLike(string itemIDLike)
        {
            try
            {
                dgItems.DataSource = null;
                dgItems.AutoGenerateColumns = false;
                myDataAccess dA = new myDataAccess();
                dgItems.DataSource = dA.getItems4AddLike(itemIDLike, rDesc.Checked);
                makeBold();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "loadItems");
            }
        }

        /// <summary>
        /// EndEdit commits a tick still being edited, so CellEndEdit can add that row before doSave
        /// reads the list. EstSLNo renumbers after the insert, and makeBold then recolours rows
        /// that are now in the estimate.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            dgItems.EndEdit();
            doSave();
            cdSLNo ds = new cdSLNo();
            ds.EstSLNo();
            makeBold();
        }

        /// <summary>
        /// Pairs lbItemID[i] with lbLead[i] by index, which relies on the three lists having been
        /// filled and trimmed together. After the loop it empties the lists, disables both Save
        /// buttons and clears all ticks, so the form returns to its no-pending-changes state.
        /// </summary>
        private void doSave()
        {
            try
            {
                cdCopyItem c = new cdCopyItem();
                Cursor.Current = Cursors.WaitCursor;
                for (var i = 0; i <= lbItemID.Items.Count - 1; i++)
                {

                    string ItemID = (lbItemID.Items[i]).ToString();
                    string leadType = (lbLead.Items[i]).ToString();
                    addThisItem(ItemID, leadType);
                }
                Cursor.Current = Cursors.Default;
                lbSortID.Items.Clear();
                lbItemID.Items.Clear();
                lbLead.Items.Clear();
                bSave.Enabled = false;
                btnSave.Enabled = false;
                clearTick();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "bSave_Click");
            }
        }

        private void bBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Copies one item into GlobalClass.tableEstItems under GlobalClass.subID, first adding
        /// each dotted parent prefix as a sub-head on one shared master-database connection. Errors
        /// are shown in a message box, and the caller's loop moves on to the next item.
        /// </summary>
        private void addThisItem(string ItemID, string leadType)
        {
            try
            {
                cdCopyItem c = new cdCopyItem();
                c.srcTable = "Items" + GlobalClass.DSR;
                string Item = "";
                string[] strJRow = ItemID.Split('.');

                SqlCeConnection cnMaster = new SqlCeConnection(GlobalClass.cnsMaster);
                cnMaster.Open();

                // Builds the prefixes one part at a time. For ItemID "2.3.1", Item becomes "2",
                // then "2.3", then "2.3.1". Only the first two pass the inequality test and are
                // added as sub-heads.
                for (int j = 0; j <= strJRow.Length - 1; j++)
                {
                    if (j > 0)
                    {
                        Item = Item + ".";
                    }

                    Item = Item + strJRow[j];
                    if (!Item.Equals(ItemID))
                    {
                        // For the extra-items table, the top-level prefix (j = 0) is skipped. In
                        // the example, only "2.3" is added.
                        if (GlobalClass.tableEstItems.Equals("ExtraItems"))
                        {
                            if (j > 0)
                            {
                                c.addSubHead(GlobalClass.tableEstItems, GlobalClass.subID, Item, cnMaster);
                            }
                        }
                        else
                        {
                            c.addSubHead(GlobalClass.tableEstItems, GlobalClass.subID, Item, cnMaster);
                            // Rows written to EstItems1 are also mirrored into EstItems with sub
                            // ID 1, for both the sub-heads and the item itself.
                            if (GlobalClass.tableEstItems.Equals("EstItems1"))
                            {
                                c.addSubHead("EstItems", 1, Item, cnMaster);
                            }
                        }
                    }
                }

                // A lead type above zero routes the item through addLeadItem. Convert.ToByte
                // throws on text that is not a number from 0 to 255, and the catch below reports
                // it.
                if (Convert.ToByte(leadType) > 0)
                {
                    c.addLeadItem(GlobalClass.tableEstItems, GlobalClass.subID, ItemID, Convert.ToByte(leadType), cnMaster);
                }
                else
                {
                    c.addItem(GlobalClass.tableEstItems, GlobalClass.subID, ItemID, Convert.ToByte(leadType), cnMaster, "1");
                }
                if (GlobalClass.tableEstItems.Equals("EstItems1"))
                {
                    if (Convert.ToByte(leadType) > 0)
                    {
                        c.addLeadItem("EstItems", 1, ItemID, Convert.ToByte(leadType), cnMaster);
                    }
                    else
                    {
                        c.addItem("EstItems", 1, ItemID, Convert.ToByte(leadType), cnMaster, "1");
                    }
                }

                // IndexOf matches both "EstItems" and "EstItems1". The first item added in that
                // case stores "E" through UpdateAAESHA and caches it in GlobalClass, so later
                // items skip the update.
                if ((GlobalClass.tableEstItems.IndexOf("EstItems") >= 0))
                {
                    if (!GlobalClass.AAESHA.Equals("E"))
                    {
                        cTenderers ct = new cTenderers();
                        ct.UpdateAAESHA("E");
                        GlobalClass.AAESHA = "E";
                    }
                }
                cnMaster.Close();
            }

            catch (Exception e)
            {
                MessageBox.Show(e.Message, "addThisItem");
            }
        }

        /// <summary>
        /// Colours rows and locks the tick box on rows that cannot be picked. It must run after
        /// every rebind. int.Parse throws on an empty CSNO or GorI cell; the catch then stops
        /// colouring the rows that follow.
        /// </summary>
        private void makeBold()
        {
            try
            {
                cdCopyItem cpit = new cdCopyItem();
                foreach (DataGridViewRow r in dgItems.Rows)
                {
                    string csNoText = (r.Cells[11].FormattedValue as string);
                    int csNo = int.Parse(csNoText);

                    // A CSNO above zero marks a correction-slip item, shown light blue to match
                    // the label6 legend.
                    if (csNo > 0)
                    {
                        r.DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                    string gorIText = (r.Cells[5].FormattedValue as string);
                    int gorI = int.Parse(gorIText);
                    bool blnFound = false;
                    // GorI below 5 marks a heading row: ID and description are bolded and the tick
                    // box is read-only. Only GorI 5 rows can be picked anywhere in this form.
                    if (gorI < 5)
                    {
                        r.Cells[2].Style.Font = new Font(dgItems.DefaultCellStyle.Font.FontFamily, dgItems.DefaultCellStyle.Font.Size, FontStyle.Bold);
                        r.Cells[3].Style.Font = new Font(dgItems.DefaultCellStyle.Font.FontFamily, dgItems.DefaultCellStyle.Font.Size, FontStyle.Bold);
                        r.Cells[0].ReadOnly = true;
                    }
                    else
                    {
                        // The lookup passes the SortID cell (index 1), not the ItemID cell.
                        string s = r.Cells[1].Value.ToString();
                        blnFound = cpit.ItemFound(s, "EstItems", "1");
                        if (blnFound)
                        {
                            r.DefaultCellStyle.BackColor = Color.LightSalmon;
                            r.Cells[8].Value = "E";
                        }
                        // Runs after the estimate check, so a row found in both tables ends pink
                        // with Already "X".
                        blnFound = cpit.ItemFound(s, "ExtraItems", "1");
                        if (blnFound)
                        {
                            r.DefaultCellStyle.BackColor = Color.LightPink;
                            r.Cells[8].Value = "X";
                        }
                    }

                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "makeBold");
            }
        }

        #region DataGridView
        /// <summary>
        /// Reloads items only when the group really changes, which avoids a second query when the
        /// same sub-head row raises another selection event.
        /// </summary>
        private void dgSubHeads_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgSubHeads.Rows.Count > 0)
                {
                    DataGridViewRow r = dgSubHeads.CurrentRow;
                    string gr = (r.Cells[1].Value as string);

                    if (!lastGroup.Equals(gr))
                    {
                        lastGroup = gr;
                        loadItems(gr);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "dgSubHeads_SelectionChanged");
            }
        }

        /// <summary>
        /// Commits a dirty cell at once, so a tick-box change takes effect without the user leaving
        /// the cell.
        /// </summary>
        private void dgItems_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgItems.IsCurrentCellDirty)
            {
                dgItems.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        #endregion

        /// <summary>
        /// Exact string match over the pending item IDs, and it scans the whole list. An empty list
        /// returns false.
        /// </summary>
        private bool alreadyAdded(string iid)
        {
            bool blnFound = false;
            for (int j = 0; j <= (lbItemID.Items.Count - 1); j++)
            {
                if (iid == lbItemID.Items[j].ToString())
                {
                    blnFound = true;
                }
            }
            return blnFound;
        }

        /// <summary>
        /// Removes the same index from all three lists, keeping lbItemID and lbLead aligned for
        /// doSave.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            int iRow = lbItemID.SelectedIndex;

            if (lbItemID.SelectedIndex >= 0)
            {
                lbSortID.Items.RemoveAt(iRow);
                lbItemID.Items.RemoveAt(iRow);
                lbLead.Items.RemoveAt(iRow);
            }
            else
            {
                MessageBox.Show(this, "Please select Item ID to delete", "Delete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        /// <summary>
        /// bSave.Enabled is the pending-changes flag. Cancel keeps the form open, Yes saves and
        /// renumbers as bSave_Click does, and No closes without saving.
        /// </summary>
        private void frmAddDBItems_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bSave.Enabled)
            {
                DialogResult result = MessageBox.Show(this, "Do you want to save changes", "Save", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (result == DialogResult.Yes)
                {
                    doSave();
                    cdSLNo ds = new cdSLNo();
                    ds.EstSLNo();
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = false;
                }
            }
            // The list forms are parented to whatever form is active at this moment.
            if (blnShowEstItems)
            {
                frmEstItems f = new frmEstItems();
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
        /// Adds a grid row to the pending lists only if it is a pickable GorI 5 row and its ID is
        /// not already listed.
        /// </summary>
        private void item(DataGridViewRow r)
        {
            string sGorI = r.Cells[5].Value.ToString();
            string sItemID = r.Cells[2].Value.ToString();

            if (sGorI.Equals("5") && !alreadyAdded(sItemID))
            {
                string Sort_ID = r.Cells[1].Value.ToString();
                string Item_ID = r.Cells[2].Value.ToString();
                string LeadType = r.Cells[7].Value.ToString();

                bool addItem = true;
                // In extra-items mode, rows marked "E" by makeBold are already in the estimate and
                // are not added.
                if (GlobalClass.tableEstItems == "ExtraItems")
                {
                    if (r.Cells[8].Value.ToString() == "E")
                    {
                        addItem = false;
                    }
                }

                if (addItem)
                {
                    // All three lists are appended in the same order so that index i refers to the
                    // same item in each.
                    lbSortID.Items.Add(Sort_ID);
                    lbItemID.Items.Add(Item_ID);
                    lbLead.Items.Add(LeadType);
                }
            }
        }

        /// <summary>
        /// Reads item IDs from Items2Est.xls in the executable's folder into a one-column table.
        /// Each ID is looked up with cEditItem.getItem, and only the first matching row is used.
        /// The same GorI 5 and duplicate checks as item() apply, and IDs with no match are skipped.
        /// </summary>
        private void itemExl()
        {
            string GorI = "";
            string Item_ID, Sort_ID, LeadType;
            DataTable dtItems = new DataTable();
            DataColumn col = new DataColumn();
            col.ColumnName = "ItemID";
            col.DataType = System.Type.GetType("System.String");
            dtItems.Columns.Add(col);
            string wPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            string workbookName = wPath + "\\Items2Est.xls";
            if (!System.IO.File.Exists(workbookName))
            {
                MessageBox.Show("File " + workbookName + " not found", "Not Found", MessageBoxButtons.OK);
                return;
            }
            clsToExcel x = new clsToExcel();
            x.xlImportItemIDInEst(workbookName, dtItems);
            cEditItem ce = new cEditItem();
            DataTable dtItem;
            DataRow r1;

            foreach (DataRow r1Itm in dtItems.Rows)
            {
                Item_ID = r1Itm[0].ToString();
                dtItem = ce.getItem(Item_ID);
                if (dtItem.Rows.Count > 0)
                {
                    r1 = dtItem.Rows[0];
                    Sort_ID = r1["SortID"].ToString();
                    LeadType = r1["LeadType"].ToString();
                    GorI = r1["GorI"].ToString();

                    if (GorI.Equals("5") && !alreadyAdded(Item_ID))
                    {
                        lbSortID.Items.Add(Sort_ID);
                        lbItemID.Items.Add(Item_ID);
                        lbLead.Items.Add(LeadType);
                    }
                }
                dtItem.Dispose();
            }
        }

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
        /// Deselecting clears the ticks and disables both Save buttons, but the pending list keeps
        /// its entries.
        /// </summary>
        private void doSel(bool sel)
        {
            doSelectAll(sel);
            bSave.Enabled = sel;
            btnSave.Enabled = sel;
        }

        /// <summary>
        /// The button text holds the toggle state. "Select &amp;All" has "All" at index 8, which
        /// selects; "Select &amp;None" gives -1, which deselects.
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
        /// Only GorI 5 rows are ticked or unticked. Ticking also adds each row through item(),
        /// while unticking leaves the pending list unchanged.
        /// </summary>
        private void doSelectAll(bool all)
        {
            foreach (DataGridViewRow r in dgItems.Rows)
            {
                string sGoI = (r.Cells[5].FormattedValue as string);

                if (sGoI == "5")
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
            frmItemsNew fn = new frmItemsNew();
            fn.MdiParent = Form.ActiveForm;
            fn.Show();
        }

        /// <summary>
        /// Adds the current row when its tick ends checked. Unticking does not remove the row from
        /// the pending list.
        /// </summary>
        private void dgItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow r = dgItems.CurrentRow;
            if (Convert.ToBoolean(((DataGridViewCheckBoxCell)r.Cells[0]).Value))
            {
                item(r);
            }
        }

        /// <summary>
        /// Only the tick column of a GorI 5 row may be edited; all other edits are cancelled.
        /// Starting a tick edit enables both Save buttons, even before the tick is committed.
        /// </summary>
        private void dgItems_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string sGoI = (dgItems.CurrentRow.Cells[5].FormattedValue as string);
            int iGoI = int.Parse(sGoI);

            if (iGoI == 5)
            {
                if (e.ColumnIndex == 0)
                {
                    bSave.Enabled = true;
                    btnSave.Enabled = true;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Empties the pending lists together, leaving grid ticks and Save button state unchanged.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            lbSortID.Items.Clear();
            lbItemID.Items.Clear();
            lbLead.Items.Clear();
        }

        private void clearTick()
        {
            foreach (DataGridViewRow r in dgItems.Rows)
            {
                r.Cells[0].Value = false;
            }
        }

        /// <summary>
        /// Empty text does not reload, so clearing the box leaves the last search results in the
        /// grid.
        /// </summary>
        private void txtBeginWith_TextChanged(object sender, EventArgs e)
        {
            if (!txtBeginWith.Text.Equals(string.Empty))
            {
                loadItemsLike(txtBeginWith.Text);
            }
        }

        /// <summary>
        /// Adds the focused row without needing a tick, and only for a pickable GorI 5 row.
        /// </summary>
        private void btnAdd2List_Click(object sender, EventArgs e)
        {
            if (dgItems.Rows.Count > 0)
            {
                string sGoI = (dgItems.CurrentRow.Cells[5].FormattedValue as string);
                int iGoI = int.Parse(sGoI);

                if (iGoI == 5)
                {
                    DataGridViewRow r = dgItems.CurrentRow;
                    item(r);
                    bSave.Enabled = true;
                    btnSave.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Copies the focused row's ID and description into both the small boxes and the enlarged
        /// panel's boxes, so the panel is already filled when it opens.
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
        /// Switching the search mode clears the text. Because of the empty-text rule above, the
        /// grid is not reloaded.
        /// </summary>
        private void rItemID_CheckedChanged(object sender, EventArgs e)
        {
            txtBeginWith.Text = "";
        }

        /// <summary>
        /// pMore is added to the form last, which puts it behind the grids it overlaps, so
        /// BringToFront is needed to show it on top.
        /// </summary>
        private void bMore_Click(object sender, EventArgs e)
        {
            pMore.Visible = true;
            pMore.BringToFront();
        }

        private void btnCloseMore_Click(object sender, EventArgs e)
        {
            pMore.Visible = false;
        }

        /// <summary>
        /// The light-blue legend label doubles as a shortcut: it loads the "CS8" group through
        /// loadItems.
        /// </summary>
        private void label6_Click(object sender, EventArgs e)
        {
            loadItems("CS8");
        }

        /// <summary>
        /// Update repaints the form before the cursor is restored, so the imported entries show at
        /// once.
        /// </summary>
        private void tbExcel_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            itemExl();
            this.Update();
            Cursor.Current = Cursors.Default;
        }
    }
}
