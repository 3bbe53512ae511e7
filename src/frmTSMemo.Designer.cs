namespace Esta14
{
    partial class frmTSMemo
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
            this.lblTSNo = new System.Windows.Forms.Label();
            this.txtTSNo = new System.Windows.Forms.TextBox();
            this.lblNameOfWork = new System.Windows.Forms.Label();
            this.txtNameOfWork = new System.Windows.Forms.TextBox();
            this.lblWONo = new System.Windows.Forms.Label();
            this.txtWONo = new System.Windows.Forms.TextBox();
            this.lblContNameAdd = new System.Windows.Forms.Label();
            this.txtContNameAdd = new System.Windows.Forms.TextBox();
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
            this.toolStrip1.Size = new System.Drawing.Size(720, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tSave
            // 
            this.tSave.Name = "tSave";
            this.tSave.Size = new System.Drawing.Size(40, 22);
            this.tSave.Text = "Save";
            this.tSave.Click += new System.EventHandler(this.tSave_Click);
            // 
            // tClose
            // 
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(45, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // lblTSNo
            // 
            this.lblTSNo.AutoSize = true;
            this.lblTSNo.Location = new System.Drawing.Point(10, 38);
            this.lblTSNo.Name = "lblTSNo";
            this.lblTSNo.TabIndex = 1;
            this.lblTSNo.Text = "T.S. No.";
            // 
            // txtTSNo
            // 
            this.txtTSNo.Location = new System.Drawing.Point(180, 35);
            this.txtTSNo.ReadOnly = true;
            this.txtTSNo.Name = "txtTSNo";
            this.txtTSNo.Size = new System.Drawing.Size(300, 20);
            this.txtTSNo.TabIndex = 2;
            // 
            // lblNameOfWork
            // 
            this.lblNameOfWork.AutoSize = true;
            this.lblNameOfWork.Location = new System.Drawing.Point(10, 64);
            this.lblNameOfWork.Name = "lblNameOfWork";
            this.lblNameOfWork.TabIndex = 3;
            this.lblNameOfWork.Text = "Name of Work";
            // 
            // txtNameOfWork
            // 
            this.txtNameOfWork.Location = new System.Drawing.Point(180, 61);
            this.txtNameOfWork.Multiline = true;
            this.txtNameOfWork.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNameOfWork.ReadOnly = true;
            this.txtNameOfWork.Name = "txtNameOfWork";
            this.txtNameOfWork.Size = new System.Drawing.Size(500, 50);
            this.txtNameOfWork.TabIndex = 4;
            // 
            // lblWONo
            // 
            this.lblWONo.AutoSize = true;
            this.lblWONo.Location = new System.Drawing.Point(10, 120);
            this.lblWONo.Name = "lblWONo";
            this.lblWONo.TabIndex = 5;
            this.lblWONo.Text = "W.O. No.";
            // 
            // txtWONo
            // 
            this.txtWONo.Location = new System.Drawing.Point(180, 117);
            this.txtWONo.Name = "txtWONo";
            this.txtWONo.Size = new System.Drawing.Size(300, 20);
            this.txtWONo.TabIndex = 6;
            // 
            // lblContNameAdd
            // 
            this.lblContNameAdd.AutoSize = true;
            this.lblContNameAdd.Location = new System.Drawing.Point(10, 146);
            this.lblContNameAdd.Name = "lblContNameAdd";
            this.lblContNameAdd.TabIndex = 7;
            this.lblContNameAdd.Text = "Contractor Name / Address";
            // 
            // txtContNameAdd
            // 
            this.txtContNameAdd.Location = new System.Drawing.Point(180, 143);
            this.txtContNameAdd.Multiline = true;
            this.txtContNameAdd.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtContNameAdd.Name = "txtContNameAdd";
            this.txtContNameAdd.Size = new System.Drawing.Size(500, 60);
            this.txtContNameAdd.TabIndex = 8;
            // 
            // frmTSMemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 219);
            this.Controls.Add(this.lblTSNo);
            this.Controls.Add(this.txtTSNo);
            this.Controls.Add(this.lblNameOfWork);
            this.Controls.Add(this.txtNameOfWork);
            this.Controls.Add(this.lblWONo);
            this.Controls.Add(this.txtWONo);
            this.Controls.Add(this.lblContNameAdd);
            this.Controls.Add(this.txtContNameAdd);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmTSMemo";
            this.Text = "T.S. Memo";
            this.Load += new System.EventHandler(this.frmTSMemo_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tSave;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.Label lblTSNo;
        private System.Windows.Forms.TextBox txtTSNo;
        private System.Windows.Forms.Label lblNameOfWork;
        private System.Windows.Forms.TextBox txtNameOfWork;
        private System.Windows.Forms.Label lblWONo;
        private System.Windows.Forms.TextBox txtWONo;
        private System.Windows.Forms.Label lblContNameAdd;
        private System.Windows.Forms.TextBox txtContNameAdd;
    }
}
