namespace Esta14
{
    partial class frmSelectAgencyP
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
            this.tClose = new System.Windows.Forms.ToolStripButton();
            this.lblHead = new System.Windows.Forms.Label();
            this.lblNameOfWork = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvTenderers = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTenderers)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(982, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tClose
            // 
            this.tClose.Image = global::Esta14.Properties.Resources.cl2;
            this.tClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(63, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // lblHead
            // 
            this.lblHead.Location = new System.Drawing.Point(0, 27);
            this.lblHead.Name = "lblHead";
            this.lblHead.Size = new System.Drawing.Size(55, 47);
            this.lblHead.TabIndex = 1;
            this.lblHead.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHead.Text = "Name of Work";
            this.lblHead.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNameOfWork
            // 
            this.lblNameOfWork.Location = new System.Drawing.Point(57, 27);
            this.lblNameOfWork.Name = "lblNameOfWork";
            this.lblNameOfWork.Size = new System.Drawing.Size(923, 47);
            this.lblNameOfWork.TabIndex = 2;
            this.lblNameOfWork.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(600, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Select the tenderer to make the agreement with";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvTenderers
            // 
            this.dgvTenderers.Location = new System.Drawing.Point(0, 104);
            this.dgvTenderers.Name = "dgvTenderers";
            this.dgvTenderers.Size = new System.Drawing.Size(860, 545);
            this.dgvTenderers.TabIndex = 4;
            this.dgvTenderers.AllowUserToAddRows = false;
            this.dgvTenderers.AllowUserToDeleteRows = false;
            this.dgvTenderers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTenderers.ReadOnly = true;
            this.dgvTenderers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTenderers.MultiSelect = false;
            this.dgvTenderers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(872, 104);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(104, 28);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Save Agreement";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmSelectAgencyP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(982, 653);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvTenderers);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblNameOfWork);
            this.Controls.Add(this.lblHead);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmSelectAgencyP";
            this.Text = "Select Agency (Percentage Rate)";
            this.Load += new System.EventHandler(this.frmSelectAgencyP_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTenderers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.Label lblHead;
        private System.Windows.Forms.Label lblNameOfWork;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvTenderers;
        private System.Windows.Forms.Button btnSave;
    }
}
