namespace Esta14
{
    partial class frmItemsNew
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
            this.tClose = new System.Windows.Forms.ToolStripButton();
            this.lblItemID = new System.Windows.Forms.Label();
            this.txtItemID = new System.Windows.Forms.TextBox();
            this.lblDescr = new System.Windows.Forms.Label();
            this.txtDescr = new System.Windows.Forms.TextBox();
            this.lblNUnit = new System.Windows.Forms.Label();
            this.txtNUnit = new System.Windows.Forms.TextBox();
            this.lblEUnit = new System.Windows.Forms.Label();
            this.txtEUnit = new System.Windows.Forms.TextBox();
            this.lblRate = new System.Windows.Forms.Label();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSave,
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(570, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tSave
            // 
            this.tSave.Name = "tSave";
            this.tSave.Text = "Save";
            this.tSave.Click += new System.EventHandler(this.tSave_Click);
            // 
            // tClose
            // 
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(40, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // lblItemID
            // 
            this.lblItemID.Location = new System.Drawing.Point(12, 43);
            this.lblItemID.Name = "lblItemID";
            this.lblItemID.Size = new System.Drawing.Size(130, 15);
            this.lblItemID.Text = "DSR No";
            // 
            // txtItemID
            // 
            this.txtItemID.Location = new System.Drawing.Point(150, 40);
            this.txtItemID.Name = "txtItemID";
            this.txtItemID.Size = new System.Drawing.Size(400, 21);
            this.txtItemID.TabIndex = 1;
            // 
            // lblDescr
            // 
            this.lblDescr.Location = new System.Drawing.Point(12, 74);
            this.lblDescr.Name = "lblDescr";
            this.lblDescr.Size = new System.Drawing.Size(130, 15);
            this.lblDescr.Text = "Description";
            // 
            // txtDescr
            // 
            this.txtDescr.Multiline = true;
            this.txtDescr.Location = new System.Drawing.Point(150, 71);
            this.txtDescr.Name = "txtDescr";
            this.txtDescr.Size = new System.Drawing.Size(400, 60);
            this.txtDescr.TabIndex = 2;
            // 
            // lblNUnit
            // 
            this.lblNUnit.Location = new System.Drawing.Point(12, 144);
            this.lblNUnit.Name = "lblNUnit";
            this.lblNUnit.Size = new System.Drawing.Size(130, 15);
            this.lblNUnit.Text = "Per (No. of units)";
            // 
            // txtNUnit
            // 
            this.txtNUnit.Location = new System.Drawing.Point(150, 141);
            this.txtNUnit.Name = "txtNUnit";
            this.txtNUnit.Size = new System.Drawing.Size(400, 21);
            this.txtNUnit.TabIndex = 3;
            // 
            // lblEUnit
            // 
            this.lblEUnit.Location = new System.Drawing.Point(12, 175);
            this.lblEUnit.Name = "lblEUnit";
            this.lblEUnit.Size = new System.Drawing.Size(130, 15);
            this.lblEUnit.Text = "Unit";
            // 
            // txtEUnit
            // 
            this.txtEUnit.Location = new System.Drawing.Point(150, 172);
            this.txtEUnit.Name = "txtEUnit";
            this.txtEUnit.Size = new System.Drawing.Size(400, 21);
            this.txtEUnit.TabIndex = 4;
            // 
            // lblRate
            // 
            this.lblRate.Location = new System.Drawing.Point(12, 206);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(130, 15);
            this.lblRate.Text = "Rate";
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(150, 203);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(400, 21);
            this.txtRate.TabIndex = 5;
            // 
            // frmItemsNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 244);
            this.Controls.Add(this.lblItemID);
            this.Controls.Add(this.txtItemID);
            this.Controls.Add(this.lblDescr);
            this.Controls.Add(this.txtDescr);
            this.Controls.Add(this.lblNUnit);
            this.Controls.Add(this.txtNUnit);
            this.Controls.Add(this.lblEUnit);
            this.Controls.Add(this.txtEUnit);
            this.Controls.Add(this.lblRate);
            this.Controls.Add(this.txtRate);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmItemsNew";
            this.Text = "New Item";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tSave;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.Label lblItemID;
        private System.Windows.Forms.TextBox txtItemID;
        private System.Windows.Forms.Label lblDescr;
        private System.Windows.Forms.TextBox txtDescr;
        private System.Windows.Forms.Label lblNUnit;
        private System.Windows.Forms.TextBox txtNUnit;
        private System.Windows.Forms.Label lblEUnit;
        private System.Windows.Forms.TextBox txtEUnit;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.TextBox txtRate;
    }
}
