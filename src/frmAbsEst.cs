/*
 * Shows the current estimate's items from a SQL Server Compact table in a grid and adds three
 * summary rows: Total, Schedule-II and the overall estimate value. On load the grid is formatted
 * and two helper objects run their update and parameter steps before the rows are read. getTotQty
 * fills the shared fields totQuotAmt, totTenderAmt and totSch2Amt, so it runs before getEstItems1
 * and insertFooter build their summary rows. Each paint of the form bolds item descriptions by
 * their GorI value, and the Excel button exports the bound table. A second class reads NitAddIns
 * rows and rebuilds EstItems1 as a copy of EstItems.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.SqlServerCe;
using System.Drawing;

namespace Esta14
{
    public class frmAbsEst : Form
    {
        /// <summary>
        /// Sum of QuotAmount over EstItems rows whose GorI is 5, set by getTotQty; 0 when the sum
        /// is null.
        /// </summary>
        double totQuotAmt;
        /// <summary>
        /// totTenderAmt is the matching TenderAmount sum; totSch2Amt is the Total column of the
        /// NLCSCH2 row with VType 'G'. Both hold meaningful values only after getTotQty has run.
        /// </summary>
        double totTenderAmt, totSch2Amt;
        /// <summary>
        /// Table bound to the grid, replaced on each loadGridView; btnExcel_Click exports this same
        /// object, summary rows included.
        /// </summary>
        DataTable dt = new DataTable();

        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton bBack;
        private Label lblNameOfWork;
        private Label lblHead;
        private Label lblStmtNo;
        private Button btnClose;
        private DataGridView dataGridView1;
        private ImageList imageList1;
        private Button btnExcel;

        public frmAbsEst()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Formatting comes before binding, and the update and parameter calls come before
        /// loadGridView, so the query reads values those calls have just written. Any exception is
        /// reported in a message box and the form stays open.
        /// </summary>
        private void frmAbsEst_Load(object sender, EventArgs e)
        {
            try
            {
                cDataGridV cdg = new cDataGridV();
                cdg.doDGWFormat(dataGridView1);

                cEstMatEVDAVAN cemnlc = new cEstMatEVDAVAN();
                cemnlc.doUpdEVDAVANAnal();
                cTenderers ct = new cTenderers();
                ct.getEstParams();

                lblNameOfWork.Text = GlobalClass.NameOfWork;
                loadGridView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmAbsEst_Load");
            }
        }

        /// <summary>
        /// Column indexes follow the SELECT order in getEstItems1: 0 SLNo, 1 EFDescr, 2 Qty, 3
        /// EUnit, 4 QuotPrice, 5 QuotAmount, 6 TenderRate, 7 TenderAmount, 8 GorI, 9 Lead, 10
        /// LeadUnit, 11 NUnit. Reordering that SELECT shifts every width, header and format here,
        /// and it shifts the hidden column 8 that makeBold reads.
        /// </summary>
        private void loadGridView()
        {
            try
            {
                dt = getEstItems1();
                // Clearing the source first makes the grid rebuild its columns from the new table
                // rather than keep the old ones.
                dataGridView1.DataSource = null;
                dataGridView1.DataSource = dt;

                dataGridView1.Columns[0].Width = 70;
                dataGridView1.Columns[1].Width = 450;
                dataGridView1.Columns[2].Width = 60;
                dataGridView1.Columns[3].Width = 60;
                dataGridView1.Columns[4].Width = 80;
                dataGridView1.Columns[5].Width = 80;
                dataGridView1.Columns[6].Width = 80;
                dataGridView1.Columns[7].Width = 80;
                dataGridView1.Columns[8].Visible = false;
                dataGridView1.Columns[9].Visible = false;
                dataGridView1.Columns[10].Visible = false;
                dataGridView1.Columns[11].Visible = false;
                dataGridView1.Columns[1].HeaderText = "Description";
                dataGridView1.Columns[2].HeaderText = "Qty";
                dataGridView1.Columns[3].HeaderText = "Unit";
                dataGridView1.Columns[4].HeaderText = "Estimate Value per Unit";
                dataGridView1.Columns[5].HeaderText = "Estimate Value";
                dataGridView1.Columns[6].HeaderText = "Tender Value per Unit";
                dataGridView1.Columns[7].HeaderText = "Tender Value(Schedule-II)";
                dataGridView1.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns[2].DefaultCellStyle.Format = "N2";
                dataGridView1.Columns[4].DefaultCellStyle.Format = "N2";
                dataGridView1.Columns[5].DefaultCellStyle.Format = "N2";
                dataGridView1.Columns[6].DefaultCellStyle.Format = "N2";
                dataGridView1.Columns[7].DefaultCellStyle.Format = "N2";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "loadGridView");
            }
        }

        /// <summary>
        /// Reads GorI as formatted text from hidden column 8 and bolds the description when the
        /// value is 1 or less, or 10 or more. Example: the summary rows carry GorI 0 and are
        /// bolded, 5 is not, 10 is. A cell that does not parse as an integer ends the loop, so
        /// later rows are not bolded.
        /// </summary>
        void makeBold()
        {
            try
            {
                string s;
                int i;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    s = row.Cells[8].FormattedValue as string;
                    i = int.Parse(s);
                    if (i <= 1 || i >= 10)
                    {
                        // The font takes its family and size from the grid default, so only the
                        // style changes.
                        row.Cells[1].Style.Font = new Font(dataGridView1.DefaultCellStyle.Font.FontFamily, dataGridView1.DefaultCellStyle.Font.Size, FontStyle.Bold);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "makeBold");
            }
        }

        #region

        /// <summary>
        /// Both the toolbar Close button and btnClose are wired to this handler.
        /// </summary>
        private void bBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// makeBold runs on every repaint of the form, not only once after loading.
        /// </summary>
        private void frmAbsEst_Paint(object sender, PaintEventArgs e)
        {
            makeBold();
        }

        private void frmAbsEst_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// When GlobalClass.Abc is set, SLNoAbc is aliased to SLNo, so the grid always sees a
        /// column with the same name. Only rows with Special = 0 are read. An Order of "O" sorts by
        /// ItemNo then ID; any other value sorts by ItemNo then SortID. If anything fails, the
        /// method returns a new DataTable with no columns.
        /// </summary>
        private DataTable getEstItems1()
        {
            DataTable dtbl = new DataTable();
            try
            {
                DataSet ds = new DataSet();
                string selectCmd = "";
                if (GlobalClass.Abc)
                {
                    selectCmd += "SELECT SLNoAbc SLNo, ";
                }
                else
                {
                    selectCmd += "SELECT SLNo, ";
                }
                selectCmd += " EFDescr, Qty, EUnit, QuotPrice, QuotAmount, TenderRate, TenderAmount, GorI, Lead, LeadUnit, NUnit ";
                selectCmd = selectCmd + "FROM  " + GlobalClass.tableEstItems;
                selectCmd += " WHERE Special = 0 ";
                if (GlobalClass.Order.Equals("O"))
                {
                    selectCmd += " ORDER BY ItemNo, ID ";
                }
                else
                {
                    selectCmd += " ORDER BY ItemNo, SortID ";
                }
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(selectCmd, GlobalClass.cnEstCurrent))
                {
                    da.Fill(ds);
                }
                // The totals must be read before the summary rows below use them.
                getTotQty();
                {
                    // The three summary rows are added only to the in-memory table and are not
                    // saved. GorI 0 makes makeBold bold them. Example: totQuotAmt 1000,
                    // totTenderAmt 1100 and totSch2Amt 200 give Total 1000/1100, Schedule-II
                    // 200/200 and Total Estimate Value 1200/1300.
                    DataRow dr;
                    dr = ds.Tables[0].NewRow();
                    dr["EFDescr"] = "Total";
                    dr["QuotAmount"] = totQuotAmt;
                    dr["TenderAmount"] = totTenderAmt;
                    dr["GorI"] = 0;
                    ds.Tables[0].Rows.Add(dr);
                    dr = ds.Tables[0].NewRow();
                    dr["EFDescr"] = "Schedule-II ";
                    dr["QuotAmount"] = totSch2Amt;
                    dr["TenderAmount"] = totSch2Amt;
                    dr["GorI"] = 0;
                    ds.Tables[0].Rows.Add(dr);
                    dr = ds.Tables[0].NewRow();
                    dr["EFDescr"] = "Total Estimate Value";
                    dr["QuotAmount"] = totQuotAmt + totSch2Amt;
                    dr["TenderAmount"] = totTenderAmt + totSch2Amt;
                    dr["GorI"] = 0;
                    ds.Tables[0].Rows.Add(dr);
                    dtbl = ds.Tables[0];
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstItems1");
            }
            return dtbl;
        }

        /// <summary>
        /// The first query reads the fixed table EstItems, not GlobalClass.tableEstItems. Its
        /// aggregate returns a single row, so the while loop assigns once.
        /// </summary>
        void getTotQty()
        {
            try
            {
                string selectCmd = "Select Sum(QuotAmount) QuotAmt, Sum(TenderAmount) TenderAmt From EstItems Where GorI=5";
                using (SqlCeCommand cmd = new SqlCeCommand(selectCmd, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            totQuotAmt = dr["QuotAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["QuotAmt"]);
                            totTenderAmt = dr["TenderAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["TenderAmt"]);
                        }
                    }
                }
                // If several rows have VType 'G', the last one read wins; if there are none,
                // totSch2Amt keeps its earlier value, which is 0 for a new form.
                selectCmd = "Select Total FROM NLCSCH2 Where VType='G'";
                using (SqlCeCommand cmd = new SqlCeCommand(selectCmd, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            totSch2Amt = dr["Total"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["Total"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Passes the error to the caller, which shows it in its own message box.
                throw ex;
            }
        }

        /// <summary>
        /// The export receives dt exactly as bound, with the three summary rows at the end.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            clsEVDAVANToExcel cxls = new clsEVDAVANToExcel();
            cxls.xlAbsEst(dt);
        }

        /// <summary>
        /// Writes the same three summary rows into EstItems for good, using values getTotQty must
        /// already have loaded. intItem starts at 9 and is incremented before each row, giving 10,
        /// 11 and 12. So ItemNo is 1000000, 1100000 and 1200000, SortId is "99999910" to
        /// "99999912", and HUnit is, for example, "99999910.10".
        /// </summary>
        void insertFooter()
        {
            try
            {
                string selectCmd, rId;
                int i;
                int intItem = 9;
                selectCmd = "Select * From EstItems";
                // Loading every EstItems row gives the command builder the schema it needs to
                // generate the INSERT that Update uses.
                using (SqlCeDataAdapter Adap = new SqlCeDataAdapter(selectCmd, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeCommandBuilder cmdBld = new SqlCeCommandBuilder(Adap))
                    {
                        DataSet ds = new DataSet();
                        Adap.Fill(ds, "EstItems");
                        // Total Tender Value(Schedule-I)
                        intItem = intItem + 1;
                        i = intItem * 100000;
                        rId = "999999" + intItem.ToString();
                        DataRow toadd = ds.Tables[0].NewRow();
                        toadd["SubID"] = GlobalClass.subID;
                        toadd["GroupId"] = 99;
                        toadd["GorI"] = intItem;
                        toadd["ItemNo"] = i;
                        toadd["Special"] = 0;
                        toadd["SortId"] = rId;
                        toadd["HUnit"] = rId + "." + intItem.ToString();
                        toadd["LeadType"] = 0;
                        toadd["cType"] = 9;
                        toadd["EFDescr"] = "Total";
                        toadd["QuotAmount"] = totQuotAmt;
                        toadd["TenderAmount"] = totTenderAmt;
                        ds.Tables[0].Rows.Add(toadd);
                        // Total Tender Value(Schedule-II)
                        intItem = intItem + 1;
                        i = intItem * 100000;
                        rId = "999999" + intItem.ToString();
                        toadd = ds.Tables[0].NewRow();
                        toadd["SubID"] = GlobalClass.subID;
                        toadd["GroupId"] = 99;
                        toadd["GorI"] = intItem;
                        toadd["ItemNo"] = i;
                        toadd["Special"] = 0;
                        toadd["SortId"] = rId;
                        toadd["HUnit"] = rId + "." + intItem.ToString();
                        toadd["LeadType"] = 0;
                        toadd["cType"] = 9;
                        toadd["EFDescr"] = "Schedule-II ";
                        toadd["QuotAmount"] = totSch2Amt;
                        toadd["TenderAmount"] = totSch2Amt;
                        ds.Tables[0].Rows.Add(toadd);
                        // Total Tender Value
                        intItem = intItem + 1;
                        i = intItem * 100000;
                        rId = "999999" + intItem.ToString();
                        toadd = ds.Tables[0].NewRow();
                        toadd["SubID"] = GlobalClass.subID;
                        toadd["GroupId"] = 99;
                        toadd["GorI"] = intItem;
                        toadd["ItemNo"] = i;
                        toadd["Special"] = 0;
                        toadd["SortId"] = rId;
                        toadd["HUnit"] = rId + "." + intItem.ToString();
                        toadd["LeadType"] = 0;
                        toadd["cType"] = 9;
                        toadd["EFDescr"] = "Total Estimate Value";
                        toadd["QuotAmount"] = totQuotAmt + totSch2Amt;
                        toadd["TenderAmount"] = totTenderAmt + totSch2Amt;
                        ds.Tables[0].Rows.Add(toadd);

                        // Only the three newly added rows are inserted; rows that were loaded and
                        // left unchanged are not written.
                        Adap.Update(ds, "EstItems");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "insertSHeadTotal");
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns imageList1, and then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both Close buttons share bBack_Click, and Paint is wired to
        /// frmAbsEst_Paint, which drives the bolding.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbsEst));
            this.toolStrip1 = new ToolStrip();
            this.bBack = new ToolStripButton();
            this.lblNameOfWork = new Label();
            this.lblHead = new Label();
            this.lblStmtNo = new Label();
            this.btnClose = new Button();
            this.dataGridView1 = new DataGridView();
            this.imageList1 = new ImageList(this.components);
            this.btnExcel = new Button();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.bBack});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1284, 27);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // bBack
            // 
            this.bBack.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bBack.Image = global::Esta14.Properties.Resources.cl2;
            this.bBack.ImageScaling = ToolStripItemImageScaling.None;
            this.bBack.Name = "bBack";
            this.bBack.Size = new Size(63, 24);
            this.bBack.Text = "Close";
            this.bBack.Click += new EventHandler(this.bBack_Click);
            // 
            // lblNameOfWork
            // 
            this.lblNameOfWork.BackColor = Color.WhiteSmoke;
            this.lblNameOfWork.BorderStyle = BorderStyle.FixedSingle;
            this.lblNameOfWork.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblNameOfWork.Location = new Point(57, 29);
            this.lblNameOfWork.Name = "lblNameOfWork";
            this.lblNameOfWork.Size = new Size(923, 47);
            this.lblNameOfWork.TabIndex = 61;
            // 
            // lblHead
            // 
            this.lblHead.BackColor = Color.WhiteSmoke;
            this.lblHead.BorderStyle = BorderStyle.FixedSingle;
            this.lblHead.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblHead.Location = new Point(0, 29);
            this.lblHead.Name = "lblHead";
            this.lblHead.Size = new Size(55, 47);
            this.lblHead.TabIndex = 60;
            this.lblHead.Text = "Name of Work";
            this.lblHead.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblStmtNo
            // 
            this.lblStmtNo.AutoSize = true;
            this.lblStmtNo.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblStmtNo.Location = new Point(0, 83);
            this.lblStmtNo.Name = "lblStmtNo";
            this.lblStmtNo.Size = new Size(155, 18);
            this.lblStmtNo.TabIndex = 79;
            this.lblStmtNo.Text = "Abstract Estimate";
            this.lblStmtNo.TextAlign = ContentAlignment.MiddleCenter;
            this.lblStmtNo.UseMnemonic = false;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.DarkSalmon;
            this.btnClose.Font = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new Point(986, 30);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(104, 35);
            this.btnClose.TabIndex = 93;
            this.btnClose.Text = "C&lose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.bBack_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(0, 111);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(1090, 520);
            this.dataGridView1.TabIndex = 99;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "unlock.jpg");
            this.imageList1.Images.SetKeyName(1, "lock.jpg");
            // 
            // btnExcel
            // 
            this.btnExcel.BackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnExcel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.Location = new Point(1096, 33);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new Size(79, 31);
            this.btnExcel.TabIndex = 145;
            this.btnExcel.Text = "In Excel";
            this.btnExcel.UseVisualStyleBackColor = false;
            this.btnExcel.Click += new EventHandler(this.btnExcel_Click);
            // 
            // frmAbsEst
            // 
            this.AutoScaleDimensions = new SizeF(7F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(1284, 652);
            this.ControlBox = false;
            this.Controls.Add(this.btnExcel);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblNameOfWork);
            this.Controls.Add(this.lblHead);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.lblStmtNo);
            this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.Black;
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "frmAbsEst";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Load += new EventHandler(this.frmAbsEst_Load);
            this.Paint += new PaintEventHandler(this.frmAbsEst_Paint);
            this.FormClosing += new FormClosingEventHandler(this.frmAbsEst_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Helpers for the NitAddIns table and for copying EstItems into EstItems1.
    /// </summary>
    class c1NitAddIns
    {
        /// <summary>
        /// Reads NitAddIns through GlobalClass.cnsEstCurrent, ordered by SNo. On error it shows a
        /// message and returns an empty table.
        /// </summary>
        public DataTable getNitAddIns()
        {
            DataTable dt = new DataTable();
            try
            {
                DataSet ds = new DataSet();
                string selectCmd = "Select RNo, SNo, Descr, Rate, OnSR, [Round], Amount From NitAddIns Order By SNo";
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(selectCmd, GlobalClass.cnsEstCurrent))
                {
                    da.Fill(ds, "NitAddIns");
                }
                dt = ds.Tables[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getNitAddIns");
            }
            return dt;
        }

        /// <summary>
        /// Has no try block, so exceptions reach the caller. The DELETE and INSERT run as two
        /// separate commands: all rows of EstItems1 are removed first, then every EstItems row is
        /// copied in.
        /// </summary>
        public void doCopy2EstItems1()
        {
            string cmdText = "Delete EstItems1";
            using (SqlCeCommand cmd = new SqlCeCommand(cmdText, GlobalClass.cnEstCurrent))
            {
                cmd.ExecuteNonQuery();
            }
            cmdText = "";
            // The insert list and the SELECT list pair up by position, so a column added to one
            // must be added at the same place in the other.
            cmdText += "Insert Into EstItems1(SubID, ItemId, EBDescr, EFDescr, EUnit, HBDescr, HFDescr, HUnit, NUnit, NAUnit, Price, Analysis, GroupId, GorI, Special, SortId, ";
            cmdText += "SRItem, Cement, Wcement, Bitumen, LeadUnit, LeadType, R1, R2, R3, R4, R5, R10, R20, R21, R500, R550, Qty, PQty, MeasurYN, OriginalPrice, OriginalAmount, ";
            cmdText += "OrgAmtText, JustPrice, JustAmount, QuotPrice, QuotAmount, AgreedPrice, AgreedAmount, GroupNo, GroupSLNo, TenderRate, AhrAlr, TenderAmount, AgrAmount, ";
            cmdText += "SLNo, Substd, AhrAlrJustRate, AhrAlrJustAmount, L1Rate, L1Amount, Lead, EstItemID, CementItem, Occurs, ItemIn, EstID, ItemNo, SLNoAbc, A, B, C, D, E  ) ";
            cmdText += "SELECT SubID, ItemId, EBDescr, EFDescr, EUnit, HBDescr, HFDescr, HUnit, NUnit, NAUnit, Price, Analysis, GroupId, GorI, Special, SortId, ";
            cmdText += "SRItem, Cement, Wcement, Bitumen, LeadUnit, LeadType, R1, R2, R3, R4, R5, R10, R20, R21, R500, R550, Qty, PQty, MeasurYN, OriginalPrice, OriginalAmount, ";
            cmdText += "OrgAmtText, JustPrice, JustAmount, QuotPrice, QuotAmount, AgreedPrice, AgreedAmount, GroupNo, GroupSLNo, TenderRate, AhrAlr, TenderAmount, AgrAmount, ";
            cmdText += "SLNo, Substd, AhrAlrJustRate, AhrAlrJustAmount, L1Rate, L1Amount, Lead, EstItemID, CementItem, Occurs, ItemIn, EstID, ItemNo, SLNoAbc, A, B, C, D, E  ";
            cmdText += "FROM EstItems";
            using (SqlCeCommand cmd = new SqlCeCommand(cmdText, GlobalClass.cnEstCurrent))
            {
                cmd.ExecuteNonQuery();
            }
        }
    }
}
