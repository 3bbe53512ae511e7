namespace Esta14
{
    partial class frmSubs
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
            this.txtItemID = new System.Windows.Forms.ToolStripTextBox();
            this.tSubst = new System.Windows.Forms.ToolStripButton();
            this.tTotal = new System.Windows.Forms.ToolStripButton();
            this.tDelItem = new System.Windows.Forms.ToolStripButton();
            this.tDelStmt = new System.Windows.Forms.ToolStripButton();
            this.tClose = new System.Windows.Forms.ToolStripButton();
            this.dgSubs = new System.Windows.Forms.DataGridView();
            this.dgItems = new System.Windows.Forms.DataGridView();
            this.dgEst = new System.Windows.Forms.DataGridView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSubs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgEst)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tNew,
            this.txtItemID,
            this.tSubst,
            this.tTotal,
            this.tDelItem,
            this.tDelStmt,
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
            // txtItemID
            // 
            this.txtItemID.AutoSize = false;
            this.txtItemID.Name = "txtItemID";
            this.txtItemID.Size = new System.Drawing.Size(100, 25);
            this.txtItemID.ToolTipText = "Substitute item number";
            // 
            // tSubst
            // 
            this.tSubst.Name = "tSubst";
            this.tSubst.Size = new System.Drawing.Size(96, 22);
            this.tSubst.Text = "Substitute";
            this.tSubst.Click += new System.EventHandler(this.tSubst_Click);
            // 
            // tTotal
            // 
            this.tTotal.Name = "tTotal";
            this.tTotal.Size = new System.Drawing.Size(56, 22);
            this.tTotal.Text = "Total";
            this.tTotal.Click += new System.EventHandler(this.tTotal_Click);
            // 
            // tDelItem
            // 
            this.tDelItem.Name = "tDelItem";
            this.tDelItem.Size = new System.Drawing.Size(104, 22);
            this.tDelItem.Text = "Delete Item";
            this.tDelItem.Click += new System.EventHandler(this.tDelItem_Click);
            // 
            // tDelStmt
            // 
            this.tDelStmt.Name = "tDelStmt";
            this.tDelStmt.Size = new System.Drawing.Size(144, 22);
            this.tDelStmt.Text = "Delete Statement";
            this.tDelStmt.Click += new System.EventHandler(this.tDelStmt_Click);
            // 
            // tClose
            // 
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(56, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // dgSubs
            // 
            this.dgSubs.AllowUserToAddRows = false;
            this.dgSubs.AllowUserToDeleteRows = false;
            this.dgSubs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSubs.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgSubs.Name = "dgSubs";
            this.dgSubs.ReadOnly = true;
            this.dgSubs.Size = new System.Drawing.Size(900, 90);
            this.dgSubs.TabIndex = 1;
            this.dgSubs.SelectionChanged += new System.EventHandler(this.dgSubs_SelectionChanged);
            // 
            // dgItems
            // 
            this.dgItems.AllowUserToAddRows = false;
            this.dgItems.AllowUserToDeleteRows = false;
            this.dgItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgItems.Name = "dgItems";
            this.dgItems.Size = new System.Drawing.Size(900, 200);
            this.dgItems.TabIndex = 2;
            this.dgItems.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgItems_CellEndEdit);
            // 
            // dgEst
            // 
            this.dgEst.AllowUserToAddRows = false;
            this.dgEst.AllowUserToDeleteRows = false;
            this.dgEst.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgEst.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgEst.Name = "dgEst";
            this.dgEst.ReadOnly = true;
            this.dgEst.Size = new System.Drawing.Size(900, 150);
            this.dgEst.TabIndex = 3;
            // 
            // frmSubs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.dgItems);
            this.Controls.Add(this.dgEst);
            this.Controls.Add(this.dgSubs);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmSubs";
            this.Text = "Substituted Items";
            this.Load += new System.EventHandler(this.frmSubs_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSubs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgEst)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tNew;
        private System.Windows.Forms.ToolStripTextBox txtItemID;
        private System.Windows.Forms.ToolStripButton tSubst;
        private System.Windows.Forms.ToolStripButton tTotal;
        private System.Windows.Forms.ToolStripButton tDelItem;
        private System.Windows.Forms.ToolStripButton tDelStmt;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.DataGridView dgSubs;
        private System.Windows.Forms.DataGridView dgItems;
        private System.Windows.Forms.DataGridView dgEst;
    }
}
