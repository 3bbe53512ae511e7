namespace Esta14
{
    partial class frmJust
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
            this.tFormat = new System.Windows.Forms.ToolStripButton();
            this.tAdd = new System.Windows.Forms.ToolStripButton();
            this.tSave = new System.Windows.Forms.ToolStripButton();
            this.tDelete = new System.Windows.Forms.ToolStripButton();
            this.ltxtDescr = new System.Windows.Forms.ToolStripLabel();
            this.txtDescr = new System.Windows.Forms.ToolStripTextBox();
            this.ltxtRate = new System.Windows.Forms.ToolStripLabel();
            this.txtRate = new System.Windows.Forms.ToolStripTextBox();
            this.ltxtAmount = new System.Windows.Forms.ToolStripLabel();
            this.txtAmount = new System.Windows.Forms.ToolStripTextBox();
            this.dgvJust = new System.Windows.Forms.DataGridView();
            this.dgvExtras = new System.Windows.Forms.DataGridView();
            this.tSaveRates = new System.Windows.Forms.ToolStripButton();
            this.ltxtPerc = new System.Windows.Forms.ToolStripLabel();
            this.txtPerc = new System.Windows.Forms.ToolStripTextBox();
            this.tPerc = new System.Windows.Forms.ToolStripButton();
            this.dgvMat = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExtras)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMat)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tJustify,
            this.tFormat,
            this.tAdd,
            this.tSave,
            this.tDelete,
            this.ltxtDescr,
            this.txtDescr,
            this.ltxtRate,
            this.txtRate,
            this.ltxtAmount,
            this.txtAmount,
            this.tSaveRates,
            this.ltxtPerc,
            this.txtPerc,
            this.tPerc,
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tJustify
            // 
            this.tJustify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tJustify.Name = "tJustify";
            this.tJustify.Text = "Justify";
            this.tJustify.Click += new System.EventHandler(this.tJustify_Click);
            // 
            // tFormat
            // 
            this.tFormat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tFormat.Name = "tFormat";
            this.tFormat.Text = "Lines from Format";
            this.tFormat.Click += new System.EventHandler(this.tFormat_Click);
            // 
            // tAdd
            // 
            this.tAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tAdd.Name = "tAdd";
            this.tAdd.Text = "Add Line";
            this.tAdd.Click += new System.EventHandler(this.tAdd_Click);
            // 
            // tSave
            // 
            this.tSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSave.Name = "tSave";
            this.tSave.Text = "Save Lines";
            this.tSave.Click += new System.EventHandler(this.tSave_Click);
            // 
            // tDelete
            // 
            this.tDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tDelete.Name = "tDelete";
            this.tDelete.Text = "Delete Line";
            this.tDelete.Click += new System.EventHandler(this.tDelete_Click);
            // 
            // ltxtDescr
            // 
            this.ltxtDescr.Name = "ltxtDescr";
            this.ltxtDescr.Text = "Description";
            // 
            // txtDescr
            // 
            this.txtDescr.AutoSize = false;
            this.txtDescr.Name = "txtDescr";
            this.txtDescr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescr.Size = new System.Drawing.Size(160, 25);
            // 
            // ltxtRate
            // 
            this.ltxtRate.Name = "ltxtRate";
            this.ltxtRate.Text = "Rate %";
            // 
            // txtRate
            // 
            this.txtRate.AutoSize = false;
            this.txtRate.Name = "txtRate";
            this.txtRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRate.Size = new System.Drawing.Size(50, 25);
            // 
            // ltxtAmount
            // 
            this.ltxtAmount.Name = "ltxtAmount";
            this.ltxtAmount.Text = "Amount";
            // 
            // txtAmount
            // 
            this.txtAmount.AutoSize = false;
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAmount.Size = new System.Drawing.Size(70, 25);
            // 
            // tSaveRates
            // 
            this.tSaveRates.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tSaveRates.Name = "tSaveRates";
            this.tSaveRates.Text = "Save Rates";
            this.tSaveRates.Click += new System.EventHandler(this.tSaveRates_Click);
            // 
            // ltxtPerc
            // 
            this.ltxtPerc.Name = "ltxtPerc";
            this.ltxtPerc.Text = "Market rate %";
            // 
            // txtPerc
            // 
            this.txtPerc.AutoSize = false;
            this.txtPerc.Name = "txtPerc";
            this.txtPerc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPerc.Size = new System.Drawing.Size(50, 25);
            // 
            // tPerc
            // 
            this.tPerc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tPerc.Name = "tPerc";
            this.tPerc.Text = "Apply %";
            this.tPerc.Click += new System.EventHandler(this.tPerc_Click);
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
            this.dgvJust.Size = new System.Drawing.Size(1000, 330);
            // 
            // dgvExtras
            // 
            this.dgvExtras.AllowUserToAddRows = false;
            this.dgvExtras.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExtras.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvExtras.Name = "dgvExtras";
            this.dgvExtras.ReadOnly = false;
            this.dgvExtras.Size = new System.Drawing.Size(1000, 160);
            // 
            // dgvMat
            // 
            this.dgvMat.AllowUserToAddRows = false;
            this.dgvMat.AllowUserToDeleteRows = false;
            this.dgvMat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMat.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvMat.Name = "dgvMat";
            this.dgvMat.Size = new System.Drawing.Size(1000, 160);
            // 
            // frmJust
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 680);
            this.Controls.Add(this.dgvJust);
            this.Controls.Add(this.dgvMat);
            this.Controls.Add(this.dgvExtras);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmJust";
            this.Text = "Justification";
            this.Load += new System.EventHandler(this.frmJust_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvJust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExtras)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMat)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.ToolStripButton tJustify;
        private System.Windows.Forms.ToolStripButton tFormat;
        private System.Windows.Forms.ToolStripButton tAdd;
        private System.Windows.Forms.ToolStripButton tSave;
        private System.Windows.Forms.ToolStripButton tDelete;
        private System.Windows.Forms.ToolStripLabel ltxtDescr;
        private System.Windows.Forms.ToolStripTextBox txtDescr;
        private System.Windows.Forms.ToolStripLabel ltxtRate;
        private System.Windows.Forms.ToolStripTextBox txtRate;
        private System.Windows.Forms.ToolStripLabel ltxtAmount;
        private System.Windows.Forms.ToolStripTextBox txtAmount;
        private System.Windows.Forms.DataGridView dgvJust;
        private System.Windows.Forms.DataGridView dgvExtras;
        private System.Windows.Forms.ToolStripButton tSaveRates;
        private System.Windows.Forms.ToolStripLabel ltxtPerc;
        private System.Windows.Forms.ToolStripTextBox txtPerc;
        private System.Windows.Forms.ToolStripButton tPerc;
        private System.Windows.Forms.DataGridView dgvMat;
    }
}
