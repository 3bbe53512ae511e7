namespace Esta14
{
    partial class frmViewAnalysis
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
            this.tExcel = new System.Windows.Forms.ToolStripButton();
            this.dgvAnal = new System.Windows.Forms.DataGridView();
            this.dgvHier = new System.Windows.Forms.DataGridView();
            this.dgvOffsets = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOffsets)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tExcel,
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tExcel
            // 
            this.tExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tExcel.Name = "tExcel";
            this.tExcel.Text = "Excel";
            this.tExcel.Click += new System.EventHandler(this.tExcel_Click);
            // 
            // tClose
            // 
            this.tClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tClose.Name = "tClose";
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // dgvAnal
            // 
            this.dgvAnal.AllowUserToAddRows = false;
            this.dgvAnal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAnal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAnal.Name = "dgvAnal";
            this.dgvAnal.ReadOnly = true;
            this.dgvAnal.Size = new System.Drawing.Size(600, 300);
            // 
            // dgvHier
            // 
            this.dgvHier.AllowUserToAddRows = false;
            this.dgvHier.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHier.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvHier.Name = "dgvHier";
            this.dgvHier.ReadOnly = true;
            this.dgvHier.Size = new System.Drawing.Size(900, 180);
            this.dgvHier.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHier.SelectionChanged += new System.EventHandler(this.dgvHier_SelectionChanged);
            // 
            // dgvOffsets
            // 
            this.dgvOffsets.AllowUserToAddRows = false;
            this.dgvOffsets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOffsets.Dock = System.Windows.Forms.DockStyle.Right;
            this.dgvOffsets.Name = "dgvOffsets";
            this.dgvOffsets.ReadOnly = true;
            this.dgvOffsets.Size = new System.Drawing.Size(300, 300);
            // 
            // frmViewAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 520);
            this.Controls.Add(this.dgvAnal);
            this.Controls.Add(this.dgvHier);
            this.Controls.Add(this.dgvOffsets);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmViewAnalysis";
            this.Text = "Analysis";
            this.Load += new System.EventHandler(this.frmViewAnalysis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOffsets)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.ToolStripButton tExcel;
        private System.Windows.Forms.DataGridView dgvAnal;
        private System.Windows.Forms.DataGridView dgvHier;
        private System.Windows.Forms.DataGridView dgvOffsets;
    }
}
