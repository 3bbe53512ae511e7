namespace Esta14
{
    partial class frmControlPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmControlPanel));
            this.tbMain = new System.Windows.Forms.ToolStrip();
            this.bEstBlue = new System.Windows.Forms.ToolStripButton();
            this.bJustBlue = new System.Windows.Forms.ToolStripButton();
            this.bTendBlue = new System.Windows.Forms.ToolStripButton();
            this.bAgreeBlue = new System.Windows.Forms.ToolStripButton();
            this.bBillsBlue = new System.Windows.Forms.ToolStripButton();
            this.bExtraBlue = new System.Windows.Forms.ToolStripButton();
            this.bSubsBlue = new System.Windows.Forms.ToolStripButton();
            this.tsEst = new System.Windows.Forms.ToolStrip();
            this.bNew = new System.Windows.Forms.ToolStripButton();
            this.bDelete = new System.Windows.Forms.ToolStripButton();
            this.lblNewName = new System.Windows.Forms.ToolStripLabel();
            this.txtName = new System.Windows.Forms.ToolStripTextBox();
            this.bSave = new System.Windows.Forms.ToolStripButton();
            this.bCancel = new System.Windows.Forms.ToolStripButton();
            this.bExport = new System.Windows.Forms.ToolStripButton();
            this.bImport = new System.Windows.Forms.ToolStripButton();
            this.bVideo = new System.Windows.Forms.ToolStripButton();
            this.lblFind = new System.Windows.Forms.ToolStripLabel();
            this.txtFindEst = new System.Windows.Forms.ToolStripTextBox();
            this.bBack = new System.Windows.Forms.ToolStripButton();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblStmtNo = new System.Windows.Forms.Label();
            this.lblEstType = new System.Windows.Forms.Label();
            this.pE = new System.Windows.Forms.Panel();
            this.btnPMeas2 = new System.Windows.Forms.Button();
            this.bBOQinExl = new System.Windows.Forms.Button();
            this.bTSMemo = new System.Windows.Forms.Button();
            this.bbGenAbs3 = new System.Windows.Forms.Button();
            this.bbGenAbs2 = new System.Windows.Forms.Button();
            this.bGenAbs1 = new System.Windows.Forms.Button();
            this.bQuot = new System.Windows.Forms.Button();
            this.bQtyCem = new System.Windows.Forms.Button();
            this.btnPMeas = new System.Windows.Forms.Button();
            this.bEstInExl = new System.Windows.Forms.Button();
            this.bMeasEdit = new System.Windows.Forms.Button();
            this.bWSIRate = new System.Windows.Forms.Button();
            this.bWSPerc = new System.Windows.Forms.Button();
            this.bDetEst = new System.Windows.Forms.Button();
            this.bHist = new System.Windows.Forms.Button();
            this.bFormat = new System.Windows.Forms.Button();
            this.bStamp = new System.Windows.Forms.Button();
            this.pJ = new System.Windows.Forms.Panel();
            this.bestMktRate = new System.Windows.Forms.Button();
            this.bJustStmtXl = new System.Windows.Forms.Button();
            this.bJustStmt = new System.Windows.Forms.Button();
            this.bMR = new System.Windows.Forms.Button();
            this.bSRMR = new System.Windows.Forms.Button();
            this.bML = new System.Windows.Forms.Button();
            this.bAnal = new System.Windows.Forms.Button();
            this.bJustSel = new System.Windows.Forms.Button();
            this.bAnalConst = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmNew = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDel = new System.Windows.Forms.ToolStripMenuItem();
            this.pNew = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.bOk = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.lblCurrEst = new System.Windows.Forms.Label();
            this.tbMain.SuspendLayout();
            this.tsEst.SuspendLayout();
            this.pE.SuspendLayout();
            this.pJ.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.pNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbMain
            // 
            this.tbMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tbMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bEstBlue,
            this.bJustBlue,
            this.bTendBlue,
            this.bAgreeBlue,
            this.bBillsBlue,
            this.bExtraBlue,
            this.bSubsBlue});
            this.tbMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.tbMain.Location = new System.Drawing.Point(3, 60);
            this.tbMain.Name = "tbMain";
            this.tbMain.Size = new System.Drawing.Size(207, 280);
            this.tbMain.TabIndex = 2;
            this.tbMain.Text = "tbMain";
            // 
            // bEstBlue
            // 
            this.bEstBlue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bEstBlue.Image = global::Esta14.Properties.Resources.estimate;
            this.bEstBlue.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bEstBlue.Name = "bEstBlue";
            this.bEstBlue.Size = new System.Drawing.Size(206, 37);
            this.bEstBlue.Text = "Estimate";
            this.bEstBlue.Click += new System.EventHandler(this.bEstBlue_Click);
            // 
            // bJustBlue
            // 
            this.bJustBlue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bJustBlue.Image = ((System.Drawing.Image)(resources.GetObject("bJustBlue.Image")));
            this.bJustBlue.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bJustBlue.Name = "bJustBlue";
            this.bJustBlue.Size = new System.Drawing.Size(206, 37);
            this.bJustBlue.Text = "Justification";
            this.bJustBlue.Click += new System.EventHandler(this.bJustBlue_Click);
            // 
            // bTendBlue
            // 
            this.bTendBlue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bTendBlue.Image = ((System.Drawing.Image)(resources.GetObject("bTendBlue.Image")));
            this.bTendBlue.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bTendBlue.Name = "bTendBlue";
            this.bTendBlue.Size = new System.Drawing.Size(206, 37);
            this.bTendBlue.Text = "Tenderers";
            this.bTendBlue.Click += new System.EventHandler(this.bTendBlue_Click);
            // 
            // bAgreeBlue
            // 
            this.bAgreeBlue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bAgreeBlue.Image = ((System.Drawing.Image)(resources.GetObject("bAgreeBlue.Image")));
            this.bAgreeBlue.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bAgreeBlue.Name = "bAgreeBlue";
            this.bAgreeBlue.Size = new System.Drawing.Size(206, 37);
            this.bAgreeBlue.Text = "Agreement";
            this.bAgreeBlue.Click += new System.EventHandler(this.bAgreeBlue_Click);
            // 
            // bBillsBlue
            // 
            this.bBillsBlue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bBillsBlue.Image = ((System.Drawing.Image)(resources.GetObject("bBillsBlue.Image")));
            this.bBillsBlue.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bBillsBlue.Name = "bBillsBlue";
            this.bBillsBlue.Size = new System.Drawing.Size(206, 37);
            this.bBillsBlue.Text = "Bills";
            this.bBillsBlue.Click += new System.EventHandler(this.bBillsBlue_Click);
            // 
            // bExtraBlue
            // 
            this.bExtraBlue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bExtraBlue.Image = ((System.Drawing.Image)(resources.GetObject("bExtraBlue.Image")));
            this.bExtraBlue.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bExtraBlue.Name = "bExtraBlue";
            this.bExtraBlue.Size = new System.Drawing.Size(206, 37);
            this.bExtraBlue.Text = "Extra Items";
            this.bExtraBlue.Click += new System.EventHandler(this.bExtraBlue_Click);
            // 
            // bSubsBlue
            // 
            this.bSubsBlue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bSubsBlue.Image = ((System.Drawing.Image)(resources.GetObject("bSubsBlue.Image")));
            this.bSubsBlue.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bSubsBlue.Name = "bSubsBlue";
            this.bSubsBlue.Size = new System.Drawing.Size(206, 37);
            this.bSubsBlue.Text = "Substituted Items";
            this.bSubsBlue.Click += new System.EventHandler(this.bSubsBlue_Click);
            // 
            // tsEst
            // 
            this.tsEst.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsEst.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bNew,
            this.bDelete,
            this.lblNewName,
            this.txtName,
            this.bSave,
            this.bCancel,
            this.bExport,
            this.bImport,
            this.bVideo,
            this.lblFind,
            this.txtFindEst,
            this.bBack});
            this.tsEst.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.tsEst.Location = new System.Drawing.Point(0, 0);
            this.tsEst.Name = "tsEst";
            this.tsEst.Size = new System.Drawing.Size(1284, 27);
            this.tsEst.Stretch = true;
            this.tsEst.TabIndex = 60;
            this.tsEst.Text = "tsEst";
            // 
            // bNew
            // 
            this.bNew.Image = global::Esta14.Properties.Resources.nNew;
            this.bNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bNew.Name = "bNew";
            this.bNew.Size = new System.Drawing.Size(55, 24);
            this.bNew.Text = "New";
            this.bNew.Click += new System.EventHandler(this.bNew_Click);
            // 
            // bDelete
            // 
            this.bDelete.Image = global::Esta14.Properties.Resources.del;
            this.bDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new System.Drawing.Size(68, 24);
            this.bDelete.Text = "Delete";
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // lblNewName
            // 
            this.lblNewName.AutoSize = false;
            this.lblNewName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewName.Name = "lblNewName";
            this.lblNewName.Size = new System.Drawing.Size(90, 24);
            this.lblNewName.Text = "Estimate ID";
            this.lblNewName.Visible = false;
            // 
            // txtName
            // 
            this.txtName.AutoSize = false;
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(160, 21);
            this.txtName.Visible = false;
            // 
            // bSave
            // 
            this.bSave.Image = global::Esta14.Properties.Resources.nSave;
            this.bSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(60, 24);
            this.bSave.Text = "Save";
            this.bSave.Visible = false;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // bCancel
            // 
            this.bCancel.Image = global::Esta14.Properties.Resources.ncancel;
            this.bCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(70, 24);
            this.bCancel.Text = "Cancel";
            this.bCancel.Visible = false;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bExport
            // 
            this.bExport.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bExport.Image = global::Esta14.Properties.Resources.export;
            this.bExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bExport.Name = "bExport";
            this.bExport.Size = new System.Drawing.Size(78, 24);
            this.bExport.Text = "Copy To";
            this.bExport.Click += new System.EventHandler(this.bExport_Click);
            // 
            // bImport
            // 
            this.bImport.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bImport.Image = global::Esta14.Properties.Resources.imp;
            this.bImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bImport.Name = "bImport";
            this.bImport.Size = new System.Drawing.Size(94, 24);
            this.bImport.Text = "Copy From";
            this.bImport.Click += new System.EventHandler(this.bImport_Click);
            // 
            // bVideo
            // 
            this.bVideo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bVideo.Image = global::Esta14.Properties.Resources.video;
            this.bVideo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bVideo.Name = "bVideo";
            this.bVideo.Size = new System.Drawing.Size(63, 24);
            this.bVideo.Text = "Video";
            this.bVideo.Click += new System.EventHandler(this.bVideo_Click);
            // 
            // lblFind
            // 
            this.lblFind.AutoSize = false;
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(30, 24);
            this.lblFind.Text = "Find";
            // 
            // txtFindEst
            // 
            this.txtFindEst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFindEst.AutoSize = false;
            this.txtFindEst.Name = "txtFindEst";
            this.txtFindEst.Size = new System.Drawing.Size(100, 23);
            this.txtFindEst.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
            // 
            // bBack
            // 
            this.bBack.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bBack.Image = global::Esta14.Properties.Resources.cl2;
            this.bBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bBack.Name = "bBack";
            this.bBack.Size = new System.Drawing.Size(63, 24);
            this.bBack.Text = "Close";
            this.bBack.Click += new System.EventHandler(this.bBack_Click);
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.Color.White;
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.ForeColor = System.Drawing.Color.Black;
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Location = new System.Drawing.Point(211, 70);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(771, 555);
            this.listView1.TabIndex = 72;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.List;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Estimate Name";
            this.columnHeader1.Width = 750;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "file.jpg");
            // 
            // lblStmtNo
            // 
            this.lblStmtNo.BackColor = System.Drawing.Color.DarkGray;
            this.lblStmtNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStmtNo.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStmtNo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblStmtNo.Location = new System.Drawing.Point(211, 30);
            this.lblStmtNo.Name = "lblStmtNo";
            this.lblStmtNo.Size = new System.Drawing.Size(770, 24);
            this.lblStmtNo.TabIndex = 80;
            this.lblStmtNo.Text = "Current Estimate";
            this.lblStmtNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStmtNo.UseMnemonic = false;
            // 
            // lblEstType
            // 
            this.lblEstType.BackColor = System.Drawing.Color.MistyRose;
            this.lblEstType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblEstType.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEstType.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblEstType.Location = new System.Drawing.Point(3, 30);
            this.lblEstType.Name = "lblEstType";
            this.lblEstType.Size = new System.Drawing.Size(205, 24);
            this.lblEstType.TabIndex = 81;
            this.lblEstType.Text = "Original Estimate";
            this.lblEstType.UseMnemonic = false;
            // 
            // pE
            // 
            this.pE.Controls.Add(this.btnPMeas2);
            this.pE.Controls.Add(this.bBOQinExl);
            this.pE.Controls.Add(this.bTSMemo);
            this.pE.Controls.Add(this.bbGenAbs3);
            this.pE.Controls.Add(this.bbGenAbs2);
            this.pE.Controls.Add(this.bGenAbs1);
            this.pE.Controls.Add(this.bQuot);
            this.pE.Controls.Add(this.bQtyCem);
            this.pE.Controls.Add(this.btnPMeas);
            this.pE.Controls.Add(this.bEstInExl);
            this.pE.Controls.Add(this.bMeasEdit);
            this.pE.Controls.Add(this.bWSIRate);
            this.pE.Controls.Add(this.bWSPerc);
            this.pE.Controls.Add(this.bDetEst);
            this.pE.Controls.Add(this.bHist);
            this.pE.Controls.Add(this.bFormat);
            this.pE.Controls.Add(this.bStamp);
            this.pE.Location = new System.Drawing.Point(988, 60);
            this.pE.Name = "pE";
            this.pE.Size = new System.Drawing.Size(196, 471);
            this.pE.TabIndex = 85;
            // 
            // btnPMeas2
            // 
            this.btnPMeas2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnPMeas2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPMeas2.Location = new System.Drawing.Point(2, 277);
            this.btnPMeas2.Name = "btnPMeas2";
            this.btnPMeas2.Size = new System.Drawing.Size(193, 24);
            this.btnPMeas2.TabIndex = 17;
            this.btnPMeas2.Text = "Print Measurements2";
            this.btnPMeas2.UseVisualStyleBackColor = false;
            this.btnPMeas2.Visible = false;
            this.btnPMeas2.Click += new System.EventHandler(this.btnPMeas2_Click);
            // 
            // bBOQinExl
            // 
            this.bBOQinExl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bBOQinExl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bBOQinExl.Location = new System.Drawing.Point(3, 136);
            this.bBOQinExl.Name = "bBOQinExl";
            this.bBOQinExl.Size = new System.Drawing.Size(193, 24);
            this.bBOQinExl.TabIndex = 16;
            this.bBOQinExl.Text = "BOQ in Excel";
            this.bBOQinExl.UseVisualStyleBackColor = false;
            this.bBOQinExl.Click += new System.EventHandler(this.tBOQInXls_Click);
            // 
            // bTSMemo
            // 
            this.bTSMemo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bTSMemo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTSMemo.Location = new System.Drawing.Point(3, 444);
            this.bTSMemo.Name = "bTSMemo";
            this.bTSMemo.Size = new System.Drawing.Size(193, 24);
            this.bTSMemo.TabIndex = 15;
            this.bTSMemo.Text = "T.S. Memo.";
            this.bTSMemo.UseVisualStyleBackColor = false;
            this.bTSMemo.Click += new System.EventHandler(this.tTSMemo_Click);
            // 
            // bbGenAbs3
            // 
            this.bbGenAbs3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bbGenAbs3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbGenAbs3.Location = new System.Drawing.Point(3, 417);
            this.bbGenAbs3.Name = "bbGenAbs3";
            this.bbGenAbs3.Size = new System.Drawing.Size(193, 24);
            this.bbGenAbs3.TabIndex = 14;
            this.bbGenAbs3.Text = "General Abs (Item rate)";
            this.bbGenAbs3.UseVisualStyleBackColor = false;
            this.bbGenAbs3.Click += new System.EventHandler(this.tGenAbs3_Click);
            // 
            // bbGenAbs2
            // 
            this.bbGenAbs2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bbGenAbs2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbGenAbs2.Location = new System.Drawing.Point(3, 390);
            this.bbGenAbs2.Name = "bbGenAbs2";
            this.bbGenAbs2.Size = new System.Drawing.Size(193, 24);
            this.bbGenAbs2.TabIndex = 13;
            this.bbGenAbs2.Text = "General Abs (% rate)";
            this.bbGenAbs2.UseVisualStyleBackColor = false;
            this.bbGenAbs2.Click += new System.EventHandler(this.tGenAbs2_Click);
            // 
            // bGenAbs1
            // 
            this.bGenAbs1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bGenAbs1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bGenAbs1.Location = new System.Drawing.Point(3, 363);
            this.bGenAbs1.Name = "bGenAbs1";
            this.bGenAbs1.Size = new System.Drawing.Size(193, 24);
            this.bGenAbs1.TabIndex = 12;
            this.bGenAbs1.Text = "General Abs-Original Est.";
            this.bGenAbs1.UseVisualStyleBackColor = false;
            this.bGenAbs1.Click += new System.EventHandler(this.tGenAbs1_Click);
            // 
            // bQuot
            // 
            this.bQuot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bQuot.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bQuot.Location = new System.Drawing.Point(3, 336);
            this.bQuot.Name = "bQuot";
            this.bQuot.Size = new System.Drawing.Size(193, 24);
            this.bQuot.TabIndex = 11;
            this.bQuot.Text = "Quotation";
            this.bQuot.UseVisualStyleBackColor = false;
            this.bQuot.Click += new System.EventHandler(this.tQuot_Click);
            // 
            // bQtyCem
            // 
            this.bQtyCem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bQtyCem.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bQtyCem.Location = new System.Drawing.Point(3, 309);
            this.bQtyCem.Name = "bQtyCem";
            this.bQtyCem.Size = new System.Drawing.Size(193, 24);
            this.bQtyCem.TabIndex = 10;
            this.bQtyCem.Text = "Qty of Cement/Bitumen";
            this.bQtyCem.UseVisualStyleBackColor = false;
            this.bQtyCem.Click += new System.EventHandler(this.tQtyOfCem_Click);
            // 
            // btnPMeas
            // 
            this.btnPMeas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnPMeas.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPMeas.Location = new System.Drawing.Point(3, 247);
            this.btnPMeas.Name = "btnPMeas";
            this.btnPMeas.Size = new System.Drawing.Size(193, 24);
            this.btnPMeas.TabIndex = 9;
            this.btnPMeas.Text = "Print Measurements";
            this.btnPMeas.UseVisualStyleBackColor = false;
            this.btnPMeas.Click += new System.EventHandler(this.tMeasPrint_Click);
            // 
            // bEstInExl
            // 
            this.bEstInExl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bEstInExl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bEstInExl.Location = new System.Drawing.Point(3, 109);
            this.bEstInExl.Name = "bEstInExl";
            this.bEstInExl.Size = new System.Drawing.Size(193, 24);
            this.bEstInExl.TabIndex = 8;
            this.bEstInExl.Text = "Estimate in Excel";
            this.bEstInExl.UseVisualStyleBackColor = false;
            this.bEstInExl.Click += new System.EventHandler(this.tInExl_Click);
            // 
            // bMeasEdit
            // 
            this.bMeasEdit.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMeasEdit.Location = new System.Drawing.Point(3, 82);
            this.bMeasEdit.Name = "bMeasEdit";
            this.bMeasEdit.Size = new System.Drawing.Size(193, 24);
            this.bMeasEdit.TabIndex = 7;
            this.bMeasEdit.Text = "Edit Measurements";
            this.bMeasEdit.UseVisualStyleBackColor = true;
            this.bMeasEdit.Click += new System.EventHandler(this.tMeasEdit_Click);
            // 
            // bWSIRate
            // 
            this.bWSIRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bWSIRate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bWSIRate.Location = new System.Drawing.Point(3, 220);
            this.bWSIRate.Name = "bWSIRate";
            this.bWSIRate.Size = new System.Drawing.Size(193, 24);
            this.bWSIRate.TabIndex = 6;
            this.bWSIRate.Text = "Work Schedule (Item rate)";
            this.bWSIRate.UseVisualStyleBackColor = false;
            this.bWSIRate.Click += new System.EventHandler(this.tWSItemRate_Click);
            // 
            // bWSPerc
            // 
            this.bWSPerc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bWSPerc.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bWSPerc.Location = new System.Drawing.Point(3, 193);
            this.bWSPerc.Name = "bWSPerc";
            this.bWSPerc.Size = new System.Drawing.Size(193, 24);
            this.bWSPerc.TabIndex = 5;
            this.bWSPerc.Text = "Work Schedule (% rate)";
            this.bWSPerc.UseVisualStyleBackColor = false;
            this.bWSPerc.Click += new System.EventHandler(this.tWSPerc_Click);
            // 
            // bDetEst
            // 
            this.bDetEst.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bDetEst.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDetEst.Location = new System.Drawing.Point(3, 166);
            this.bDetEst.Name = "bDetEst";
            this.bDetEst.Size = new System.Drawing.Size(193, 24);
            this.bDetEst.TabIndex = 4;
            this.bDetEst.Text = "Detailed Estimate";
            this.bDetEst.UseVisualStyleBackColor = false;
            this.bDetEst.Click += new System.EventHandler(this.tDetEst_Click);
            // 
            // bHist
            // 
            this.bHist.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bHist.Location = new System.Drawing.Point(3, 57);
            this.bHist.Name = "bHist";
            this.bHist.Size = new System.Drawing.Size(193, 24);
            this.bHist.TabIndex = 3;
            this.bHist.Text = "History";
            this.bHist.UseVisualStyleBackColor = true;
            this.bHist.Click += new System.EventHandler(this.tHist_Click);
            // 
            // bFormat
            // 
            this.bFormat.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bFormat.Location = new System.Drawing.Point(3, 30);
            this.bFormat.Name = "bFormat";
            this.bFormat.Size = new System.Drawing.Size(193, 24);
            this.bFormat.TabIndex = 2;
            this.bFormat.Text = "Format";
            this.bFormat.UseVisualStyleBackColor = true;
            this.bFormat.Click += new System.EventHandler(this.tFormat_Click);
            // 
            // bStamp
            // 
            this.bStamp.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStamp.Location = new System.Drawing.Point(3, 3);
            this.bStamp.Name = "bStamp";
            this.bStamp.Size = new System.Drawing.Size(193, 24);
            this.bStamp.TabIndex = 1;
            this.bStamp.Text = "Stamp";
            this.bStamp.UseVisualStyleBackColor = true;
            this.bStamp.Click += new System.EventHandler(this.tStamp_Click);
            // 
            // pJ
            // 
            this.pJ.Controls.Add(this.bestMktRate);
            this.pJ.Controls.Add(this.bJustStmtXl);
            this.pJ.Controls.Add(this.bJustStmt);
            this.pJ.Controls.Add(this.bMR);
            this.pJ.Controls.Add(this.bSRMR);
            this.pJ.Controls.Add(this.bML);
            this.pJ.Controls.Add(this.bAnal);
            this.pJ.Controls.Add(this.bJustSel);
            this.pJ.Controls.Add(this.bAnalConst);
            this.pJ.Location = new System.Drawing.Point(988, 60);
            this.pJ.Name = "pJ";
            this.pJ.Size = new System.Drawing.Size(196, 307);
            this.pJ.TabIndex = 86;
            this.pJ.Visible = false;
            // 
            // bestMktRate
            // 
            this.bestMktRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bestMktRate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bestMktRate.Location = new System.Drawing.Point(3, 233);
            this.bestMktRate.Name = "bestMktRate";
            this.bestMktRate.Size = new System.Drawing.Size(193, 24);
            this.bestMktRate.TabIndex = 26;
            this.bestMktRate.Text = "Estimate Market Rate";
            this.bestMktRate.UseVisualStyleBackColor = false;
            this.bestMktRate.Click += new System.EventHandler(this.bestMktRate_Click);
            // 
            // bJustStmtXl
            // 
            this.bJustStmtXl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bJustStmtXl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bJustStmtXl.Location = new System.Drawing.Point(3, 206);
            this.bJustStmtXl.Name = "bJustStmtXl";
            this.bJustStmtXl.Size = new System.Drawing.Size(193, 24);
            this.bJustStmtXl.TabIndex = 25;
            this.bJustStmtXl.Text = "Justification Statement in Excel";
            this.bJustStmtXl.UseVisualStyleBackColor = false;
            this.bJustStmtXl.Click += new System.EventHandler(this.bJustStmtXl_Click);
            // 
            // bJustStmt
            // 
            this.bJustStmt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bJustStmt.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bJustStmt.Location = new System.Drawing.Point(3, 179);
            this.bJustStmt.Name = "bJustStmt";
            this.bJustStmt.Size = new System.Drawing.Size(193, 24);
            this.bJustStmt.TabIndex = 24;
            this.bJustStmt.Text = "Justification Statement";
            this.bJustStmt.UseVisualStyleBackColor = false;
            this.bJustStmt.Click += new System.EventHandler(this.bJustStmt_Click);
            // 
            // bMR
            // 
            this.bMR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bMR.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMR.Location = new System.Drawing.Point(3, 152);
            this.bMR.Name = "bMR";
            this.bMR.Size = new System.Drawing.Size(193, 24);
            this.bMR.TabIndex = 23;
            this.bMR.Text = "Material Rate (MR)";
            this.bMR.UseVisualStyleBackColor = false;
            this.bMR.Click += new System.EventHandler(this.bMR_Click);
            // 
            // bSRMR
            // 
            this.bSRMR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.bSRMR.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSRMR.Location = new System.Drawing.Point(3, 125);
            this.bSRMR.Name = "bSRMR";
            this.bSRMR.Size = new System.Drawing.Size(193, 24);
            this.bSRMR.TabIndex = 22;
            this.bSRMR.Text = "Material Rate (SR+MR)";
            this.bSRMR.UseVisualStyleBackColor = false;
            this.bSRMR.Click += new System.EventHandler(this.bSRMR_Click);
            // 
            // bML
            // 
            this.bML.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bML.Location = new System.Drawing.Point(3, 84);
            this.bML.Name = "bML";
            this.bML.Size = new System.Drawing.Size(193, 24);
            this.bML.TabIndex = 21;
            this.bML.Text = "Material && Labour";
            this.bML.UseVisualStyleBackColor = true;
            this.bML.Click += new System.EventHandler(this.bML_Click);
            // 
            // bAnal
            // 
            this.bAnal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bAnal.Location = new System.Drawing.Point(3, 57);
            this.bAnal.Name = "bAnal";
            this.bAnal.Size = new System.Drawing.Size(193, 24);
            this.bAnal.TabIndex = 20;
            this.bAnal.Text = "Analysis";
            this.bAnal.UseVisualStyleBackColor = true;
            this.bAnal.Click += new System.EventHandler(this.bAnal_Click);
            // 
            // bJustSel
            // 
            this.bJustSel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bJustSel.Location = new System.Drawing.Point(3, 30);
            this.bJustSel.Name = "bJustSel";
            this.bJustSel.Size = new System.Drawing.Size(193, 24);
            this.bJustSel.TabIndex = 18;
            this.bJustSel.Text = "Justify Selected Items";
            this.bJustSel.UseVisualStyleBackColor = true;
            this.bJustSel.Click += new System.EventHandler(this.bJustSel_Click);
            // 
            // bAnalConst
            // 
            this.bAnalConst.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bAnalConst.Location = new System.Drawing.Point(3, 3);
            this.bAnalConst.Name = "bAnalConst";
            this.bAnalConst.Size = new System.Drawing.Size(193, 24);
            this.bAnalConst.TabIndex = 16;
            this.bAnalConst.Text = "Analysis Constants";
            this.bAnalConst.UseVisualStyleBackColor = true;
            this.bAnalConst.Click += new System.EventHandler(this.bAnalConst_Click);
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(3, 343);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(202, 168);
            this.treeView1.TabIndex = 87;
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.treeView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyUp);
            this.treeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmNew,
            this.cmDel});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(144, 48);
            // 
            // cmNew
            // 
            this.cmNew.Name = "cmNew";
            this.cmNew.Size = new System.Drawing.Size(143, 22);
            this.cmNew.Text = "New Folder";
            this.cmNew.Click += new System.EventHandler(this.cmNew_Click);
            // 
            // cmDel
            // 
            this.cmDel.Name = "cmDel";
            this.cmDel.Size = new System.Drawing.Size(143, 22);
            this.cmDel.Text = "Delete Folder";
            this.cmDel.Click += new System.EventHandler(this.cmDel_Click);
            // 
            // pNew
            // 
            this.pNew.Controls.Add(this.label1);
            this.pNew.Controls.Add(this.button1);
            this.pNew.Controls.Add(this.bOk);
            this.pNew.Controls.Add(this.textBox1);
            this.pNew.Location = new System.Drawing.Point(5, 517);
            this.pNew.Name = "pNew";
            this.pNew.Size = new System.Drawing.Size(200, 108);
            this.pNew.TabIndex = 89;
            this.pNew.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "Folder Name";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(107, 65);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 26);
            this.button1.TabIndex = 2;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // bOk
            // 
            this.bOk.Location = new System.Drawing.Point(13, 65);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 26);
            this.bOk.TabIndex = 1;
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(13, 39);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(169, 23);
            this.textBox1.TabIndex = 0;
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.BackColor = System.Drawing.Color.White;
            this.lblPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPath.Location = new System.Drawing.Point(214, 54);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(10, 13);
            this.lblPath.TabIndex = 90;
            this.lblPath.Text = " ";
            // 
            // lblCurrEst
            // 
            this.lblCurrEst.AutoSize = true;
            this.lblCurrEst.Location = new System.Drawing.Point(994, 37);
            this.lblCurrEst.Name = "lblCurrEst";
            this.lblCurrEst.Size = new System.Drawing.Size(113, 17);
            this.lblCurrEst.TabIndex = 91;
            this.lblCurrEst.Text = "Current Estimate";
            this.lblCurrEst.Visible = false;
            // 
            // frmControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1284, 637);
            this.ControlBox = false;
            this.Controls.Add(this.lblCurrEst);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.pNew);
            this.Controls.Add(this.pE);
            this.Controls.Add(this.lblEstType);
            this.Controls.Add(this.lblStmtNo);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.tsEst);
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.pJ);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmControlPanel";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmControlPanel_Load);
            this.tbMain.ResumeLayout(false);
            this.tbMain.PerformLayout();
            this.tsEst.ResumeLayout(false);
            this.tsEst.PerformLayout();
            this.pE.ResumeLayout(false);
            this.pJ.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.pNew.ResumeLayout(false);
            this.pNew.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip tbMain;
        private System.Windows.Forms.ToolStripButton bEstBlue;
        private System.Windows.Forms.ToolStripButton bJustBlue;
        private System.Windows.Forms.ToolStripButton bTendBlue;
        private System.Windows.Forms.ToolStripButton bAgreeBlue;
        private System.Windows.Forms.ToolStripButton bBillsBlue;
        private System.Windows.Forms.ToolStripButton bExtraBlue;
        private System.Windows.Forms.ToolStripButton bSubsBlue;
        private System.Windows.Forms.ToolStrip tsEst;
        private System.Windows.Forms.ToolStripButton bNew;
        private System.Windows.Forms.ToolStripButton bDelete;
        private System.Windows.Forms.ToolStripLabel lblNewName;
        private System.Windows.Forms.ToolStripTextBox txtName;
        private System.Windows.Forms.ToolStripButton bSave;
        private System.Windows.Forms.ToolStripButton bCancel;
        private System.Windows.Forms.ToolStripButton bBack;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblStmtNo;
        private System.Windows.Forms.Label lblEstType;
        private System.Windows.Forms.ToolStripButton bVideo;
        private System.Windows.Forms.Panel pE;
        private System.Windows.Forms.Button bHist;
        private System.Windows.Forms.Button bFormat;
        private System.Windows.Forms.Button bStamp;
        private System.Windows.Forms.Button bMeasEdit;
        private System.Windows.Forms.Button bWSIRate;
        private System.Windows.Forms.Button bWSPerc;
        private System.Windows.Forms.Button bDetEst;
        private System.Windows.Forms.Button bEstInExl;
        private System.Windows.Forms.Button btnPMeas;
        private System.Windows.Forms.Button bQuot;
        private System.Windows.Forms.Button bQtyCem;
        private System.Windows.Forms.Button bGenAbs1;
        private System.Windows.Forms.Button bTSMemo;
        private System.Windows.Forms.Button bbGenAbs3;
        private System.Windows.Forms.Button bbGenAbs2;
        private System.Windows.Forms.Button bBOQinExl;
        private System.Windows.Forms.Panel pJ;
        private System.Windows.Forms.Button bJustSel;
        private System.Windows.Forms.Button bAnalConst;
        private System.Windows.Forms.Button bestMktRate;
        private System.Windows.Forms.Button bJustStmtXl;
        private System.Windows.Forms.Button bJustStmt;
        private System.Windows.Forms.Button bMR;
        private System.Windows.Forms.Button bSRMR;
        private System.Windows.Forms.Button bML;
        private System.Windows.Forms.Button bAnal;
        private System.Windows.Forms.ToolStripButton bExport;
        private System.Windows.Forms.ToolStripButton bImport;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem cmNew;
        private System.Windows.Forms.ToolStripMenuItem cmDel;
        private System.Windows.Forms.Panel pNew;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.ToolStripLabel lblFind;
        private System.Windows.Forms.ToolStripTextBox txtFindEst;
        private System.Windows.Forms.Label lblCurrEst;
        private System.Windows.Forms.Button btnPMeas2;
    }
}
