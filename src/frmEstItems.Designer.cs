namespace Esta14
{
    partial class frmEstItems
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
            this.tAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tQty = new System.Windows.Forms.ToolStripButton();
            this.tRate = new System.Windows.Forms.ToolStripButton();
            this.tDescr = new System.Windows.Forms.ToolStripButton();
            this.tRem = new System.Windows.Forms.ToolStripButton();
            this.tLead = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tDel = new System.Windows.Forms.ToolStripButton();
            this.tDelStmt = new System.Windows.Forms.ToolStripButton();
            this.tClose = new System.Windows.Forms.ToolStripButton();
            this.dgItems = new System.Windows.Forms.DataGridView();
            this.pValue = new System.Windows.Forms.Panel();
            this.lblValue = new System.Windows.Forms.Label();
            this.tValue = new System.Windows.Forms.TextBox();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tAdd,
            this.toolStripSeparator1,
            this.tQty,
            this.tRate,
            this.tDescr,
            this.tRem,
            this.tLead,
            this.toolStripSeparator2,
            this.tDel,
            this.tDelStmt,
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tAdd
            // 
            this.tAdd.Name = "tAdd";
            this.tAdd.Text = "Add Items";
            this.tAdd.Click += new System.EventHandler(this.tAdd_Click);
            // 
            // tQty
            // 
            this.tQty.Name = "tQty";
            this.tQty.Text = "Quantity";
            this.tQty.Click += new System.EventHandler(this.tQty_Click);
            // 
            // tRate
            // 
            this.tRate.Name = "tRate";
            this.tRate.Text = "Rate";
            this.tRate.Click += new System.EventHandler(this.tRate_Click);
            // 
            // tDescr
            // 
            this.tDescr.Name = "tDescr";
            this.tDescr.Text = "Description";
            this.tDescr.Click += new System.EventHandler(this.tDescr_Click);
            // 
            // tRem
            // 
            this.tRem.Name = "tRem";
            this.tRem.Text = "Remarks";
            this.tRem.Click += new System.EventHandler(this.tRem_Click);
            // 
            // tLead
            // 
            this.tLead.Name = "tLead";
            this.tLead.Text = "Lead";
            this.tLead.Click += new System.EventHandler(this.tLead_Click);
            // 
            // tDel
            // 
            this.tDel.Name = "tDel";
            this.tDel.Text = "Delete Item";
            this.tDel.Click += new System.EventHandler(this.tDel_Click);
            // 
            // tDelStmt
            // 
            this.tDelStmt.Name = "tDelStmt";
            this.tDelStmt.Text = "Delete Statement";
            this.tDelStmt.Click += new System.EventHandler(this.tDelStmt_Click);
            // 
            // tClose
            // 
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(40, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // pValue
            // 
            this.pValue.Controls.Add(this.lblValue);
            this.pValue.Controls.Add(this.tValue);
            this.pValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.pValue.Name = "pValue";
            this.pValue.Size = new System.Drawing.Size(1000, 28);
            // 
            // lblValue
            // 
            this.lblValue.Location = new System.Drawing.Point(6, 7);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(260, 15);
            this.lblValue.Text = "Value for the selected row";
            // 
            // tValue
            // 
            this.tValue.Location = new System.Drawing.Point(270, 3);
            this.tValue.Name = "tValue";
            this.tValue.Size = new System.Drawing.Size(500, 21);
            this.tValue.TabIndex = 2;
            // 
            // dgItems
            // 
            this.dgItems.AllowUserToAddRows = false;
            this.dgItems.AllowUserToDeleteRows = false;
            this.dgItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgItems.Location = new System.Drawing.Point(0, 25);
            this.dgItems.MultiSelect = false;
            this.dgItems.Name = "dgItems";
            this.dgItems.ReadOnly = true;
            this.dgItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgItems.Size = new System.Drawing.Size(1000, 525);
            this.dgItems.TabIndex = 1;
            // 
            // frmEstItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 550);
            this.Controls.Add(this.dgItems);
            this.Controls.Add(this.pValue);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmEstItems";
            this.Text = "Estimate Items";
            this.Load += new System.EventHandler(this.frmEstItems_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tQty;
        private System.Windows.Forms.ToolStripButton tRate;
        private System.Windows.Forms.ToolStripButton tDescr;
        private System.Windows.Forms.ToolStripButton tRem;
        private System.Windows.Forms.ToolStripButton tLead;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tDel;
        private System.Windows.Forms.ToolStripButton tDelStmt;
        private System.Windows.Forms.ToolStripButton tClose;
        protected System.Windows.Forms.DataGridView dgItems;
        private System.Windows.Forms.Panel pValue;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.TextBox tValue;
    }
}
