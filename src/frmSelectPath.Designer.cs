namespace Esta14
{
    partial class frmSelectPath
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
            this.tFolder = new System.Windows.Forms.ToolStripButton();
            this.tCopy = new System.Windows.Forms.ToolStripButton();
            this.tClose = new System.Windows.Forms.ToolStripButton();
            this.lblEst = new System.Windows.Forms.Label();
            this.txtEst = new System.Windows.Forms.TextBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.dgFiles = new System.Windows.Forms.DataGridView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFiles)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tFolder,
            this.tCopy,
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(500, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tFolder
            // 
            this.tFolder.Name = "tFolder";
            this.tFolder.Size = new System.Drawing.Size(101, 22);
            this.tFolder.Text = "Select Folder";
            this.tFolder.Click += new System.EventHandler(this.tFolder_Click);
            // 
            // tCopy
            // 
            this.tCopy.Name = "tCopy";
            this.tCopy.Size = new System.Drawing.Size(40, 22);
            this.tCopy.Text = "Copy";
            this.tCopy.Click += new System.EventHandler(this.tCopy_Click);
            // 
            // tClose
            // 
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(45, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // lblEst
            // 
            this.lblEst.AutoSize = true;
            this.lblEst.Location = new System.Drawing.Point(10, 38);
            this.lblEst.Name = "lblEst";
            this.lblEst.TabIndex = 1;
            this.lblEst.Text = "Estimate";
            // 
            // txtEst
            // 
            this.txtEst.Location = new System.Drawing.Point(90, 35);
            this.txtEst.ReadOnly = true;
            this.txtEst.Name = "txtEst";
            this.txtEst.Size = new System.Drawing.Size(300, 20);
            this.txtEst.TabIndex = 2;
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(10, 64);
            this.lblPath.Name = "lblPath";
            this.lblPath.TabIndex = 3;
            this.lblPath.Text = "Folder";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(90, 61);
            this.txtPath.ReadOnly = true;
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(400, 20);
            this.txtPath.TabIndex = 4;
            // 
            // dgFiles
            // 
            this.dgFiles.Location = new System.Drawing.Point(10, 87);
            this.dgFiles.ReadOnly = true;
            this.dgFiles.AllowUserToAddRows = false;
            this.dgFiles.AllowUserToDeleteRows = false;
            this.dgFiles.RowHeadersVisible = false;
            this.dgFiles.Name = "dgFiles";
            this.dgFiles.Size = new System.Drawing.Size(480, 220);
            this.dgFiles.TabIndex = 5;
            this.dgFiles.SelectionChanged += new System.EventHandler(this.dgFiles_SelectionChanged);
            // 
            // frmSelectPath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 317);
            this.Controls.Add(this.lblEst);
            this.Controls.Add(this.txtEst);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.dgFiles);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmSelectPath";
            this.Text = "Copy Estimate";
            this.Load += new System.EventHandler(this.frmSelectPath_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSelectPath_FormClosed);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFiles)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tFolder;
        private System.Windows.Forms.ToolStripButton tCopy;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.Label lblEst;
        private System.Windows.Forms.TextBox txtEst;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.DataGridView dgFiles;
    }
}
