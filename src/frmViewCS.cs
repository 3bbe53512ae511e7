/*
 * A Windows Forms screen with three read-only grids for items, materials and analysis, which share
 * one position so only one shows at a time. On load it builds fixed columns for the item and
 * material grids and formats all three grids through cDataGridV. loadItems then fills them from
 * SQL Server Compact tables whose names end in GlobalClass.DSR. Rows are limited to CSNO above
 * zero, or, for items and materials, to IDs starting with the search text. Each Items, Materials
 * or Analysis button hides all grids, shows one, sets the caption label and requeries all data, so
 * a typed search takes effect only on the next button click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Esta14.Properties;
namespace Esta14
{
    public class frmViewCS: System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so the null check in Dispose is what
        /// stops Dispose from throwing.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The strip holds one Close button, wired to bBack_Click, which is the way out because
        /// ControlBox is false.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;

        /// <summary>
        /// All three grids sit at (13,50) with nearly the same size. Only dgItems starts visible,
        /// and hideAll plus one Visible = true is what switches between them.
        /// </summary>
        private System.Windows.Forms.DataGridView dgItems;
        private System.Windows.Forms.DataGridView dgMat;
        private System.Windows.Forms.DataGridView dgAnal;
        private System.Windows.Forms.Button bItems;
        private System.Windows.Forms.Button bMat;
        private System.Windows.Forms.Button bAnal;
        /// <summary>
        /// Caption naming the grid currently shown; each button handler sets it.
        /// </summary>
        private Label label1;
        private Label label2;
        /// <summary>
        /// No handler watches this box. Its text is read only when getItemsCS and getMaterialsCS
        /// build their queries.
        /// </summary>
        private TextBox txtFind;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and init calls bracket the property settings so the strip and grids do not lay
        /// out again after each property. Only dgItems leaves here visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.dgItems = new System.Windows.Forms.DataGridView();
            this.dgMat = new System.Windows.Forms.DataGridView();
            this.dgAnal = new System.Windows.Forms.DataGridView();
            this.bItems = new System.Windows.Forms.Button();
            this.bMat = new System.Windows.Forms.Button();
            this.bAnal = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFind = new System.Windows.Forms.TextBox();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgMat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAnal)).BeginInit();
            this.SuspendLayout();
            //
            // toolStrip1
            //
            this.toolStrip1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(982, 27);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            //
            // toolStripButton1
            //
            this.toolStripButton1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButton1.Image = global::Esta14.Properties.Resources.cl2;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(63, 24);
            this.toolStripButton1.Text = "Close";
            this.toolStripButton1.Click += new System.EventHandler(this.bBack_Click);
            //
            // dgItems
            //
            this.dgItems.AllowUserToAddRows = false;
            this.dgItems.AllowUserToDeleteRows = false;
            this.dgItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgItems.Location = new System.Drawing.Point(13, 50);
            this.dgItems.Name = "dgItems";
            this.dgItems.ReadOnly = true;
            this.dgItems.Size = new System.Drawing.Size(962, 591);
            this.dgItems.TabIndex = 98;
            //
            // dgMat
            //
            this.dgMat.AllowUserToAddRows = false;
            this.dgMat.AllowUserToDeleteRows = false;
            this.dgMat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgMat.Location = new System.Drawing.Point(13, 50);
            this.dgMat.Name = "dgMat";
            this.dgMat.ReadOnly = true;
            this.dgMat.Size = new System.Drawing.Size(962, 591);
            this.dgMat.TabIndex = 100;
            this.dgMat.Visible = false;
            //
            // dgAnal
            //
            this.dgAnal.AllowUserToAddRows = false;
            this.dgAnal.AllowUserToDeleteRows = false;
            this.dgAnal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAnal.Location = new System.Drawing.Point(13, 50);
            this.dgAnal.Name = "dgAnal";
            this.dgAnal.ReadOnly = true;
            this.dgAnal.Size = new System.Drawing.Size(965, 591);
            this.dgAnal.TabIndex = 102;
            this.dgAnal.Visible = false;
            //
            // bItems
            //
            this.bItems.Location = new System.Drawing.Point(418, 22);
            this.bItems.Name = "bItems";
            this.bItems.Size = new System.Drawing.Size(76, 25);
            this.bItems.TabIndex = 105;
            this.bItems.Text = "Items";
            this.bItems.UseVisualStyleBackColor = true;
            this.bItems.Click += new System.EventHandler(this.bItems_Click);
            //
            // bMat
            //
            this.bMat.Location = new System.Drawing.Point(500, 22);
            this.bMat.Name = "bMat";
            this.bMat.Size = new System.Drawing.Size(76, 25);
            this.bMat.TabIndex = 106;
            this.bMat.Text = "Materials";
            this.bMat.UseVisualStyleBackColor = true;
            this.bMat.Click += new System.EventHandler(this.bMat_Click);
            //
            // bAnal
            //
            this.bAnal.Location = new System.Drawing.Point(582, 22);
            this.bAnal.Name = "bAnal";
            this.bAnal.Size = new System.Drawing.Size(76, 25);
            this.bAnal.TabIndex = 107;
            this.bAnal.Text = "Analysis";
            this.bAnal.UseVisualStyleBackColor = true;
            this.bAnal.Click += new System.EventHandler(this.bAnal_Click);
            //
            // label1
            //
            this.label1.BackColor = System.Drawing.Color.DarkGray;
            this.label1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(796, 27);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(179, 20);
            this.label1.TabIndex = 108;
            this.label1.Text = "Items";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(153, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 109;
            this.label2.Text = "Search";
            //
            // txtFind
            //
            this.txtFind.Location = new System.Drawing.Point(243, 27);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(100, 21);
            this.txtFind.TabIndex = 110;
            //
            // frmViewCS
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(982, 653);
            this.ControlBox = false;
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bAnal);
            this.Controls.Add(this.bMat);
            this.Controls.Add(this.bItems);
            this.Controls.Add(this.dgItems);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.dgAnal);
            this.Controls.Add(this.dgMat);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmViewCS";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmViewCS_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgMat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAnal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region "Main"
        public frmViewCS()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// The steps run in order: columns are added before formatting and binding. With
        /// AutoGenerateColumns off, bound data only fills columns whose DataPropertyName is already
        /// set. dgAnal gets no predefined columns; its columns come from binding in getAnalysis.
        /// </summary>
        private void frmViewCS_Load(object sender, System.EventArgs e)
        {
            try
            {
                cDataGridV t = new cDataGridV();

                makeItems();
                makeMat();
                t.doDGWFormat(dgItems);
                t.doDGWFormat(dgMat);
                t.doDGWFormat(dgAnal);
                loadItems();

                if (dgItems.Rows.Count > 0)
                {
                    string tmpitemid = dgItems.Rows[0].Cells[0].Value.ToString();
                }
                if (dgAnal.Rows.Count > 0)
                {
                    string tmpitemid = dgAnal.Rows[0].Cells[0].Value.ToString();
                }
            }
            catch (Exception erm)
            {
                // An exception at any step skips the remaining steps and is shown with the method
                // name as the caption.
                MessageBox.Show(erm.Message, "frmViewCS_Load");
            }
        }

        /// <summary>
        /// Adds six columns to dgItems. Each DataPropertyName must match a column returned by
        /// getItemsCS, or that column stays empty. It is called only once, from Load, because
        /// calling it again would add duplicate columns.
        /// </summary>
        private void makeItems()
        {
            try
            {
                dgItems.AutoGenerateColumns = false;
                DataGridViewTextBoxColumn col0 = new DataGridViewTextBoxColumn();
                col0.DataPropertyName = "ItemID";
                col0.HeaderText = "Item No";
                col0.ValueType = typeof(System.String);
                col0.Width = 70;
                dgItems.Columns.Add(col0);
                DataGridViewTextBoxColumn col1 = new DataGridViewTextBoxColumn();
                col1.DataPropertyName = "EFDescr";
                col1.HeaderText = "Description";
                col1.ValueType = typeof(System.String);
                col1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                // Wrapping together with AutoSizeRowsMode.AllCells, set in loadItems, lets long
                // descriptions grow the row height instead of being cut off.
                col1.Width = 600;
                dgItems.Columns.Add(col1);
                DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
                col2.DataPropertyName = "NUnit";
                col2.HeaderText = "";
                col2.ValueType = typeof(System.Double);
                col2.Width = 50;
                col2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgItems.Columns.Add(col2);
                DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                col3.DataPropertyName = "EUnit";
                col3.HeaderText = "Unit";
                col3.ValueType = typeof(System.String);
                col3.Width = 50;
                col3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
                dgItems.Columns.Add(col3);
                DataGridViewTextBoxColumn col6 = new DataGridViewTextBoxColumn();
                col6.DataPropertyName = "Price";
                col6.HeaderText = "Rate";
                col6.ValueType = typeof(System.Double);
                col6.Width = 70;
                // N2 shows two decimals with group separators, so 1234.5 displays as 1,234.50 in
                // an English culture.
                col6.DefaultCellStyle.Format = "N2";
                col6.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgItems.Columns.Add(col6);
                // This column has no header text or ValueType and only shows the CSNO value
                // narrowly at the right.
                DataGridViewTextBoxColumn col9 = new DataGridViewTextBoxColumn();
                col9.DataPropertyName = "csno";
                col9.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                col9.Width = 30;
                dgItems.Columns.Add(col9);
            }
            catch (Exception erm)
            {
                MessageBox.Show(erm.Message, "makeItems");
            }
        }

        /// <summary>
        /// Builds dgMat with the same column layout as makeItems but binds MatID, MatName and Unit.
        /// It is also called only once, from Load.
        /// </summary>
        private void makeMat()
        {
            try
            {
                dgMat.AutoGenerateColumns = false;
                DataGridViewTextBoxColumn col0 = new DataGridViewTextBoxColumn();
                col0.DataPropertyName = "MatID";
                col0.HeaderText = "Mat ID";
                col0.ValueType = typeof(System.String);
                col0.Width = 70;
                dgMat.Columns.Add(col0);
                DataGridViewTextBoxColumn col1 = new DataGridViewTextBoxColumn();
                col1.DataPropertyName = "MatName";
                col1.HeaderText = "Mat Name";
                col1.ValueType = typeof(System.String);
                col1.Width = 600;
                col1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgMat.Columns.Add(col1);
                DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
                col2.DataPropertyName = "NUnit";
                col2.HeaderText = "";
                col2.ValueType = typeof(System.Double);
                col2.Width = 50;
                col2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgMat.Columns.Add(col2);
                DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                col3.DataPropertyName = "Unit";
                col3.HeaderText = "Unit";
                col3.ValueType = typeof(System.String);
                col3.Width = 50;
                col3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
                dgMat.Columns.Add(col3);
                DataGridViewTextBoxColumn col6 = new DataGridViewTextBoxColumn();
                col6.DataPropertyName = "Price";
                col6.HeaderText = "Rate";
                col6.ValueType = typeof(System.Double);
                col6.Width = 70;
                col6.DefaultCellStyle.Format = "N2";
                col6.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgMat.Columns.Add(col6);
                DataGridViewTextBoxColumn col9 = new DataGridViewTextBoxColumn();
                col9.DataPropertyName = "csno";
                col9.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                col9.Width = 30;
                dgMat.Columns.Add(col9);
            }
            catch (Exception erm)
            {
                MessageBox.Show(erm.Message, "makeMat");
            }
        }
        /// <summary>
        /// Every call requeries the item grid. Unless DSR starts with "P", it also requeries the
        /// material and analysis grids, whichever one is visible. Clearing DataSource first makes
        /// the grid drop its old rows before the new table is bound.
        /// </summary>
        private void loadItems()
        {
            try
            {
                dgItems.DataSource = null;
                dgItems.AutoGenerateColumns = false;
                myDataAccess t = new myDataAccess();
                dgItems.DataSource = getItemsCS();
                dgItems.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                // An empty DSR makes Substring throw after items are already bound, and the catch
                // below reports it. When DSR starts with "P", dgMat and dgAnal keep their earlier
                // contents, which are empty on first load.
                if (!GlobalClass.DSR.Substring(0, 1).Equals("P"))
                {
                    dgMat.DataSource = getMaterialsCS();
                    getAnalysis();
                }
            }
            catch (Exception erm)
            {
                System.Windows.Forms.MessageBox.Show(erm.Message, "loadItems");
            }
        }
        private void bBack_Click(object sender, System.EventArgs e)
        {
                this.Close();
        }
        /// <summary>
        /// Builds the query and reads it into a DataTable. Exceptions are rethrown, so loadItems'
        /// catch shows them.
        /// </summary>
        private DataTable getMaterialsCS()
        {
            DataTable dataTable = new DataTable();
            try
            {
                DataSet ds = new DataSet();
                string sqlStatement = "";
                sqlStatement += "SELECT MatId, MatName, NUnit, Unit, Price, CSNO ";
                // DSR is concatenated into the table name, so it picks which Materials table is
                // read.
                sqlStatement += "FROM Materials" + GlobalClass.DSR;
                sqlStatement += " Where CSNO > 0 ";
                // A search keeps the CSNO filter and adds a prefix match without ordering. For
                // example, typing 12 binds "12%" and matches 12, 120 or 12A.
                if (txtFind.Text.Length > 0)
                {
                    sqlStatement += " And MatID Like @find";
                }
                else
                {
                    // Casting to int sorts IDs numerically within each CSNO, so 2 comes before 10.
                    sqlStatement += " Order By CSNO Desc, Cast(matid as int)";
                }
                using (SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sqlStatement, cnn))
                    {
                        if (txtFind.Text.Length > 0)
                        {
                            // The typed text is passed as a parameter rather than spliced into the
                            // SQL. Only the trailing % makes it a prefix match.
                            adapter.SelectCommand.Parameters.AddWithValue("@find", txtFind.Text + "%");
                        }
                        cnn.Open();
                        adapter.Fill(ds);
                    }
                }
                // A single SELECT fills exactly one table, at index 0.
                dataTable = ds.Tables[0];
            }
            catch (Exception erm)
            {
                throw erm;
            }
            return dataTable;
        }
        /// <summary>
        /// Same pattern as getMaterialsCS, with one difference: a search replaces the CSNO filter
        /// instead of adding to it. Items with CSNO 0 can therefore appear in search results.
        /// </summary>
        private DataTable getItemsCS()
        {
            try
            {
                string sqlStatement = "SELECT ItemId, EFDescr, NUnit, EUnit, Price, CSNO FROM Items" + GlobalClass.DSR;

                if (txtFind.Text.Length > 0)
                {
                    sqlStatement += " WHERE ItemID Like @find";
                }
                else
                {
                    // Without a search, rows with the highest CSNO come first, then rows are
                    // ordered by SortID.
                    sqlStatement += " WHERE CSNO > 0 Order By CSNO Desc, SortID";
                }
                DataSet ds = new DataSet();
                using (SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sqlStatement, cnn))
                    {
                        if (txtFind.Text.Length > 0)
                        {
                            adapter.SelectCommand.Parameters.AddWithValue("@find", txtFind.Text + "%");
                        }
                        cnn.Open();
                        adapter.Fill(ds);
                    }
                }
                return ds.Tables[0];
            }
            catch (Exception erm)
            {
                throw erm;
            }
        }
        /// <summary>
        /// Loads every Analysis row with CSNO above zero; the search box is not applied here. The
        /// adapter gets a connection string and manages its own connection. Errors are shown here
        /// rather than rethrown.
        /// </summary>
        private void getAnalysis()
        {
            try
            {
                dgAnal.DataSource = null;
                string sqlStatement = "SELECT ItemId, SrNo, OffSetNo, MatId, MatDesc, Qty, Price, NUnit, PUnit, Total, CSNO ";
                sqlStatement += "FROM Analysis" + GlobalClass.DSR;
                sqlStatement += " Where CSNO > 0 ";

                sqlStatement += " Order By CSNO Desc, SortID, SrNo ";
                DataTable dataTable2 = new DataTable();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sqlStatement, GlobalClass.cnsMaster))
                {
                    adapter.Fill(dataTable2);
                }
                dgAnal.DataSource = dataTable2;
                hideCols();
            }
            catch (Exception erm)
            {
                MessageBox.Show(erm.Message, "getAnalysis");
            }
        }
        /// <summary>
        /// Despite the name, it hides nothing. It sets width, alignment and format for columns 0 to
        /// 10 by index, matching the SELECT order in getAnalysis. Reordering that SELECT would
        /// misformat columns, and fewer than eleven columns throws an error, which is caught and
        /// shown.
        /// </summary>
        public void hideCols()
        {
            try
            {
                dgAnal.Columns[0].Width = 70;
                dgAnal.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                dgAnal.Columns[1].Width = 40;
                dgAnal.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                dgAnal.Columns[2].Width = 40;
                dgAnal.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                dgAnal.Columns[3].Width = 60;
                dgAnal.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                dgAnal.Columns[4].Width = 300;
                dgAnal.Columns[4].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgAnal.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                dgAnal.Columns[5].Width = 60;
                dgAnal.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgAnal.Columns[6].Width = 70;
                dgAnal.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgAnal.Columns[6].DefaultCellStyle.Format = "N2";
                dgAnal.Columns[7].Width = 50;
                // Column 7 is NUnit, shown without a header next to PUnit, which is relabelled
                // Unit.
                dgAnal.Columns[7].HeaderText = "";
                dgAnal.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgAnal.Columns[8].Width = 60;
                dgAnal.Columns[8].HeaderText = "Unit";
                dgAnal.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgAnal.Columns[9].Width = 80;
                dgAnal.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgAnal.Columns[9].DefaultCellStyle.Format = "N2";
                // Column 10 is CSNO, given the same narrow, headerless look as the csno columns in
                // the other grids.
                dgAnal.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgAnal.Columns[10].HeaderText = "";
                dgAnal.Columns[10].Width = 30;
            }
            catch (Exception erm)
            {
                MessageBox.Show(erm.Message, "hideCols");
            }
        }
        /// <summary>
        /// Used by each button handler before making exactly one grid visible.
        /// </summary>
        private void hideAll()
        {
            dgItems.Visible = false;
            dgAnal.Visible = false;
            dgMat.Visible = false;
        }
        #endregion
        /// <summary>
        /// Reloading here is what applies any text typed in txtFind. The same applies to the other
        /// two buttons.
        /// </summary>
        private void bItems_Click(object sender, EventArgs e)
        {
            hideAll();
            dgItems.Visible = true;
            label1.Text = "Items";
            loadItems();
        }

        private void bMat_Click(object sender, EventArgs e)
        {
            hideAll();
            dgMat.Visible = true;
            label1.Text = "Materials";
            loadItems();
        }

        /// <summary>
        /// Shows the analysis grid. Its reload ignores the search text, since getAnalysis does not
        /// read it.
        /// </summary>
        private void bAnal_Click(object sender, EventArgs e)
        {
            hideAll();
            dgAnal.Visible = true;
            label1.Text = "Analysis";
            loadItems();
        }

    }
}
