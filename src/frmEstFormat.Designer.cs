namespace Esta14
{
    partial class frmEstFormat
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tSave = new System.Windows.Forms.ToolStripButton();
            this.tGst18 = new System.Windows.Forms.ToolStripButton();
            this.tAddItems = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tMaster = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tAddInAdd = new System.Windows.Forms.ToolStripButton();
            this.tAddInUpd = new System.Windows.Forms.ToolStripButton();
            this.tAddInDel = new System.Windows.Forms.ToolStripButton();
            this.tClose = new System.Windows.Forms.ToolStripButton();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.lblEstNo = new System.Windows.Forms.Label();
            this.txtEstNo = new System.Windows.Forms.TextBox();
            this.lblTS = new System.Windows.Forms.Label();
            this.txtTS = new System.Windows.Forms.TextBox();
            this.lblAgree = new System.Windows.Forms.Label();
            this.txtAgree = new System.Windows.Forms.TextBox();
            this.lblOrder = new System.Windows.Forms.Label();
            this.cbOrder = new System.Windows.Forms.ComboBox();
            this.lblRound = new System.Windows.Forms.Label();
            this.numRound = new System.Windows.Forms.NumericUpDown();
            this.lblRoundMeas = new System.Windows.Forms.Label();
            this.numRoundMeas = new System.Windows.Forms.NumericUpDown();
            this.lblRoundMeas1 = new System.Windows.Forms.Label();
            this.numRoundMeas1 = new System.Windows.Forms.NumericUpDown();
            this.chkItemRate = new System.Windows.Forms.CheckBox();
            this.chkSHead = new System.Windows.Forms.CheckBox();
            this.chkSubEst = new System.Windows.Forms.CheckBox();
            this.chkAbc = new System.Windows.Forms.CheckBox();
            this.chkBillDisc = new System.Windows.Forms.CheckBox();
            this.chkGST18 = new System.Windows.Forms.CheckBox();
            this.chkGST18onSR = new System.Windows.Forms.CheckBox();
            this.chkNoRounding = new System.Windows.Forms.CheckBox();
            this.chkNoCarriage = new System.Windows.Forms.CheckBox();
            this.chkRoundJust = new System.Windows.Forms.CheckBox();
            this.chkLocked = new System.Windows.Forms.CheckBox();
            this.lblAddIns = new System.Windows.Forms.Label();
            this.dgAddIns = new System.Windows.Forms.DataGridView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAddIns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoundMeas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoundMeas1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSave,
            this.tGst18,
            this.tAddItems,
            this.toolStripSeparator1,
            this.tMaster,
            this.toolStripSeparator2,
            this.tAddInAdd,
            this.tAddInUpd,
            this.tAddInDel,
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1040, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tSave
            // 
            this.tSave.Name = "tSave";
            this.tSave.Size = new System.Drawing.Size(40, 22);
            this.tSave.Text = "Save";
            this.tSave.Click += new System.EventHandler(this.tSave_Click);
            // 
            // tGst18
            // 
            this.tGst18.Name = "tGst18";
            this.tGst18.Size = new System.Drawing.Size(171, 22);
            this.tGst18.Text = "GST 18% in place of 12%";
            this.tGst18.Click += new System.EventHandler(this.tGst18_Click);
            // 
            // tAddItems
            // 
            this.tAddItems.Name = "tAddItems";
            this.tAddItems.Size = new System.Drawing.Size(73, 22);
            this.tAddItems.Text = "Add Items";
            this.tAddItems.Visible = false;
            this.tAddItems.Click += new System.EventHandler(this.tAddItems_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tMaster
            // 
            this.tMaster.CheckOnClick = true;
            this.tMaster.Name = "tMaster";
            this.tMaster.Size = new System.Drawing.Size(100, 22);
            this.tMaster.Text = "Master Format";
            this.tMaster.ToolTipText = "Show and save the master format, which new estimates start from";
            this.tMaster.CheckedChanged += new System.EventHandler(this.tMaster_CheckedChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tAddInAdd
            // 
            this.tAddInAdd.Name = "tAddInAdd";
            this.tAddInAdd.Size = new System.Drawing.Size(90, 22);
            this.tAddInAdd.Text = "Add Add-In";
            this.tAddInAdd.Click += new System.EventHandler(this.tAddInAdd_Click);
            // 
            // tAddInUpd
            // 
            this.tAddInUpd.Name = "tAddInUpd";
            this.tAddInUpd.Size = new System.Drawing.Size(100, 22);
            this.tAddInUpd.Text = "Update Add-Ins";
            this.tAddInUpd.Click += new System.EventHandler(this.tAddInUpd_Click);
            // 
            // tAddInDel
            // 
            this.tAddInDel.Name = "tAddInDel";
            this.tAddInDel.Size = new System.Drawing.Size(100, 22);
            this.tAddInDel.Text = "Delete Add-In";
            this.tAddInDel.Click += new System.EventHandler(this.tAddInDel_Click);
            // 
            // tClose
            // 
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(45, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(10, 38);
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Estimate Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(180, 35);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 20);
            this.txtName.TabIndex = 2;
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(10, 64);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.TabIndex = 3;
            this.lblDesc.Text = "Name of Work";
            // 
            // txtDesc
            // 
            this.txtDesc.Location = new System.Drawing.Point(180, 61);
            this.txtDesc.Multiline = true;
            this.txtDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(500, 60);
            this.txtDesc.TabIndex = 4;
            // 
            // lblEstNo
            // 
            this.lblEstNo.AutoSize = true;
            this.lblEstNo.Location = new System.Drawing.Point(10, 130);
            this.lblEstNo.Name = "lblEstNo";
            this.lblEstNo.TabIndex = 5;
            this.lblEstNo.Text = "Estimate No.";
            // 
            // txtEstNo
            // 
            this.txtEstNo.Location = new System.Drawing.Point(180, 127);
            this.txtEstNo.Name = "txtEstNo";
            this.txtEstNo.Size = new System.Drawing.Size(300, 20);
            this.txtEstNo.TabIndex = 6;
            // 
            // lblTS
            // 
            this.lblTS.AutoSize = true;
            this.lblTS.Location = new System.Drawing.Point(10, 156);
            this.lblTS.Name = "lblTS";
            this.lblTS.TabIndex = 7;
            this.lblTS.Text = "T.S. No.";
            // 
            // txtTS
            // 
            this.txtTS.Location = new System.Drawing.Point(180, 153);
            this.txtTS.Name = "txtTS";
            this.txtTS.Size = new System.Drawing.Size(300, 20);
            this.txtTS.TabIndex = 8;
            // 
            // lblAgree
            // 
            this.lblAgree.AutoSize = true;
            this.lblAgree.Location = new System.Drawing.Point(10, 182);
            this.lblAgree.Name = "lblAgree";
            this.lblAgree.TabIndex = 9;
            this.lblAgree.Text = "Agreement No.";
            // 
            // txtAgree
            // 
            this.txtAgree.Location = new System.Drawing.Point(180, 179);
            this.txtAgree.Name = "txtAgree";
            this.txtAgree.Size = new System.Drawing.Size(300, 20);
            this.txtAgree.TabIndex = 10;
            // 
            // lblOrder
            // 
            this.lblOrder.AutoSize = true;
            this.lblOrder.Location = new System.Drawing.Point(10, 208);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.TabIndex = 11;
            this.lblOrder.Text = "Item Order";
            // 
            // cbOrder
            // 
            this.cbOrder.Location = new System.Drawing.Point(180, 205);
            this.cbOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrder.Items.AddRange(new object[] {
            "I",
            "P",
            "O"});
            this.cbOrder.Name = "cbOrder";
            this.cbOrder.Size = new System.Drawing.Size(60, 20);
            this.cbOrder.TabIndex = 12;
            // 
            // lblRound
            // 
            this.lblRound.AutoSize = true;
            this.lblRound.Location = new System.Drawing.Point(10, 234);
            this.lblRound.Name = "lblRound";
            this.lblRound.TabIndex = 13;
            this.lblRound.Text = "Rounding of Amount";
            // 
            // numRound
            // 
            this.numRound.Location = new System.Drawing.Point(180, 231);
            this.numRound.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648});
            this.numRound.Name = "numRound";
            this.numRound.Size = new System.Drawing.Size(60, 20);
            this.numRound.TabIndex = 14;
            // 
            // lblRoundMeas
            // 
            this.lblRoundMeas.AutoSize = true;
            this.lblRoundMeas.Location = new System.Drawing.Point(10, 260);
            this.lblRoundMeas.Name = "lblRoundMeas";
            this.lblRoundMeas.TabIndex = 15;
            this.lblRoundMeas.Text = "Rounding of Meas. Total";
            // 
            // numRoundMeas
            // 
            this.numRoundMeas.Location = new System.Drawing.Point(180, 257);
            this.numRoundMeas.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648});
            this.numRoundMeas.Name = "numRoundMeas";
            this.numRoundMeas.Size = new System.Drawing.Size(60, 20);
            this.numRoundMeas.TabIndex = 16;
            // 
            // lblRoundMeas1
            // 
            this.lblRoundMeas1.AutoSize = true;
            this.lblRoundMeas1.Location = new System.Drawing.Point(10, 286);
            this.lblRoundMeas1.Name = "lblRoundMeas1";
            this.lblRoundMeas1.TabIndex = 17;
            this.lblRoundMeas1.Text = "Rounding of Meas. Row";
            // 
            // numRoundMeas1
            // 
            this.numRoundMeas1.Location = new System.Drawing.Point(180, 283);
            this.numRoundMeas1.Minimum = new decimal(new int[] { 10, 0, 0, -2147483648});
            this.numRoundMeas1.Name = "numRoundMeas1";
            this.numRoundMeas1.Size = new System.Drawing.Size(60, 20);
            this.numRoundMeas1.TabIndex = 18;
            // 
            // chkItemRate
            // 
            this.chkItemRate.Location = new System.Drawing.Point(180, 309);
            this.chkItemRate.Name = "chkItemRate";
            this.chkItemRate.Size = new System.Drawing.Size(300, 20);
            this.chkItemRate.TabIndex = 19;
            this.chkItemRate.Text = "Item-rate tender (unchecked: percentage)";
            this.chkItemRate.UseVisualStyleBackColor = true;
            // 
            // chkSHead
            // 
            this.chkSHead.Location = new System.Drawing.Point(180, 335);
            this.chkSHead.Name = "chkSHead";
            this.chkSHead.Size = new System.Drawing.Size(300, 20);
            this.chkSHead.TabIndex = 20;
            this.chkSHead.Text = "Sub-heads";
            this.chkSHead.UseVisualStyleBackColor = true;
            // 
            // chkSubEst
            // 
            this.chkSubEst.Location = new System.Drawing.Point(180, 361);
            this.chkSubEst.Name = "chkSubEst";
            this.chkSubEst.Size = new System.Drawing.Size(300, 20);
            this.chkSubEst.TabIndex = 21;
            this.chkSubEst.Text = "Sub-estimates";
            this.chkSubEst.UseVisualStyleBackColor = true;
            // 
            // chkAbc
            // 
            this.chkAbc.Location = new System.Drawing.Point(180, 387);
            this.chkAbc.Name = "chkAbc";
            this.chkAbc.Size = new System.Drawing.Size(300, 20);
            this.chkAbc.TabIndex = 22;
            this.chkAbc.Text = "Serial numbers as a, b, c";
            this.chkAbc.UseVisualStyleBackColor = true;
            // 
            // chkBillDisc
            // 
            this.chkBillDisc.Location = new System.Drawing.Point(180, 413);
            this.chkBillDisc.Name = "chkBillDisc";
            this.chkBillDisc.Size = new System.Drawing.Size(300, 20);
            this.chkBillDisc.TabIndex = 23;
            this.chkBillDisc.Text = "Bill discount on total";
            this.chkBillDisc.UseVisualStyleBackColor = true;
            // 
            // chkGST18
            // 
            this.chkGST18.Location = new System.Drawing.Point(180, 439);
            this.chkGST18.Name = "chkGST18";
            this.chkGST18.Size = new System.Drawing.Size(300, 20);
            this.chkGST18.TabIndex = 24;
            this.chkGST18.Text = "GST 18%";
            this.chkGST18.UseVisualStyleBackColor = true;
            // 
            // chkGST18onSR
            // 
            this.chkGST18onSR.Location = new System.Drawing.Point(180, 465);
            this.chkGST18onSR.Name = "chkGST18onSR";
            this.chkGST18onSR.Size = new System.Drawing.Size(300, 20);
            this.chkGST18onSR.TabIndex = 25;
            this.chkGST18onSR.Text = "GST 18% on schedule rates";
            this.chkGST18onSR.UseVisualStyleBackColor = true;
            // 
            // chkNoRounding
            // 
            this.chkNoRounding.Location = new System.Drawing.Point(180, 491);
            this.chkNoRounding.Name = "chkNoRounding";
            this.chkNoRounding.Size = new System.Drawing.Size(300, 20);
            this.chkNoRounding.TabIndex = 26;
            this.chkNoRounding.Text = "No rounding of estimate amount";
            this.chkNoRounding.UseVisualStyleBackColor = true;
            // 
            // chkNoCarriage
            // 
            this.chkNoCarriage.Location = new System.Drawing.Point(180, 517);
            this.chkNoCarriage.Name = "chkNoCarriage";
            this.chkNoCarriage.Size = new System.Drawing.Size(300, 20);
            this.chkNoCarriage.TabIndex = 27;
            this.chkNoCarriage.Text = "No carriage in analysis";
            this.chkNoCarriage.UseVisualStyleBackColor = true;
            // 
            // chkRoundJust
            // 
            this.chkRoundJust.Location = new System.Drawing.Point(180, 543);
            this.chkRoundJust.Name = "chkRoundJust";
            this.chkRoundJust.Size = new System.Drawing.Size(300, 20);
            this.chkRoundJust.TabIndex = 28;
            this.chkRoundJust.Text = "Round justification amount";
            this.chkRoundJust.UseVisualStyleBackColor = true;
            // 
            // chkLocked
            // 
            this.chkLocked.Location = new System.Drawing.Point(180, 569);
            this.chkLocked.Name = "chkLocked";
            this.chkLocked.Size = new System.Drawing.Size(300, 20);
            this.chkLocked.TabIndex = 29;
            this.chkLocked.Text = "Estimate locked";
            this.chkLocked.UseVisualStyleBackColor = true;
            // 
            // lblAddIns
            // 
            this.lblAddIns.AutoSize = true;
            this.lblAddIns.Location = new System.Drawing.Point(500, 130);
            this.lblAddIns.Name = "lblAddIns";
            this.lblAddIns.TabIndex = 30;
            this.lblAddIns.Text = "Add-ins (cost index, contingencies, ...)";
            // 
            // dgAddIns
            // 
            this.dgAddIns.AllowUserToAddRows = false;
            this.dgAddIns.AllowUserToDeleteRows = false;
            this.dgAddIns.Location = new System.Drawing.Point(500, 150);
            this.dgAddIns.MultiSelect = false;
            this.dgAddIns.Name = "dgAddIns";
            this.dgAddIns.RowHeadersVisible = false;
            this.dgAddIns.Size = new System.Drawing.Size(530, 440);
            this.dgAddIns.TabIndex = 31;
            // 
            // frmEstFormat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1040, 605);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.lblEstNo);
            this.Controls.Add(this.txtEstNo);
            this.Controls.Add(this.lblTS);
            this.Controls.Add(this.txtTS);
            this.Controls.Add(this.lblAgree);
            this.Controls.Add(this.txtAgree);
            this.Controls.Add(this.lblOrder);
            this.Controls.Add(this.cbOrder);
            this.Controls.Add(this.lblRound);
            this.Controls.Add(this.numRound);
            this.Controls.Add(this.lblRoundMeas);
            this.Controls.Add(this.numRoundMeas);
            this.Controls.Add(this.lblRoundMeas1);
            this.Controls.Add(this.numRoundMeas1);
            this.Controls.Add(this.chkItemRate);
            this.Controls.Add(this.chkSHead);
            this.Controls.Add(this.chkSubEst);
            this.Controls.Add(this.chkAbc);
            this.Controls.Add(this.chkBillDisc);
            this.Controls.Add(this.chkGST18);
            this.Controls.Add(this.chkGST18onSR);
            this.Controls.Add(this.chkNoRounding);
            this.Controls.Add(this.chkNoCarriage);
            this.Controls.Add(this.chkRoundJust);
            this.Controls.Add(this.chkLocked);
            this.Controls.Add(this.lblAddIns);
            this.Controls.Add(this.dgAddIns);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmEstFormat";
            this.Text = "Estimate Format";
            this.Load += new System.EventHandler(this.frmEstFormat_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoundMeas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoundMeas1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAddIns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tSave;
        private System.Windows.Forms.ToolStripButton tGst18;
        private System.Windows.Forms.ToolStripButton tAddItems;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tMaster;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tAddInAdd;
        private System.Windows.Forms.ToolStripButton tAddInUpd;
        private System.Windows.Forms.ToolStripButton tAddInDel;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.Label lblEstNo;
        private System.Windows.Forms.TextBox txtEstNo;
        private System.Windows.Forms.Label lblTS;
        private System.Windows.Forms.TextBox txtTS;
        private System.Windows.Forms.Label lblAgree;
        private System.Windows.Forms.TextBox txtAgree;
        private System.Windows.Forms.Label lblOrder;
        private System.Windows.Forms.ComboBox cbOrder;
        private System.Windows.Forms.Label lblRound;
        private System.Windows.Forms.NumericUpDown numRound;
        private System.Windows.Forms.Label lblRoundMeas;
        private System.Windows.Forms.NumericUpDown numRoundMeas;
        private System.Windows.Forms.Label lblRoundMeas1;
        private System.Windows.Forms.NumericUpDown numRoundMeas1;
        private System.Windows.Forms.CheckBox chkItemRate;
        private System.Windows.Forms.CheckBox chkSHead;
        private System.Windows.Forms.CheckBox chkSubEst;
        private System.Windows.Forms.CheckBox chkAbc;
        private System.Windows.Forms.CheckBox chkBillDisc;
        private System.Windows.Forms.CheckBox chkGST18;
        private System.Windows.Forms.CheckBox chkGST18onSR;
        private System.Windows.Forms.CheckBox chkNoRounding;
        private System.Windows.Forms.CheckBox chkNoCarriage;
        private System.Windows.Forms.CheckBox chkRoundJust;
        private System.Windows.Forms.CheckBox chkLocked;
        private System.Windows.Forms.Label lblAddIns;
        private System.Windows.Forms.DataGridView dgAddIns;
    }
}
