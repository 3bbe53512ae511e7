namespace Esta14
{
    partial class frmAddDBItemsEO
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.bNone = new System.Windows.Forms.ToolStripButton();
            this.bAll = new System.Windows.Forms.ToolStripButton();
            this.bSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.lbItemID = new System.Windows.Forms.ListBox();
            this.lbLead = new System.Windows.Forms.ListBox();
            this.lbSortID = new System.Windows.Forms.ListBox();
            this.lblNameOfWork = new System.Windows.Forms.Label();
            this.lblHead = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lblEst = new System.Windows.Forms.Label();
            this.lblExt = new System.Windows.Forms.Label();
            this.btnSel = new System.Windows.Forms.Button();
            this.dgSubHeads = new System.Windows.Forms.DataGridView();
            this.dgItems = new System.Windows.Forms.DataGridView();
            this.lblEst1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.txtBeginWith = new System.Windows.Forms.TextBox();
            this.btnAdd2List = new System.Windows.Forms.Button();
            this.txtFullDesc = new System.Windows.Forms.TextBox();
            this.txtFocusID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rDesc = new System.Windows.Forms.RadioButton();
            this.rItemID = new System.Windows.Forms.RadioButton();
            this.pMore = new System.Windows.Forms.Panel();
            this.btnCloseMore = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFocusID1 = new System.Windows.Forms.TextBox();
            this.txtFullDesc1 = new System.Windows.Forms.TextBox();
            this.bMore = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btnInsert = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSubHeads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).BeginInit();
            this.pMore.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bNone,
            this.bAll,
            this.bSave,
            this.toolStripButton1});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(982, 27);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // bNone
            // 
            this.bNone.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNone.Image = global::Esta14.Properties.Resources.unSelAll;
            this.bNone.Name = "bNone";
            this.bNone.Size = new System.Drawing.Size(95, 20);
            this.bNone.Text = "Select None";
            this.bNone.Visible = false;
            this.bNone.Click += new System.EventHandler(this.bNone_Click);
            // 
            // bAll
            // 
            this.bAll.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bAll.Image = global::Esta14.Properties.Resources.selAll;
            this.bAll.Name = "bAll";
            this.bAll.Size = new System.Drawing.Size(80, 20);
            this.bAll.Text = "Select All";
            this.bAll.Click += new System.EventHandler(this.bAll_Click);
            // 
            // bSave
            // 
            this.bSave.Enabled = false;
            this.bSave.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSave.Image = global::Esta14.Properties.Resources.nSave;
            this.bSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(60, 24);
            this.bSave.Text = "Save";
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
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
            // lbItemID
            // 
            this.lbItemID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbItemID.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbItemID.FormattingEnabled = true;
            this.lbItemID.Location = new System.Drawing.Point(792, 183);
            this.lbItemID.Name = "lbItemID";
            this.lbItemID.Size = new System.Drawing.Size(74, 340);
            this.lbItemID.TabIndex = 5;
            // 
            // lbLead
            // 
            this.lbLead.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbLead.FormattingEnabled = true;
            this.lbLead.Location = new System.Drawing.Point(917, 95);
            this.lbLead.Name = "lbLead";
            this.lbLead.Size = new System.Drawing.Size(20, 520);
            this.lbLead.TabIndex = 6;
            this.lbLead.Visible = false;
            // 
            // lbSortID
            // 
            this.lbSortID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbSortID.FormattingEnabled = true;
            this.lbSortID.Location = new System.Drawing.Point(943, 95);
            this.lbSortID.Name = "lbSortID";
            this.lbSortID.Size = new System.Drawing.Size(27, 520);
            this.lbSortID.TabIndex = 7;
            this.lbSortID.Visible = false;
            // 
            // lblNameOfWork
            // 
            this.lblNameOfWork.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNameOfWork.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblNameOfWork.Location = new System.Drawing.Point(59, 30);
            this.lblNameOfWork.Name = "lblNameOfWork";
            this.lblNameOfWork.Size = new System.Drawing.Size(801, 47);
            this.lblNameOfWork.TabIndex = 69;
            // 
            // lblHead
            // 
            this.lblHead.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHead.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblHead.Location = new System.Drawing.Point(2, 30);
            this.lblHead.Name = "lblHead";
            this.lblHead.Size = new System.Drawing.Size(55, 47);
            this.lblHead.TabIndex = 68;
            this.lblHead.Text = "Name of Work";
            this.lblHead.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.DarkGray;
            this.label5.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(1, 82);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(275, 20);
            this.label5.TabIndex = 72;
            this.label5.Text = "Sub-Heads";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DarkGray;
            this.label1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(284, 82);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 20);
            this.label1.TabIndex = 73;
            this.label1.Text = "Items";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnDel
            // 
            this.btnDel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDel.Location = new System.Drawing.Point(872, 142);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(104, 31);
            this.btnDel.TabIndex = 74;
            this.btnDel.Text = "&Del. from list";
            this.btnDel.UseVisualStyleBackColor = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(872, 226);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(104, 31);
            this.btnSave.TabIndex = 75;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.DarkGray;
            this.label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(792, 153);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 27);
            this.label3.TabIndex = 77;
            this.label3.Text = "Selected Items";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblEst
            // 
            this.lblEst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblEst.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEst.Location = new System.Drawing.Point(792, 567);
            this.lblEst.Name = "lblEst";
            this.lblEst.Size = new System.Drawing.Size(74, 35);
            this.lblEst.TabIndex = 79;
            this.lblEst.Text = "Items in the Estimate";
            this.lblEst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExt
            // 
            this.lblExt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblExt.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExt.Location = new System.Drawing.Point(792, 606);
            this.lblExt.Name = "lblExt";
            this.lblExt.Size = new System.Drawing.Size(74, 35);
            this.lblExt.TabIndex = 80;
            this.lblExt.Text = "Items in Extra Items";
            this.lblExt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSel
            // 
            this.btnSel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSel.Location = new System.Drawing.Point(872, 105);
            this.btnSel.Name = "btnSel";
            this.btnSel.Size = new System.Drawing.Size(104, 31);
            this.btnSel.TabIndex = 96;
            this.btnSel.Text = "Select &All";
            this.btnSel.UseVisualStyleBackColor = false;
            this.btnSel.Click += new System.EventHandler(this.btnSel_Click);
            // 
            // dgSubHeads
            // 
            this.dgSubHeads.AllowUserToAddRows = false;
            this.dgSubHeads.AllowUserToDeleteRows = false;
            this.dgSubHeads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSubHeads.Location = new System.Drawing.Point(4, 109);
            this.dgSubHeads.Name = "dgSubHeads";
            this.dgSubHeads.Size = new System.Drawing.Size(272, 431);
            this.dgSubHeads.TabIndex = 97;
            this.dgSubHeads.SelectionChanged += new System.EventHandler(this.dgSubHeads_SelectionChanged);
            // 
            // dgItems
            // 
            this.dgItems.AllowUserToAddRows = false;
            this.dgItems.AllowUserToDeleteRows = false;
            this.dgItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgItems.Location = new System.Drawing.Point(282, 109);
            this.dgItems.Name = "dgItems";
            this.dgItems.Size = new System.Drawing.Size(500, 431);
            this.dgItems.TabIndex = 98;
            this.dgItems.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgItems_CellBeginEdit);
            this.dgItems.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgItems_CellEndEdit);
            this.dgItems.SelectionChanged += new System.EventHandler(this.dgItems_SelectionChanged);
            // 
            // lblEst1
            // 
            this.lblEst1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblEst1.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEst1.Location = new System.Drawing.Point(792, 606);
            this.lblEst1.Name = "lblEst1";
            this.lblEst1.Size = new System.Drawing.Size(74, 35);
            this.lblEst1.TabIndex = 99;
            this.lblEst1.Text = "Already selected";
            this.lblEst1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.DarkSalmon;
            this.btnClose.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(872, 300);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(104, 49);
            this.btnClose.TabIndex = 100;
            this.btnClose.Text = "C&lose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.bBack_Click);
            // 
            // btnNew
            // 
            this.btnNew.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNew.Location = new System.Drawing.Point(872, 263);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(104, 31);
            this.btnNew.TabIndex = 101;
            this.btnNew.Text = "New Item";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClear.Location = new System.Drawing.Point(872, 179);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(104, 31);
            this.btnClear.TabIndex = 102;
            this.btnClear.Text = "Clear list";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // txtBeginWith
            // 
            this.txtBeginWith.Location = new System.Drawing.Point(657, 82);
            this.txtBeginWith.Name = "txtBeginWith";
            this.txtBeginWith.Size = new System.Drawing.Size(125, 21);
            this.txtBeginWith.TabIndex = 104;
            this.txtBeginWith.TextChanged += new System.EventHandler(this.txtBeginWith_TextChanged);
            // 
            // btnAdd2List
            // 
            this.btnAdd2List.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd2List.Location = new System.Drawing.Point(792, 82);
            this.btnAdd2List.Name = "btnAdd2List";
            this.btnAdd2List.Size = new System.Drawing.Size(74, 66);
            this.btnAdd2List.TabIndex = 105;
            this.btnAdd2List.Text = "Add Current Item to List";
            this.btnAdd2List.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAdd2List.UseVisualStyleBackColor = false;
            this.btnAdd2List.Click += new System.EventHandler(this.btnAdd2List_Click);
            // 
            // txtFullDesc
            // 
            this.txtFullDesc.Location = new System.Drawing.Point(4, 568);
            this.txtFullDesc.Multiline = true;
            this.txtFullDesc.Name = "txtFullDesc";
            this.txtFullDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFullDesc.Size = new System.Drawing.Size(778, 78);
            this.txtFullDesc.TabIndex = 106;
            // 
            // txtFocusID
            // 
            this.txtFocusID.Location = new System.Drawing.Point(139, 546);
            this.txtFocusID.Name = "txtFocusID";
            this.txtFocusID.Size = new System.Drawing.Size(125, 21);
            this.txtFocusID.TabIndex = 107;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1, 549);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(132, 13);
            this.label4.TabIndex = 108;
            this.label4.Text = "Current Focus ItemID";
            // 
            // rDesc
            // 
            this.rDesc.AutoSize = true;
            this.rDesc.Location = new System.Drawing.Point(428, 86);
            this.rDesc.Name = "rDesc";
            this.rDesc.Size = new System.Drawing.Size(120, 17);
            this.rDesc.TabIndex = 109;
            this.rDesc.Text = "Find Description ";
            this.rDesc.UseVisualStyleBackColor = true;
            this.rDesc.CheckedChanged += new System.EventHandler(this.rItemID_CheckedChanged);
            this.rDesc.TextChanged += new System.EventHandler(this.txtBeginWith_TextChanged);
            this.rDesc.Click += new System.EventHandler(this.rItemID_CheckedChanged);
            // 
            // rItemID
            // 
            this.rItemID.AutoSize = true;
            this.rItemID.Checked = true;
            this.rItemID.Location = new System.Drawing.Point(554, 86);
            this.rItemID.Name = "rItemID";
            this.rItemID.Size = new System.Drawing.Size(97, 17);
            this.rItemID.TabIndex = 110;
            this.rItemID.TabStop = true;
            this.rItemID.Text = "Find ItemID ";
            this.rItemID.UseVisualStyleBackColor = true;
            this.rItemID.CheckedChanged += new System.EventHandler(this.rItemID_CheckedChanged);
            this.rItemID.Click += new System.EventHandler(this.rItemID_CheckedChanged);
            // 
            // pMore
            // 
            this.pMore.Controls.Add(this.btnCloseMore);
            this.pMore.Controls.Add(this.label2);
            this.pMore.Controls.Add(this.txtFocusID1);
            this.pMore.Controls.Add(this.txtFullDesc1);
            this.pMore.Location = new System.Drawing.Point(4, 80);
            this.pMore.Name = "pMore";
            this.pMore.Size = new System.Drawing.Size(978, 566);
            this.pMore.TabIndex = 111;
            this.pMore.Visible = false;
            // 
            // btnCloseMore
            // 
            this.btnCloseMore.BackgroundImage = global::Esta14.Properties.Resources.cl2;
            this.btnCloseMore.Image = global::Esta14.Properties.Resources.cl;
            this.btnCloseMore.Location = new System.Drawing.Point(930, 3);
            this.btnCloseMore.Name = "btnCloseMore";
            this.btnCloseMore.Size = new System.Drawing.Size(36, 28);
            this.btnCloseMore.TabIndex = 157;
            this.btnCloseMore.UseVisualStyleBackColor = true;
            this.btnCloseMore.Click += new System.EventHandler(this.btnCloseMore_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 13);
            this.label2.TabIndex = 111;
            this.label2.Text = "Current Focus ItemID";
            // 
            // txtFocusID1
            // 
            this.txtFocusID1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFocusID1.Location = new System.Drawing.Point(148, 15);
            this.txtFocusID1.Name = "txtFocusID1";
            this.txtFocusID1.Size = new System.Drawing.Size(125, 23);
            this.txtFocusID1.TabIndex = 110;
            // 
            // txtFullDesc1
            // 
            this.txtFullDesc1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFullDesc1.Location = new System.Drawing.Point(8, 42);
            this.txtFullDesc1.Multiline = true;
            this.txtFullDesc1.Name = "txtFullDesc1";
            this.txtFullDesc1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFullDesc1.Size = new System.Drawing.Size(964, 519);
            this.txtFullDesc1.TabIndex = 109;
            // 
            // bMore
            // 
            this.bMore.BackgroundImage = global::Esta14.Properties.Resources.cl2;
            this.bMore.Image = global::Esta14.Properties.Resources.add2;
            this.bMore.Location = new System.Drawing.Point(749, 546);
            this.bMore.Name = "bMore";
            this.bMore.Size = new System.Drawing.Size(24, 21);
            this.bMore.TabIndex = 158;
            this.bMore.UseVisualStyleBackColor = true;
            this.bMore.Click += new System.EventHandler(this.bMore_Click);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.LightBlue;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(792, 526);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 39);
            this.label6.TabIndex = 159;
            this.label6.Text = "Items in the Correction Slips";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnInsert
            // 
            this.btnInsert.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInsert.Location = new System.Drawing.Point(866, 38);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(104, 31);
            this.btnInsert.TabIndex = 160;
            this.btnInsert.Text = "Insert";
            this.btnInsert.UseVisualStyleBackColor = false;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // frmAddDBItemsEO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(982, 653);
            this.ControlBox = false;
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.bMore);
            this.Controls.Add(this.rItemID);
            this.Controls.Add(this.rDesc);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtFocusID);
            this.Controls.Add(this.txtFullDesc);
            this.Controls.Add(this.btnAdd2List);
            this.Controls.Add(this.txtBeginWith);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblEst1);
            this.Controls.Add(this.dgItems);
            this.Controls.Add(this.dgSubHeads);
            this.Controls.Add(this.btnSel);
            this.Controls.Add(this.lblExt);
            this.Controls.Add(this.lblEst);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblNameOfWork);
            this.Controls.Add(this.lblHead);
            this.Controls.Add(this.lbItemID);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.pMore);
            this.Controls.Add(this.lbLead);
            this.Controls.Add(this.lbSortID);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmAddDBItemsEO";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAddDBItemsEO_FormClosing);
            this.Load += new System.EventHandler(this.frmAddDBItemsEO_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSubHeads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).EndInit();
            this.pMore.ResumeLayout(false);
            this.pMore.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton bSave;
        private System.Windows.Forms.ListBox lbItemID;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ListBox lbLead;
        private System.Windows.Forms.ListBox lbSortID;
        private System.Windows.Forms.Label lblNameOfWork;
        private System.Windows.Forms.Label lblHead;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblEst;
        private System.Windows.Forms.Label lblExt;
        private System.Windows.Forms.ToolStripButton bNone;
        private System.Windows.Forms.ToolStripButton bAll;
        private System.Windows.Forms.Button btnSel;
        private System.Windows.Forms.DataGridView dgSubHeads;
        private System.Windows.Forms.DataGridView dgItems;
        private System.Windows.Forms.Label lblEst1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TextBox txtBeginWith;
        private System.Windows.Forms.Button btnAdd2List;
        private System.Windows.Forms.TextBox txtFullDesc;
        private System.Windows.Forms.TextBox txtFocusID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rDesc;
        private System.Windows.Forms.RadioButton rItemID;
        private System.Windows.Forms.Panel pMore;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFocusID1;
        private System.Windows.Forms.TextBox txtFullDesc1;
        private System.Windows.Forms.Button btnCloseMore;
        private System.Windows.Forms.Button bMore;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnInsert;

        public bool blnShowEstItems = false;
        public bool blnShowExtItems = false;
    }
}
