namespace Esta14
{
    partial class frmItems4Just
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
            this.tSave = new System.Windows.Forms.ToolStripButton();
            this.tReCalc = new System.Windows.Forms.ToolStripButton();
            this.ltxtPerc = new System.Windows.Forms.ToolStripLabel();
            this.txtPerc = new System.Windows.Forms.ToolStripTextBox();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSave,
            this.tReCalc,
            this.ltxtPerc,
            this.txtPerc,
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(900, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tSave
            // 
            this.tSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSave.Name = "tSave";
            this.tSave.Text = "Save";
            this.tSave.Click += new System.EventHandler(this.tSave_Click);
            // 
            // tReCalc
            // 
            this.tReCalc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tReCalc.Name = "tReCalc";
            this.tReCalc.Text = "Select up to %";
            this.tReCalc.Click += new System.EventHandler(this.tReCalc_Click);
            // 
            // ltxtPerc
            // 
            this.ltxtPerc.Name = "ltxtPerc";
            this.ltxtPerc.Text = "Max %";
            // 
            // txtPerc
            // 
            this.txtPerc.AutoSize = false;
            this.txtPerc.Name = "txtPerc";
            this.txtPerc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPerc.Size = new System.Drawing.Size(50, 25);
            // 
            // tClose
            // 
            this.tClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tClose.Name = "tClose";
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.ReadOnly = false;
            this.dgvItems.Size = new System.Drawing.Size(900, 480);
            // 
            // frmItems4Just
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 520);
            this.Controls.Add(this.dgvItems);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmItems4Just";
            this.Text = "Justify Selected Items";
            this.Load += new System.EventHandler(this.frmItems4Just_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.ToolStripButton tSave;
        private System.Windows.Forms.ToolStripButton tReCalc;
        private System.Windows.Forms.ToolStripLabel ltxtPerc;
        private System.Windows.Forms.ToolStripTextBox txtPerc;
        private System.Windows.Forms.DataGridView dgvItems;
    }
}
