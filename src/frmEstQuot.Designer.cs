namespace Esta14
{
    partial class frmEstQuot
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
            this.tClose = new System.Windows.Forms.ToolStripButton();
            this.lblQT1 = new System.Windows.Forms.Label();
            this.txtQT1 = new System.Windows.Forms.TextBox();
            this.lblQT2 = new System.Windows.Forms.Label();
            this.txtQT2 = new System.Windows.Forms.TextBox();
            this.lblQT4 = new System.Windows.Forms.Label();
            this.txtQT4 = new System.Windows.Forms.TextBox();
            this.dgQuot = new System.Windows.Forms.DataGridView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgQuot)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSave,
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(900, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tSave
            // 
            this.tSave.Name = "tSave";
            this.tSave.Size = new System.Drawing.Size(40, 22);
            this.tSave.Text = "Save";
            this.tSave.Click += new System.EventHandler(this.tSave_Click);
            // 
            // tClose
            // 
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(45, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // lblQT1
            // 
            this.lblQT1.AutoSize = true;
            this.lblQT1.Location = new System.Drawing.Point(10, 38);
            this.lblQT1.Name = "lblQT1";
            this.lblQT1.TabIndex = 1;
            this.lblQT1.Text = "Text 1";
            // 
            // txtQT1
            // 
            this.txtQT1.Location = new System.Drawing.Point(90, 35);
            this.txtQT1.Multiline = true;
            this.txtQT1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtQT1.Name = "txtQT1";
            this.txtQT1.Size = new System.Drawing.Size(600, 50);
            this.txtQT1.TabIndex = 2;
            // 
            // lblQT2
            // 
            this.lblQT2.AutoSize = true;
            this.lblQT2.Location = new System.Drawing.Point(10, 94);
            this.lblQT2.Name = "lblQT2";
            this.lblQT2.TabIndex = 3;
            this.lblQT2.Text = "Text 2";
            // 
            // txtQT2
            // 
            this.txtQT2.Location = new System.Drawing.Point(90, 91);
            this.txtQT2.Multiline = true;
            this.txtQT2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtQT2.Name = "txtQT2";
            this.txtQT2.Size = new System.Drawing.Size(600, 50);
            this.txtQT2.TabIndex = 4;
            // 
            // lblQT4
            // 
            this.lblQT4.AutoSize = true;
            this.lblQT4.Location = new System.Drawing.Point(10, 150);
            this.lblQT4.Name = "lblQT4";
            this.lblQT4.TabIndex = 5;
            this.lblQT4.Text = "Text 4";
            // 
            // txtQT4
            // 
            this.txtQT4.Location = new System.Drawing.Point(90, 147);
            this.txtQT4.Multiline = true;
            this.txtQT4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtQT4.Name = "txtQT4";
            this.txtQT4.Size = new System.Drawing.Size(600, 50);
            this.txtQT4.TabIndex = 6;
            // 
            // dgQuot
            // 
            this.dgQuot.Location = new System.Drawing.Point(10, 203);
            this.dgQuot.ReadOnly = true;
            this.dgQuot.AllowUserToAddRows = false;
            this.dgQuot.AllowUserToDeleteRows = false;
            this.dgQuot.RowHeadersVisible = false;
            this.dgQuot.Name = "dgQuot";
            this.dgQuot.Size = new System.Drawing.Size(880, 250);
            this.dgQuot.TabIndex = 7;
            // 
            // frmEstQuot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 463);
            this.Controls.Add(this.lblQT1);
            this.Controls.Add(this.txtQT1);
            this.Controls.Add(this.lblQT2);
            this.Controls.Add(this.txtQT2);
            this.Controls.Add(this.lblQT4);
            this.Controls.Add(this.txtQT4);
            this.Controls.Add(this.dgQuot);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmEstQuot";
            this.Text = "Quotation";
            this.Load += new System.EventHandler(this.frmEstQuot_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgQuot)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tSave;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.Label lblQT1;
        private System.Windows.Forms.TextBox txtQT1;
        private System.Windows.Forms.Label lblQT2;
        private System.Windows.Forms.TextBox txtQT2;
        private System.Windows.Forms.Label lblQT4;
        private System.Windows.Forms.TextBox txtQT4;
        private System.Windows.Forms.DataGridView dgQuot;
    }
}
