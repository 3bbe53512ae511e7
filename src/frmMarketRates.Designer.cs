namespace Esta14
{
    partial class frmMarketRates
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.bSave = new System.Windows.Forms.ToolStripButton();
            this.bPrint = new System.Windows.Forms.ToolStripButton();
            this.bBack = new System.Windows.Forms.ToolStripButton();
            this.cbLoc = new System.Windows.Forms.ComboBox();
            this.lblLoc = new System.Windows.Forms.Label();
            this.rbMat = new System.Windows.Forms.RadioButton();
            this.rbLabour = new System.Windows.Forms.RadioButton();
            this.rbCarriage = new System.Windows.Forms.RadioButton();
            this.rbMachinery = new System.Windows.Forms.RadioButton();
            this.btnSave = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRep = new System.Windows.Forms.Button();
            this.pnlPrint = new System.Windows.Forms.Panel();
            this.cbWide = new System.Windows.Forms.CheckBox();
            this.cbAll = new System.Windows.Forms.CheckBox();
            this.btnCancelPrint = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.cbIDTo = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbIDFrom = new System.Windows.Forms.ComboBox();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.btn2Excel = new System.Windows.Forms.Button();
            this.btnFromExl = new System.Windows.Forms.Button();
            this.cbVat = new System.Windows.Forms.CheckBox();
            this.lblRows = new System.Windows.Forms.Label();
            this.bViewCh = new System.Windows.Forms.Button();
            this.btnCh2Excel = new System.Windows.Forms.Button();
            this.btnRep1 = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlPrint.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bSave,
            this.bPrint,
            this.bBack});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(982, 27);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // bSave
            // 
            this.bSave.Enabled = false;
            this.bSave.Image = global::Esta14.Properties.Resources.nSave;
            this.bSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(60, 24);
            this.bSave.Text = "Save";
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // bPrint
            // 
            this.bPrint.Image = global::Esta14.Properties.Resources.pr;
            this.bPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bPrint.Name = "bPrint";
            this.bPrint.Size = new System.Drawing.Size(57, 24);
            this.bPrint.Text = "Print";
            this.bPrint.Click += new System.EventHandler(this.bPrint_Click);
            // 
            // bBack
            // 
            this.bBack.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bBack.Image = global::Esta14.Properties.Resources.cl2;
            this.bBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bBack.Name = "bBack";
            this.bBack.Size = new System.Drawing.Size(63, 24);
            this.bBack.Text = "Close";
            this.bBack.ToolTipText = "Close";
            this.bBack.Click += new System.EventHandler(this.bBack_Click);
            // 
            // cbLoc
            // 
            this.cbLoc.DisplayMember = "LocName";
            this.cbLoc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLoc.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbLoc.FormattingEnabled = true;
            this.cbLoc.Location = new System.Drawing.Point(439, 3);
            this.cbLoc.Margin = new System.Windows.Forms.Padding(4);
            this.cbLoc.Name = "cbLoc";
            this.cbLoc.Size = new System.Drawing.Size(136, 21);
            this.cbLoc.TabIndex = 6;
            this.cbLoc.ValueMember = "LocID";
            this.cbLoc.SelectedIndexChanged += new System.EventHandler(this.cbLoc_SelectedIndexChanged);
            // 
            // lblLoc
            // 
            this.lblLoc.AutoSize = true;
            this.lblLoc.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoc.Location = new System.Drawing.Point(381, 4);
            this.lblLoc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLoc.Name = "lblLoc";
            this.lblLoc.Size = new System.Drawing.Size(58, 13);
            this.lblLoc.TabIndex = 5;
            this.lblLoc.Text = "Location ";
            // 
            // rbMat
            // 
            this.rbMat.AutoSize = true;
            this.rbMat.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMat.Location = new System.Drawing.Point(647, 3);
            this.rbMat.Name = "rbMat";
            this.rbMat.Size = new System.Drawing.Size(76, 17);
            this.rbMat.TabIndex = 7;
            this.rbMat.Text = "Materials";
            this.rbMat.UseVisualStyleBackColor = false;
            this.rbMat.Click += new System.EventHandler(this.rbMat_Click);
            // 
            // rbLabour
            // 
            this.rbLabour.AutoSize = true;
            this.rbLabour.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbLabour.Location = new System.Drawing.Point(725, 3);
            this.rbLabour.Name = "rbLabour";
            this.rbLabour.Size = new System.Drawing.Size(64, 17);
            this.rbLabour.TabIndex = 8;
            this.rbLabour.TabStop = true;
            this.rbLabour.Text = "Labour";
            this.rbLabour.UseVisualStyleBackColor = false;
            this.rbLabour.Click += new System.EventHandler(this.rbLabour_Click);
            // 
            // rbCarriage
            // 
            this.rbCarriage.AutoSize = true;
            this.rbCarriage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCarriage.Location = new System.Drawing.Point(790, 3);
            this.rbCarriage.Name = "rbCarriage";
            this.rbCarriage.Size = new System.Drawing.Size(75, 17);
            this.rbCarriage.TabIndex = 9;
            this.rbCarriage.TabStop = true;
            this.rbCarriage.Text = "Carriage";
            this.rbCarriage.UseVisualStyleBackColor = false;
            this.rbCarriage.Click += new System.EventHandler(this.rbCarriage_Click);
            // 
            // rbMachinery
            // 
            this.rbMachinery.AutoSize = true;
            this.rbMachinery.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMachinery.Location = new System.Drawing.Point(865, 2);
            this.rbMachinery.Name = "rbMachinery";
            this.rbMachinery.Size = new System.Drawing.Size(83, 17);
            this.rbMachinery.TabIndex = 10;
            this.rbMachinery.TabStop = true;
            this.rbMachinery.Text = "Machinery";
            this.rbMachinery.UseVisualStyleBackColor = false;
            this.rbMachinery.Click += new System.EventHandler(this.rbMachinery_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(865, 55);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(104, 29);
            this.btnSave.TabIndex = 86;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 28);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(859, 620);
            this.dataGridView1.TabIndex = 88;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.DarkSalmon;
            this.btnClose.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(866, 372);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(104, 42);
            this.btnClose.TabIndex = 104;
            this.btnClose.Text = "C&lose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.bBack_Click);
            // 
            // btnRep
            // 
            this.btnRep.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRep.Location = new System.Drawing.Point(866, 90);
            this.btnRep.Name = "btnRep";
            this.btnRep.Size = new System.Drawing.Size(104, 29);
            this.btnRep.TabIndex = 107;
            this.btnRep.Text = "P&rint";
            this.btnRep.UseVisualStyleBackColor = false;
            this.btnRep.Click += new System.EventHandler(this.bPrint_Click);
            // 
            // pnlPrint
            // 
            this.pnlPrint.Controls.Add(this.cbWide);
            this.pnlPrint.Controls.Add(this.cbAll);
            this.pnlPrint.Controls.Add(this.btnCancelPrint);
            this.pnlPrint.Controls.Add(this.btnPrint);
            this.pnlPrint.Controls.Add(this.label9);
            this.pnlPrint.Controls.Add(this.cbIDTo);
            this.pnlPrint.Controls.Add(this.label6);
            this.pnlPrint.Controls.Add(this.cbIDFrom);
            this.pnlPrint.Location = new System.Drawing.Point(0, 28);
            this.pnlPrint.Name = "pnlPrint";
            this.pnlPrint.Size = new System.Drawing.Size(366, 202);
            this.pnlPrint.TabIndex = 108;
            this.pnlPrint.Visible = false;
            // 
            // cbWide
            // 
            this.cbWide.AutoSize = true;
            this.cbWide.Location = new System.Drawing.Point(210, 91);
            this.cbWide.Name = "cbWide";
            this.cbWide.Size = new System.Drawing.Size(96, 17);
            this.cbWide.TabIndex = 22;
            this.cbWide.Text = "Wide format";
            this.cbWide.UseVisualStyleBackColor = true;
            // 
            // cbAll
            // 
            this.cbAll.AutoSize = true;
            this.cbAll.Checked = true;
            this.cbAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAll.Location = new System.Drawing.Point(125, 91);
            this.cbAll.Name = "cbAll";
            this.cbAll.Size = new System.Drawing.Size(79, 17);
            this.cbAll.TabIndex = 21;
            this.cbAll.Text = "Select All";
            this.cbAll.UseVisualStyleBackColor = true;
            // 
            // btnCancelPrint
            // 
            this.btnCancelPrint.Location = new System.Drawing.Point(202, 125);
            this.btnCancelPrint.Name = "btnCancelPrint";
            this.btnCancelPrint.Size = new System.Drawing.Size(67, 28);
            this.btnCancelPrint.TabIndex = 20;
            this.btnCancelPrint.Text = "Cancel";
            this.btnCancelPrint.UseVisualStyleBackColor = true;
            this.btnCancelPrint.Click += new System.EventHandler(this.btnCancelPrint_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(126, 125);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(67, 28);
            this.btnPrint.TabIndex = 19;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Verdana", 8F);
            this.label9.Location = new System.Drawing.Point(104, 62);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(18, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "to";
            // 
            // cbIDTo
            // 
            this.cbIDTo.DisplayMember = "MatID";
            this.cbIDTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIDTo.FormattingEnabled = true;
            this.cbIDTo.Location = new System.Drawing.Point(125, 59);
            this.cbIDTo.Name = "cbIDTo";
            this.cbIDTo.Size = new System.Drawing.Size(118, 21);
            this.cbIDTo.TabIndex = 17;
            this.cbIDTo.ValueMember = "MatID";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Verdana", 8F);
            this.label6.Location = new System.Drawing.Point(21, 30);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Material ID from";
            // 
            // cbIDFrom
            // 
            this.cbIDFrom.DisplayMember = "MatID";
            this.cbIDFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIDFrom.FormattingEnabled = true;
            this.cbIDFrom.Location = new System.Drawing.Point(125, 27);
            this.cbIDFrom.Name = "cbIDFrom";
            this.cbIDFrom.Size = new System.Drawing.Size(118, 21);
            this.cbIDFrom.TabIndex = 0;
            this.cbIDFrom.ValueMember = "MatID";
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Checked = true;
            this.rbAll.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAll.Location = new System.Drawing.Point(591, 4);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(39, 17);
            this.rbAll.TabIndex = 109;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "All";
            this.rbAll.UseVisualStyleBackColor = false;
            this.rbAll.Click += new System.EventHandler(this.rbAll_Click);
            // 
            // btn2Excel
            // 
            this.btn2Excel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn2Excel.Location = new System.Drawing.Point(866, 125);
            this.btn2Excel.Name = "btn2Excel";
            this.btn2Excel.Size = new System.Drawing.Size(104, 31);
            this.btn2Excel.TabIndex = 110;
            this.btn2Excel.Text = "Export in Excel";
            this.btn2Excel.UseVisualStyleBackColor = false;
            this.btn2Excel.Click += new System.EventHandler(this.btn2Excel_Click);
            // 
            // btnFromExl
            // 
            this.btnFromExl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFromExl.Location = new System.Drawing.Point(865, 162);
            this.btnFromExl.Name = "btnFromExl";
            this.btnFromExl.Size = new System.Drawing.Size(104, 31);
            this.btnFromExl.TabIndex = 111;
            this.btnFromExl.Text = "Imp. from Exl";
            this.btnFromExl.UseVisualStyleBackColor = false;
            this.btnFromExl.Click += new System.EventHandler(this.btnFromExl_Click);
            // 
            // cbVat
            // 
            this.cbVat.AutoSize = true;
            this.cbVat.Location = new System.Drawing.Point(866, 32);
            this.cbVat.Name = "cbVat";
            this.cbVat.Size = new System.Drawing.Size(77, 17);
            this.cbVat.TabIndex = 112;
            this.cbVat.Text = "Non-GST";
            this.cbVat.UseVisualStyleBackColor = true;
            this.cbVat.Click += new System.EventHandler(this.cbVat_Click);
            // 
            // lblRows
            // 
            this.lblRows.AutoSize = true;
            this.lblRows.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRows.Location = new System.Drawing.Point(223, 4);
            this.lblRows.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRows.Name = "lblRows";
            this.lblRows.Size = new System.Drawing.Size(37, 13);
            this.lblRows.TabIndex = 113;
            this.lblRows.Text = "Rows";
            // 
            // bViewCh
            // 
            this.bViewCh.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bViewCh.Location = new System.Drawing.Point(866, 227);
            this.bViewCh.Name = "bViewCh";
            this.bViewCh.Size = new System.Drawing.Size(104, 31);
            this.bViewCh.TabIndex = 114;
            this.bViewCh.Text = "View Changes";
            this.bViewCh.UseVisualStyleBackColor = false;
            this.bViewCh.Click += new System.EventHandler(this.bViewCh_Click);
            // 
            // btnCh2Excel
            // 
            this.btnCh2Excel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCh2Excel.Location = new System.Drawing.Point(866, 264);
            this.btnCh2Excel.Name = "btnCh2Excel";
            this.btnCh2Excel.Size = new System.Drawing.Size(104, 45);
            this.btnCh2Excel.TabIndex = 115;
            this.btnCh2Excel.Text = "Changes in Excel";
            this.btnCh2Excel.UseVisualStyleBackColor = false;
            this.btnCh2Excel.Click += new System.EventHandler(this.btnCh2Excel_Click);
            // 
            // btnRep1
            // 
            this.btnRep1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRep1.Location = new System.Drawing.Point(866, 315);
            this.btnRep1.Name = "btnRep1";
            this.btnRep1.Size = new System.Drawing.Size(104, 39);
            this.btnRep1.TabIndex = 116;
            this.btnRep1.Text = "Print Changes";
            this.btnRep1.UseVisualStyleBackColor = false;
            this.btnRep1.Click += new System.EventHandler(this.btnRep1_Click);
            // 
            // frmMarketRates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(982, 652);
            this.ControlBox = false;
            this.Controls.Add(this.btnRep1);
            this.Controls.Add(this.btnCh2Excel);
            this.Controls.Add(this.bViewCh);
            this.Controls.Add(this.lblRows);
            this.Controls.Add(this.cbVat);
            this.Controls.Add(this.btnFromExl);
            this.Controls.Add(this.btn2Excel);
            this.Controls.Add(this.rbAll);
            this.Controls.Add(this.pnlPrint);
            this.Controls.Add(this.btnRep);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.rbMachinery);
            this.Controls.Add(this.rbCarriage);
            this.Controls.Add(this.rbLabour);
            this.Controls.Add(this.rbMat);
            this.Controls.Add(this.cbLoc);
            this.Controls.Add(this.lblLoc);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8F);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "frmMarketRates";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmMarketRates_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMarketRates_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlPrint.ResumeLayout(false);
            this.pnlPrint.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton bBack;
        private System.Windows.Forms.ToolStripButton bSave;
        private System.Windows.Forms.ComboBox cbLoc;
        private System.Windows.Forms.Label lblLoc;
        private System.Windows.Forms.RadioButton rbMat;
        private System.Windows.Forms.RadioButton rbLabour;
        private System.Windows.Forms.RadioButton rbCarriage;
        private System.Windows.Forms.RadioButton rbMachinery;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolStripButton bPrint;
        private System.Windows.Forms.Button btnRep;
        private System.Windows.Forms.Panel pnlPrint;
        private System.Windows.Forms.CheckBox cbAll;
        private System.Windows.Forms.Button btnCancelPrint;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbIDTo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbIDFrom;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.CheckBox cbWide;
        private System.Windows.Forms.Button btn2Excel;
        private System.Windows.Forms.Button btnFromExl;
        private System.Windows.Forms.CheckBox cbVat;
        private System.Windows.Forms.Label lblRows;
        private System.Windows.Forms.Button bViewCh;
        private System.Windows.Forms.Button btnCh2Excel;
        private System.Windows.Forms.Button btnRep1;
    }
}
