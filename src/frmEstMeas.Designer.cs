namespace Esta14
{
    partial class frmEstMeas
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
            this.tAdd = new System.Windows.Forms.ToolStripButton();
            this.tDelRow = new System.Windows.Forms.ToolStripButton();
            this.tDelAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cbFrom = new System.Windows.Forms.ToolStripComboBox();
            this.tCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.txtMult = new System.Windows.Forms.ToolStripTextBox();
            this.tMult = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tExport = new System.Windows.Forms.ToolStripButton();
            this.tImport = new System.Windows.Forms.ToolStripButton();
            this.tPrint = new System.Windows.Forms.ToolStripButton();
            this.tClose = new System.Windows.Forms.ToolStripButton();
            this.lblNameOfWork = new System.Windows.Forms.Label();
            this.dgItems = new System.Windows.Forms.DataGridView();
            this.dgMeas = new System.Windows.Forms.DataGridView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgMeas)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSave,
            this.tAdd,
            this.tDelRow,
            this.tDelAll,
            this.toolStripSeparator1,
            this.cbFrom,
            this.tCopy,
            this.toolStripSeparator2,
            this.txtMult,
            this.tMult,
            this.toolStripSeparator3,
            this.tExport,
            this.tImport,
            this.tPrint,
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tSave
            // 
            this.tSave.Name = "tSave";
            this.tSave.Size = new System.Drawing.Size(40, 22);
            this.tSave.Text = "Save";
            this.tSave.Click += new System.EventHandler(this.tSave_Click);
            // 
            // tAdd
            // 
            this.tAdd.Name = "tAdd";
            this.tAdd.Size = new System.Drawing.Size(60, 22);
            this.tAdd.Text = "Add Row";
            this.tAdd.Click += new System.EventHandler(this.tAdd_Click);
            // 
            // tDelRow
            // 
            this.tDelRow.Name = "tDelRow";
            this.tDelRow.Size = new System.Drawing.Size(70, 22);
            this.tDelRow.Text = "Delete Row";
            this.tDelRow.Click += new System.EventHandler(this.tDelRow_Click);
            // 
            // tDelAll
            // 
            this.tDelAll.Name = "tDelAll";
            this.tDelAll.Size = new System.Drawing.Size(70, 22);
            this.tDelAll.Text = "Delete All";
            this.tDelAll.Click += new System.EventHandler(this.tDelAll_Click);
            // 
            // cbFrom
            // 
            this.cbFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrom.Name = "cbFrom";
            this.cbFrom.Size = new System.Drawing.Size(120, 25);
            this.cbFrom.ToolTipText = "Item to copy measurements from";
            // 
            // tCopy
            // 
            this.tCopy.Name = "tCopy";
            this.tCopy.Size = new System.Drawing.Size(70, 22);
            this.tCopy.Text = "Copy Meas.";
            this.tCopy.Click += new System.EventHandler(this.tCopy_Click);
            // 
            // txtMult
            // 
            this.txtMult.AutoSize = false;
            this.txtMult.Name = "txtMult";
            this.txtMult.Size = new System.Drawing.Size(50, 25);
            this.txtMult.Text = "1";
            this.txtMult.ToolTipText = "Multiply the numbers of all measurements by";
            // 
            // tMult
            // 
            this.tMult.Name = "tMult";
            this.tMult.Size = new System.Drawing.Size(60, 22);
            this.tMult.Text = "Multiply";
            this.tMult.Click += new System.EventHandler(this.tMult_Click);
            // 
            // tExport
            // 
            this.tExport.Name = "tExport";
            this.tExport.Size = new System.Drawing.Size(60, 22);
            this.tExport.Text = "To Excel";
            this.tExport.Click += new System.EventHandler(this.tExport_Click);
            // 
            // tImport
            // 
            this.tImport.Name = "tImport";
            this.tImport.Size = new System.Drawing.Size(70, 22);
            this.tImport.Text = "From Excel";
            this.tImport.Click += new System.EventHandler(this.tImport_Click);
            // 
            // tPrint
            // 
            this.tPrint.Name = "tPrint";
            this.tPrint.Size = new System.Drawing.Size(90, 22);
            this.tPrint.Text = "Print in Excel";
            this.tPrint.ToolTipText = "The measured items with their measurements, laid out for printing";
            this.tPrint.Click += new System.EventHandler(this.tPrint_Click);
            // 
            // tClose
            // 
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(40, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // lblNameOfWork
            // 
            this.lblNameOfWork.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNameOfWork.Location = new System.Drawing.Point(0, 25);
            this.lblNameOfWork.Name = "lblNameOfWork";
            this.lblNameOfWork.Size = new System.Drawing.Size(1000, 30);
            this.lblNameOfWork.TabIndex = 1;
            // 
            // dgItems
            // 
            this.dgItems.AllowUserToAddRows = false;
            this.dgItems.AllowUserToDeleteRows = false;
            this.dgItems.Dock = System.Windows.Forms.DockStyle.Left;
            this.dgItems.Location = new System.Drawing.Point(0, 55);
            this.dgItems.MultiSelect = false;
            this.dgItems.Name = "dgItems";
            this.dgItems.ReadOnly = true;
            this.dgItems.RowHeadersVisible = false;
            this.dgItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgItems.Size = new System.Drawing.Size(400, 445);
            this.dgItems.TabIndex = 2;
            this.dgItems.SelectionChanged += new System.EventHandler(this.dgItems_SelectionChanged);
            // 
            // dgMeas
            // 
            this.dgMeas.AllowUserToAddRows = false;
            this.dgMeas.AllowUserToDeleteRows = false;
            this.dgMeas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMeas.Location = new System.Drawing.Point(400, 55);
            this.dgMeas.MultiSelect = false;
            this.dgMeas.Name = "dgMeas";
            this.dgMeas.RowHeadersVisible = false;
            this.dgMeas.Size = new System.Drawing.Size(600, 445);
            this.dgMeas.TabIndex = 3;
            // 
            // frmEstMeas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 500);
            this.Controls.Add(this.dgMeas);
            this.Controls.Add(this.dgItems);
            this.Controls.Add(this.lblNameOfWork);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmEstMeas";
            this.Text = "Measurements";
            this.Load += new System.EventHandler(this.frmEstMeas_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgMeas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tSave;
        private System.Windows.Forms.ToolStripButton tAdd;
        private System.Windows.Forms.ToolStripButton tDelRow;
        private System.Windows.Forms.ToolStripButton tDelAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripComboBox cbFrom;
        private System.Windows.Forms.ToolStripButton tCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripTextBox txtMult;
        private System.Windows.Forms.ToolStripButton tMult;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tExport;
        private System.Windows.Forms.ToolStripButton tImport;
        private System.Windows.Forms.ToolStripButton tPrint;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.Label lblNameOfWork;
        private System.Windows.Forms.DataGridView dgItems;
        private System.Windows.Forms.DataGridView dgMeas;
    }
}
