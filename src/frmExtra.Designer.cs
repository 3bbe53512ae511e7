namespace Esta14
{
    partial class frmExtra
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
            this.tNew = new System.Windows.Forms.ToolStripButton();
            this.tItems = new System.Windows.Forms.ToolStripButton();
            this.tClose = new System.Windows.Forms.ToolStripButton();
            this.dgExtra = new System.Windows.Forms.DataGridView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgExtra)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tNew,
            this.tItems,
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(900, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tNew
            // 
            this.tNew.Name = "tNew";
            this.tNew.Size = new System.Drawing.Size(120, 22);
            this.tNew.Text = "New Statement";
            this.tNew.Click += new System.EventHandler(this.tNew_Click);
            // 
            // tItems
            // 
            this.tItems.Name = "tItems";
            this.tItems.Size = new System.Drawing.Size(56, 22);
            this.tItems.Text = "Items";
            this.tItems.Click += new System.EventHandler(this.tItems_Click);
            // 
            // tClose
            // 
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(56, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // dgExtra
            // 
            this.dgExtra.AllowUserToAddRows = false;
            this.dgExtra.AllowUserToDeleteRows = false;
            this.dgExtra.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgExtra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgExtra.Name = "dgExtra";
            this.dgExtra.ReadOnly = true;
            this.dgExtra.Size = new System.Drawing.Size(900, 400);
            this.dgExtra.TabIndex = 1;
            // 
            // frmExtra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.dgExtra);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmExtra";
            this.Text = "Extra Items";
            this.Load += new System.EventHandler(this.frmExtra_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgExtra)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tNew;
        private System.Windows.Forms.ToolStripButton tItems;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.DataGridView dgExtra;
    }
}
