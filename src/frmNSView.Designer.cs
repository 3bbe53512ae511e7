namespace Esta14
{
    partial class frmNSView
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
            this.dgDSR = new System.Windows.Forms.DataGridView();
            this.bCopy = new System.Windows.Forms.Button();
            this.lblItems = new System.Windows.Forms.Label();
            this.dgItems = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgDSR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(800, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tClose
            // 
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(40, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // dgDSR
            // 
            this.dgDSR.AllowUserToAddRows = false;
            this.dgDSR.ReadOnly = true;
            this.dgDSR.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDSR.MultiSelect = false;
            this.dgDSR.Location = new System.Drawing.Point(12, 32);
            this.dgDSR.Name = "dgDSR";
            this.dgDSR.Size = new System.Drawing.Size(660, 110);
            this.dgDSR.TabIndex = 1;
            this.dgDSR.SelectionChanged += new System.EventHandler(this.dgDSR_SelectionChanged);
            // 
            // bCopy
            // 
            this.bCopy.Location = new System.Drawing.Point(682, 32);
            this.bCopy.Name = "bCopy";
            this.bCopy.Size = new System.Drawing.Size(106, 25);
            this.bCopy.TabIndex = 2;
            this.bCopy.Text = "Copy to Master";
            this.bCopy.Click += new System.EventHandler(this.bCopy_Click);
            // 
            // lblItems
            // 
            this.lblItems.AutoSize = true;
            this.lblItems.Location = new System.Drawing.Point(12, 150);
            this.lblItems.Name = "lblItems";
            this.lblItems.Size = new System.Drawing.Size(300, 13);
            this.lblItems.TabIndex = 3;
            this.lblItems.Text = "Items";
            // 
            // dgItems
            // 
            this.dgItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgItems.AllowUserToAddRows = false;
            this.dgItems.ReadOnly = true;
            this.dgItems.Location = new System.Drawing.Point(12, 168);
            this.dgItems.Name = "dgItems";
            this.dgItems.Size = new System.Drawing.Size(776, 270);
            this.dgItems.TabIndex = 4;
            // 
            // frmNSView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.dgItems);
            this.Controls.Add(this.lblItems);
            this.Controls.Add(this.bCopy);
            this.Controls.Add(this.dgDSR);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmNSView";
            this.Text = "NS Items imported";
            this.Load += new System.EventHandler(this.frmNSView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgDSR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.DataGridView dgDSR;
        private System.Windows.Forms.Button bCopy;
        private System.Windows.Forms.Label lblItems;
        private System.Windows.Forms.DataGridView dgItems;
    }
}
