namespace Esta14
{
    partial class frmJustMaha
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
            this.tJustify = new System.Windows.Forms.ToolStripButton();
            this.tSaveRates = new System.Windows.Forms.ToolStripButton();
            this.dgvJust = new System.Windows.Forms.DataGridView();
            this.dgvMat = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMat)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tJustify,
            this.tSaveRates,
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(900, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tJustify
            // 
            this.tJustify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tJustify.Name = "tJustify";
            this.tJustify.Text = "Justify";
            this.tJustify.Click += new System.EventHandler(this.tJustify_Click);
            // 
            // tSaveRates
            // 
            this.tSaveRates.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSaveRates.Name = "tSaveRates";
            this.tSaveRates.Text = "Save Rates";
            this.tSaveRates.Click += new System.EventHandler(this.tSaveRates_Click);
            // 
            // tClose
            // 
            this.tClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tClose.Name = "tClose";
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // dgvJust
            // 
            this.dgvJust.AllowUserToAddRows = false;
            this.dgvJust.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvJust.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvJust.Name = "dgvJust";
            this.dgvJust.ReadOnly = true;
            this.dgvJust.Size = new System.Drawing.Size(900, 480);
            // 
            // dgvMat
            // 
            this.dgvMat.AllowUserToAddRows = false;
            this.dgvMat.AllowUserToDeleteRows = false;
            this.dgvMat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMat.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvMat.Name = "dgvMat";
            this.dgvMat.Size = new System.Drawing.Size(900, 180);
            // 
            // frmJustMaha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 520);
            this.Controls.Add(this.dgvJust);
            this.Controls.Add(this.dgvMat);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmJustMaha";
            this.Text = "Justification";
            this.Load += new System.EventHandler(this.frmJustMaha_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvJust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMat)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.ToolStripButton tJustify;
        private System.Windows.Forms.ToolStripButton tSaveRates;
        private System.Windows.Forms.DataGridView dgvJust;
        private System.Windows.Forms.DataGridView dgvMat;
    }
}
