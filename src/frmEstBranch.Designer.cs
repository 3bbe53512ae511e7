namespace Esta14
{
    partial class frmEstBranch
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
            this.tSaveSign = new System.Windows.Forms.ToolStripButton();
            this.tDelSign = new System.Windows.Forms.ToolStripButton();
            this.tSetCell = new System.Windows.Forms.ToolStripButton();
            this.tCopyMaster = new System.Windows.Forms.ToolStripButton();
            this.tDelAllSigns = new System.Windows.Forms.ToolStripButton();
            this.tStmp2Master = new System.Windows.Forms.ToolStripButton();
            this.tClose = new System.Windows.Forms.ToolStripButton();
            this.lblGovt = new System.Windows.Forms.Label();
            this.txtGovt = new System.Windows.Forms.TextBox();
            this.lblDept = new System.Windows.Forms.Label();
            this.txtDept = new System.Windows.Forms.TextBox();
            this.lblStateLabel = new System.Windows.Forms.Label();
            this.txtStateLabel = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.txtState = new System.Windows.Forms.TextBox();
            this.lblBranchLabel = new System.Windows.Forms.Label();
            this.txtBranchLabel = new System.Windows.Forms.TextBox();
            this.lblBranch = new System.Windows.Forms.Label();
            this.txtBranch = new System.Windows.Forms.TextBox();
            this.lblDivision = new System.Windows.Forms.Label();
            this.txtDivision = new System.Windows.Forms.TextBox();
            this.lblSubDivision = new System.Windows.Forms.Label();
            this.txtSubDivision = new System.Windows.Forms.TextBox();
            this.lblDoc = new System.Windows.Forms.Label();
            this.txtDoc = new System.Windows.Forms.TextBox();
            this.lblLabel1 = new System.Windows.Forms.Label();
            this.txtLabel1 = new System.Windows.Forms.TextBox();
            this.lblLabel2 = new System.Windows.Forms.Label();
            this.txtLabel2 = new System.Windows.Forms.TextBox();
            this.chkShowHeader = new System.Windows.Forms.CheckBox();
            this.chkITBP = new System.Windows.Forms.CheckBox();
            this.lblSigns = new System.Windows.Forms.Label();
            this.dgSigns = new System.Windows.Forms.DataGridView();
            this.lblReps = new System.Windows.Forms.Label();
            this.cbReps = new System.Windows.Forms.ComboBox();
            this.lblRepsSigns = new System.Windows.Forms.Label();
            this.dgRepsSigns = new System.Windows.Forms.DataGridView();
            this.lblCell = new System.Windows.Forms.Label();
            this.txtCell = new System.Windows.Forms.TextBox();
            this.lblDesig = new System.Windows.Forms.Label();
            this.cbDesig = new System.Windows.Forms.ComboBox();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSigns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRepsSigns)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSave,
            this.tSaveSign,
            this.tDelSign,
            this.tSetCell,
            this.tCopyMaster,
            this.tDelAllSigns,
            this.tStmp2Master,
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(880, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tSave
            // 
            this.tSave.Name = "tSave";
            this.tSave.Size = new System.Drawing.Size(40, 22);
            this.tSave.Text = "Save";
            this.tSave.Click += new System.EventHandler(this.tSave_Click);
            // 
            // tSaveSign
            // 
            this.tSaveSign.Name = "tSaveSign";
            this.tSaveSign.Size = new System.Drawing.Size(73, 22);
            this.tSaveSign.Text = "Save Sign";
            this.tSaveSign.Click += new System.EventHandler(this.tSaveSign_Click);
            // 
            // tDelSign
            // 
            this.tDelSign.Name = "tDelSign";
            this.tDelSign.Size = new System.Drawing.Size(87, 22);
            this.tDelSign.Text = "Delete Sign";
            this.tDelSign.Click += new System.EventHandler(this.tDelSign_Click);
            // 
            // tSetCell
            // 
            this.tSetCell.Name = "tSetCell";
            this.tSetCell.Size = new System.Drawing.Size(66, 22);
            this.tSetCell.Text = "Set Cell";
            this.tSetCell.Click += new System.EventHandler(this.tSetCell_Click);
            // 
            // tCopyMaster
            // 
            this.tCopyMaster.Name = "tCopyMaster";
            this.tCopyMaster.Size = new System.Drawing.Size(122, 22);
            this.tCopyMaster.Text = "Copy from Master";
            this.tCopyMaster.Click += new System.EventHandler(this.tCopyMaster_Click);
            // 
            // tDelAllSigns
            // 
            this.tDelAllSigns.Name = "tDelAllSigns";
            this.tDelAllSigns.Size = new System.Drawing.Size(122, 22);
            this.tDelAllSigns.Text = "Delete All Signs";
            this.tDelAllSigns.Click += new System.EventHandler(this.tDelAllSigns_Click);
            // 
            // tStmp2Master
            // 
            this.tStmp2Master.Name = "tStmp2Master";
            this.tStmp2Master.Size = new System.Drawing.Size(122, 22);
            this.tStmp2Master.Text = "Stamps to Master";
            this.tStmp2Master.Click += new System.EventHandler(this.tStmp2Master_Click);
            // 
            // tClose
            // 
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(45, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // lblGovt
            // 
            this.lblGovt.AutoSize = true;
            this.lblGovt.Location = new System.Drawing.Point(10, 38);
            this.lblGovt.Name = "lblGovt";
            this.lblGovt.TabIndex = 1;
            this.lblGovt.Text = "Govt";
            // 
            // txtGovt
            // 
            this.txtGovt.Location = new System.Drawing.Point(120, 35);
            this.txtGovt.Name = "txtGovt";
            this.txtGovt.Size = new System.Drawing.Size(280, 20);
            this.txtGovt.TabIndex = 2;
            // 
            // lblDept
            // 
            this.lblDept.AutoSize = true;
            this.lblDept.Location = new System.Drawing.Point(10, 64);
            this.lblDept.Name = "lblDept";
            this.lblDept.TabIndex = 3;
            this.lblDept.Text = "Dept";
            // 
            // txtDept
            // 
            this.txtDept.Location = new System.Drawing.Point(120, 61);
            this.txtDept.Name = "txtDept";
            this.txtDept.Size = new System.Drawing.Size(280, 20);
            this.txtDept.TabIndex = 4;
            // 
            // lblStateLabel
            // 
            this.lblStateLabel.AutoSize = true;
            this.lblStateLabel.Location = new System.Drawing.Point(10, 90);
            this.lblStateLabel.Name = "lblStateLabel";
            this.lblStateLabel.TabIndex = 5;
            this.lblStateLabel.Text = "State Label";
            // 
            // txtStateLabel
            // 
            this.txtStateLabel.Location = new System.Drawing.Point(120, 87);
            this.txtStateLabel.Name = "txtStateLabel";
            this.txtStateLabel.Size = new System.Drawing.Size(280, 20);
            this.txtStateLabel.TabIndex = 6;
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(10, 116);
            this.lblState.Name = "lblState";
            this.lblState.TabIndex = 7;
            this.lblState.Text = "State";
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(120, 113);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(280, 20);
            this.txtState.TabIndex = 8;
            // 
            // lblBranchLabel
            // 
            this.lblBranchLabel.AutoSize = true;
            this.lblBranchLabel.Location = new System.Drawing.Point(10, 142);
            this.lblBranchLabel.Name = "lblBranchLabel";
            this.lblBranchLabel.TabIndex = 9;
            this.lblBranchLabel.Text = "Branch Label";
            // 
            // txtBranchLabel
            // 
            this.txtBranchLabel.Location = new System.Drawing.Point(120, 139);
            this.txtBranchLabel.Name = "txtBranchLabel";
            this.txtBranchLabel.Size = new System.Drawing.Size(280, 20);
            this.txtBranchLabel.TabIndex = 10;
            // 
            // lblBranch
            // 
            this.lblBranch.AutoSize = true;
            this.lblBranch.Location = new System.Drawing.Point(10, 168);
            this.lblBranch.Name = "lblBranch";
            this.lblBranch.TabIndex = 11;
            this.lblBranch.Text = "Branch";
            // 
            // txtBranch
            // 
            this.txtBranch.Location = new System.Drawing.Point(120, 165);
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.Size = new System.Drawing.Size(280, 20);
            this.txtBranch.TabIndex = 12;
            // 
            // lblDivision
            // 
            this.lblDivision.AutoSize = true;
            this.lblDivision.Location = new System.Drawing.Point(10, 194);
            this.lblDivision.Name = "lblDivision";
            this.lblDivision.TabIndex = 13;
            this.lblDivision.Text = "Division";
            // 
            // txtDivision
            // 
            this.txtDivision.Location = new System.Drawing.Point(120, 191);
            this.txtDivision.Name = "txtDivision";
            this.txtDivision.Size = new System.Drawing.Size(280, 20);
            this.txtDivision.TabIndex = 14;
            // 
            // lblSubDivision
            // 
            this.lblSubDivision.AutoSize = true;
            this.lblSubDivision.Location = new System.Drawing.Point(10, 220);
            this.lblSubDivision.Name = "lblSubDivision";
            this.lblSubDivision.TabIndex = 15;
            this.lblSubDivision.Text = "Sub Division";
            // 
            // txtSubDivision
            // 
            this.txtSubDivision.Location = new System.Drawing.Point(120, 217);
            this.txtSubDivision.Name = "txtSubDivision";
            this.txtSubDivision.Size = new System.Drawing.Size(280, 20);
            this.txtSubDivision.TabIndex = 16;
            // 
            // lblDoc
            // 
            this.lblDoc.AutoSize = true;
            this.lblDoc.Location = new System.Drawing.Point(10, 246);
            this.lblDoc.Name = "lblDoc";
            this.lblDoc.TabIndex = 17;
            this.lblDoc.Text = "Doc";
            // 
            // txtDoc
            // 
            this.txtDoc.Location = new System.Drawing.Point(120, 243);
            this.txtDoc.Name = "txtDoc";
            this.txtDoc.Size = new System.Drawing.Size(280, 20);
            this.txtDoc.TabIndex = 18;
            // 
            // lblLabel1
            // 
            this.lblLabel1.AutoSize = true;
            this.lblLabel1.Location = new System.Drawing.Point(10, 272);
            this.lblLabel1.Name = "lblLabel1";
            this.lblLabel1.TabIndex = 19;
            this.lblLabel1.Text = "Label 1";
            // 
            // txtLabel1
            // 
            this.txtLabel1.Location = new System.Drawing.Point(120, 269);
            this.txtLabel1.Name = "txtLabel1";
            this.txtLabel1.Size = new System.Drawing.Size(280, 20);
            this.txtLabel1.TabIndex = 20;
            // 
            // lblLabel2
            // 
            this.lblLabel2.AutoSize = true;
            this.lblLabel2.Location = new System.Drawing.Point(10, 298);
            this.lblLabel2.Name = "lblLabel2";
            this.lblLabel2.TabIndex = 21;
            this.lblLabel2.Text = "Label 2";
            // 
            // txtLabel2
            // 
            this.txtLabel2.Location = new System.Drawing.Point(120, 295);
            this.txtLabel2.Name = "txtLabel2";
            this.txtLabel2.Size = new System.Drawing.Size(280, 20);
            this.txtLabel2.TabIndex = 22;
            // 
            // chkShowHeader
            // 
            this.chkShowHeader.Location = new System.Drawing.Point(120, 321);
            this.chkShowHeader.Name = "chkShowHeader";
            this.chkShowHeader.Size = new System.Drawing.Size(280, 20);
            this.chkShowHeader.TabIndex = 23;
            this.chkShowHeader.Text = "Show header";
            this.chkShowHeader.UseVisualStyleBackColor = true;
            // 
            // chkITBP
            // 
            this.chkITBP.Location = new System.Drawing.Point(120, 347);
            this.chkITBP.Name = "chkITBP";
            this.chkITBP.Size = new System.Drawing.Size(280, 20);
            this.chkITBP.TabIndex = 24;
            this.chkITBP.Text = "b21btnITBP";
            this.chkITBP.UseVisualStyleBackColor = true;
            // 
            // lblSigns
            // 
            this.lblSigns.AutoSize = true;
            this.lblSigns.Location = new System.Drawing.Point(420, 38);
            this.lblSigns.Name = "lblSigns";
            this.lblSigns.TabIndex = 25;
            this.lblSigns.Text = "Signs";
            // 
            // dgSigns
            // 
            this.dgSigns.Location = new System.Drawing.Point(530, 35);
            this.dgSigns.AllowUserToAddRows = true;
            this.dgSigns.AllowUserToDeleteRows = false;
            this.dgSigns.RowHeadersVisible = false;
            this.dgSigns.Name = "dgSigns";
            this.dgSigns.Size = new System.Drawing.Size(330, 160);
            this.dgSigns.TabIndex = 26;
            // 
            // lblReps
            // 
            this.lblReps.AutoSize = true;
            this.lblReps.Location = new System.Drawing.Point(420, 204);
            this.lblReps.Name = "lblReps";
            this.lblReps.TabIndex = 27;
            this.lblReps.Text = "Report";
            // 
            // cbReps
            // 
            this.cbReps.Location = new System.Drawing.Point(530, 201);
            this.cbReps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReps.Name = "cbReps";
            this.cbReps.Size = new System.Drawing.Size(200, 20);
            this.cbReps.TabIndex = 28;
            this.cbReps.SelectedIndexChanged += new System.EventHandler(this.cbReps_SelectedIndexChanged);
            // 
            // lblRepsSigns
            // 
            this.lblRepsSigns.AutoSize = true;
            this.lblRepsSigns.Location = new System.Drawing.Point(420, 230);
            this.lblRepsSigns.Name = "lblRepsSigns";
            this.lblRepsSigns.TabIndex = 29;
            this.lblRepsSigns.Text = "Report stamps";
            // 
            // dgRepsSigns
            // 
            this.dgRepsSigns.Location = new System.Drawing.Point(530, 227);
            this.dgRepsSigns.AllowUserToAddRows = false;
            this.dgRepsSigns.AllowUserToDeleteRows = false;
            this.dgRepsSigns.RowHeadersVisible = false;
            this.dgRepsSigns.Name = "dgRepsSigns";
            this.dgRepsSigns.Size = new System.Drawing.Size(330, 120);
            this.dgRepsSigns.TabIndex = 30;
            // 
            // lblCell
            // 
            this.lblCell.AutoSize = true;
            this.lblCell.Location = new System.Drawing.Point(420, 356);
            this.lblCell.Name = "lblCell";
            this.lblCell.TabIndex = 31;
            this.lblCell.Text = "Cell No.";
            // 
            // txtCell
            // 
            this.txtCell.Location = new System.Drawing.Point(530, 353);
            this.txtCell.Name = "txtCell";
            this.txtCell.Size = new System.Drawing.Size(100, 20);
            this.txtCell.TabIndex = 32;
            // 
            // lblDesig
            // 
            this.lblDesig.AutoSize = true;
            this.lblDesig.Location = new System.Drawing.Point(420, 382);
            this.lblDesig.Name = "lblDesig";
            this.lblDesig.TabIndex = 33;
            this.lblDesig.Text = "Designation";
            // 
            // cbDesig
            // 
            this.cbDesig.Location = new System.Drawing.Point(530, 379);
            this.cbDesig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDesig.Name = "cbDesig";
            this.cbDesig.Size = new System.Drawing.Size(200, 20);
            this.cbDesig.TabIndex = 34;
            // 
            // frmEstBranch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 415);
            this.Controls.Add(this.lblGovt);
            this.Controls.Add(this.txtGovt);
            this.Controls.Add(this.lblDept);
            this.Controls.Add(this.txtDept);
            this.Controls.Add(this.lblStateLabel);
            this.Controls.Add(this.txtStateLabel);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.txtState);
            this.Controls.Add(this.lblBranchLabel);
            this.Controls.Add(this.txtBranchLabel);
            this.Controls.Add(this.lblBranch);
            this.Controls.Add(this.txtBranch);
            this.Controls.Add(this.lblDivision);
            this.Controls.Add(this.txtDivision);
            this.Controls.Add(this.lblSubDivision);
            this.Controls.Add(this.txtSubDivision);
            this.Controls.Add(this.lblDoc);
            this.Controls.Add(this.txtDoc);
            this.Controls.Add(this.lblLabel1);
            this.Controls.Add(this.txtLabel1);
            this.Controls.Add(this.lblLabel2);
            this.Controls.Add(this.txtLabel2);
            this.Controls.Add(this.chkShowHeader);
            this.Controls.Add(this.chkITBP);
            this.Controls.Add(this.lblSigns);
            this.Controls.Add(this.dgSigns);
            this.Controls.Add(this.lblReps);
            this.Controls.Add(this.cbReps);
            this.Controls.Add(this.lblRepsSigns);
            this.Controls.Add(this.dgRepsSigns);
            this.Controls.Add(this.lblCell);
            this.Controls.Add(this.txtCell);
            this.Controls.Add(this.lblDesig);
            this.Controls.Add(this.cbDesig);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmEstBranch";
            this.Text = "Stamp";
            this.Load += new System.EventHandler(this.frmEstBranch_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSigns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRepsSigns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tSave;
        private System.Windows.Forms.ToolStripButton tSaveSign;
        private System.Windows.Forms.ToolStripButton tDelSign;
        private System.Windows.Forms.ToolStripButton tSetCell;
        private System.Windows.Forms.ToolStripButton tCopyMaster;
        private System.Windows.Forms.ToolStripButton tDelAllSigns;
        private System.Windows.Forms.ToolStripButton tStmp2Master;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.Label lblGovt;
        private System.Windows.Forms.TextBox txtGovt;
        private System.Windows.Forms.Label lblDept;
        private System.Windows.Forms.TextBox txtDept;
        private System.Windows.Forms.Label lblStateLabel;
        private System.Windows.Forms.TextBox txtStateLabel;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label lblBranchLabel;
        private System.Windows.Forms.TextBox txtBranchLabel;
        private System.Windows.Forms.Label lblBranch;
        private System.Windows.Forms.TextBox txtBranch;
        private System.Windows.Forms.Label lblDivision;
        private System.Windows.Forms.TextBox txtDivision;
        private System.Windows.Forms.Label lblSubDivision;
        private System.Windows.Forms.TextBox txtSubDivision;
        private System.Windows.Forms.Label lblDoc;
        private System.Windows.Forms.TextBox txtDoc;
        private System.Windows.Forms.Label lblLabel1;
        private System.Windows.Forms.TextBox txtLabel1;
        private System.Windows.Forms.Label lblLabel2;
        private System.Windows.Forms.TextBox txtLabel2;
        private System.Windows.Forms.CheckBox chkShowHeader;
        private System.Windows.Forms.CheckBox chkITBP;
        private System.Windows.Forms.Label lblSigns;
        private System.Windows.Forms.DataGridView dgSigns;
        private System.Windows.Forms.Label lblReps;
        private System.Windows.Forms.ComboBox cbReps;
        private System.Windows.Forms.Label lblRepsSigns;
        private System.Windows.Forms.DataGridView dgRepsSigns;
        private System.Windows.Forms.Label lblCell;
        private System.Windows.Forms.TextBox txtCell;
        private System.Windows.Forms.Label lblDesig;
        private System.Windows.Forms.ComboBox cbDesig;
    }
}
