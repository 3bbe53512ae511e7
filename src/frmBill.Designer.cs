namespace Esta14
{
    partial class frmBill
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
            this.tCalc = new System.Windows.Forms.ToolStripButton();
            this.tConst = new System.Windows.Forms.ToolStripButton();
            this.tAddIns = new System.Windows.Forms.ToolStripButton();
            this.tMatLab = new System.Windows.Forms.ToolStripButton();
            this.tCement = new System.Windows.Forms.ToolStripButton();
            this.tFinal = new System.Windows.Forms.ToolStripButton();
            this.tDelete = new System.Windows.Forms.ToolStripButton();
            this.tClose = new System.Windows.Forms.ToolStripButton();
            this.dgBills = new System.Windows.Forms.DataGridView();
            this.lblBillHead = new System.Windows.Forms.Label();
            this.dgItems = new System.Windows.Forms.DataGridView();
            this.dgConst = new System.Windows.Forms.DataGridView();
            this.dgDedns = new System.Windows.Forms.DataGridView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgBills)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgConst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDedns)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tNew,
            this.tItems,
            this.tCalc,
            this.tConst,
            this.tAddIns,
            this.tMatLab,
            this.tCement,
            this.tFinal,
            this.tDelete,
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(900, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tNew
            // 
            this.tNew.Name = "tNew";
            this.tNew.Size = new System.Drawing.Size(80, 22);
            this.tNew.Text = "New Bill";
            this.tNew.Click += new System.EventHandler(this.tNew_Click);
            // 
            // tItems
            // 
            this.tItems.Name = "tItems";
            this.tItems.Size = new System.Drawing.Size(88, 22);
            this.tItems.Text = "Add Items";
            this.tItems.Click += new System.EventHandler(this.tItems_Click);
            // 
            // tCalc
            // 
            this.tCalc.Name = "tCalc";
            this.tCalc.Size = new System.Drawing.Size(88, 22);
            this.tCalc.Text = "Calculate";
            this.tCalc.Click += new System.EventHandler(this.tCalc_Click);
            // 
            // tConst
            // 
            this.tConst.Name = "tConst";
            this.tConst.Size = new System.Drawing.Size(136, 22);
            this.tConst.Text = "Save Deductions";
            this.tConst.Click += new System.EventHandler(this.tConst_Click);
            // 
            // tAddIns
            // 
            this.tAddIns.Name = "tAddIns";
            this.tAddIns.Size = new System.Drawing.Size(72, 22);
            this.tAddIns.Text = "Add-ins";
            this.tAddIns.Click += new System.EventHandler(this.tAddIns_Click);
            // 
            // tMatLab
            // 
            this.tMatLab.Name = "tMatLab";
            this.tMatLab.Size = new System.Drawing.Size(72, 22);
            this.tMatLab.Text = "Mat/Lab";
            this.tMatLab.Click += new System.EventHandler(this.tMatLab_Click);
            // 
            // tCement
            // 
            this.tCement.Name = "tCement";
            this.tCement.Size = new System.Drawing.Size(64, 22);
            this.tCement.Text = "Cement";
            this.tCement.Click += new System.EventHandler(this.tCement_Click);
            // 
            // tFinal
            // 
            this.tFinal.Name = "tFinal";
            this.tFinal.Size = new System.Drawing.Size(96, 22);
            this.tFinal.Text = "Final Bill";
            this.tFinal.Click += new System.EventHandler(this.tFinal_Click);
            // 
            // tDelete
            // 
            this.tDelete.Name = "tDelete";
            this.tDelete.Size = new System.Drawing.Size(104, 22);
            this.tDelete.Text = "Delete Bill";
            this.tDelete.Click += new System.EventHandler(this.tDelete_Click);
            // 
            // tClose
            // 
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(56, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // dgBills
            // 
            this.dgBills.AllowUserToAddRows = false;
            this.dgBills.AllowUserToDeleteRows = false;
            this.dgBills.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgBills.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgBills.Name = "dgBills";
            this.dgBills.ReadOnly = true;
            this.dgBills.Size = new System.Drawing.Size(900, 110);
            this.dgBills.TabIndex = 1;
            this.dgBills.SelectionChanged += new System.EventHandler(this.dgBills_SelectionChanged);
            // 
            // lblBillHead
            // 
            this.lblBillHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBillHead.Name = "lblBillHead";
            this.lblBillHead.Size = new System.Drawing.Size(900, 20);
            this.lblBillHead.TabIndex = 5;
            this.lblBillHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgItems
            // 
            this.dgItems.AllowUserToAddRows = false;
            this.dgItems.AllowUserToDeleteRows = false;
            this.dgItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgItems.Name = "dgItems";
            this.dgItems.Size = new System.Drawing.Size(900, 260);
            this.dgItems.TabIndex = 2;
            this.dgItems.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgItems_CellEndEdit);
            // 
            // dgConst
            // 
            this.dgConst.AllowUserToAddRows = false;
            this.dgConst.AllowUserToDeleteRows = false;
            this.dgConst.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgConst.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgConst.Name = "dgConst";
            this.dgConst.Size = new System.Drawing.Size(900, 65);
            this.dgConst.TabIndex = 3;
            // 
            // dgDedns
            // 
            this.dgDedns.AllowUserToAddRows = false;
            this.dgDedns.AllowUserToDeleteRows = false;
            this.dgDedns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDedns.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgDedns.Name = "dgDedns";
            this.dgDedns.ReadOnly = true;
            this.dgDedns.Size = new System.Drawing.Size(900, 65);
            this.dgDedns.TabIndex = 4;
            // 
            // frmBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.dgItems);
            this.Controls.Add(this.dgDedns);
            this.Controls.Add(this.dgConst);
            this.Controls.Add(this.lblBillHead);
            this.Controls.Add(this.dgBills);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmBill";
            this.Text = "Bills";
            this.Load += new System.EventHandler(this.frmBill_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgBills)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgConst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDedns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tNew;
        private System.Windows.Forms.ToolStripButton tItems;
        private System.Windows.Forms.ToolStripButton tCalc;
        private System.Windows.Forms.ToolStripButton tConst;
        private System.Windows.Forms.ToolStripButton tAddIns;
        private System.Windows.Forms.ToolStripButton tMatLab;
        private System.Windows.Forms.ToolStripButton tCement;
        private System.Windows.Forms.ToolStripButton tFinal;
        private System.Windows.Forms.ToolStripButton tDelete;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.DataGridView dgBills;
        private System.Windows.Forms.Label lblBillHead;
        private System.Windows.Forms.DataGridView dgItems;
        private System.Windows.Forms.DataGridView dgConst;
        private System.Windows.Forms.DataGridView dgDedns;
    }
}
