namespace Esta14
{
    partial class frmTenderers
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
            this.lblHead = new System.Windows.Forms.Label();
            this.lblNameOfWork = new System.Windows.Forms.Label();
            this.dgvTenderers = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEnhance = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSaveRates = new System.Windows.Forms.Button();
            this.rbJust = new System.Windows.Forms.RadioButton();
            this.rbCI = new System.Windows.Forms.RadioButton();
            this.txtCI = new System.Windows.Forms.TextBox();
            this.btnCompare = new System.Windows.Forms.Button();
            this.btnLowest = new System.Windows.Forms.Button();
            this.lblLowest = new System.Windows.Forms.Label();
            this.lblSlots = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabRates = new System.Windows.Forms.TabPage();
            this.tabComp = new System.Windows.Forms.TabPage();
            this.tabLowest = new System.Windows.Forms.TabPage();
            this.dgvRates = new System.Windows.Forms.DataGridView();
            this.dgvComp = new System.Windows.Forms.DataGridView();
            this.dgvLowest = new System.Windows.Forms.DataGridView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTenderers)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabRates.SuspendLayout();
            this.tabComp.SuspendLayout();
            this.tabLowest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLowest)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(982, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tClose
            // 
            this.tClose.Image = global::Esta14.Properties.Resources.cl2;
            this.tClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tClose.Name = "tClose";
            this.tClose.Size = new System.Drawing.Size(63, 22);
            this.tClose.Text = "Close";
            this.tClose.Click += new System.EventHandler(this.tClose_Click);
            // 
            // lblHead
            // 
            this.lblHead.Location = new System.Drawing.Point(0, 27);
            this.lblHead.Name = "lblHead";
            this.lblHead.Size = new System.Drawing.Size(55, 47);
            this.lblHead.TabIndex = 1;
            this.lblHead.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHead.Text = "Name of Work";
            this.lblHead.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNameOfWork
            // 
            this.lblNameOfWork.Location = new System.Drawing.Point(57, 27);
            this.lblNameOfWork.Name = "lblNameOfWork";
            this.lblNameOfWork.Size = new System.Drawing.Size(923, 47);
            this.lblNameOfWork.TabIndex = 2;
            this.lblNameOfWork.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // dgvTenderers
            // 
            this.dgvTenderers.Location = new System.Drawing.Point(0, 80);
            this.dgvTenderers.Name = "dgvTenderers";
            this.dgvTenderers.Size = new System.Drawing.Size(560, 170);
            this.dgvTenderers.TabIndex = 3;
            this.dgvTenderers.AllowUserToAddRows = false;
            this.dgvTenderers.AllowUserToDeleteRows = false;
            this.dgvTenderers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTenderers.ReadOnly = true;
            this.dgvTenderers.MultiSelect = false;
            this.dgvTenderers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTenderers.SelectionChanged += new System.EventHandler(this.dgvTenderers_SelectionChanged);
            this.dgvTenderers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(570, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(650, 80);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(320, 21);
            this.txtName.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(570, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 20);
            this.label2.TabIndex = 6;
            this.label2.Text = "Address";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(650, 106);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(320, 21);
            this.txtAddress.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(570, 132);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "Phone";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(650, 132);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(150, 21);
            this.txtPhone.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(810, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 20);
            this.label4.TabIndex = 10;
            this.label4.Text = "Enhance (+/-) %";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEnhance
            // 
            this.txtEnhance.Location = new System.Drawing.Point(905, 132);
            this.txtEnhance.Name = "txtEnhance";
            this.txtEnhance.Size = new System.Drawing.Size(65, 21);
            this.txtEnhance.TabIndex = 11;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(570, 160);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(95, 28);
            this.btnAdd.TabIndex = 12;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(670, 160);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(95, 28);
            this.btnUpdate.TabIndex = 13;
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(770, 160);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(95, 28);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSaveRates
            // 
            this.btnSaveRates.Location = new System.Drawing.Point(870, 160);
            this.btnSaveRates.Name = "btnSaveRates";
            this.btnSaveRates.Size = new System.Drawing.Size(100, 28);
            this.btnSaveRates.TabIndex = 15;
            this.btnSaveRates.Text = "&Save Rates";
            this.btnSaveRates.UseVisualStyleBackColor = true;
            this.btnSaveRates.Click += new System.EventHandler(this.btnSaveRates_Click);
            // 
            // rbJust
            // 
            this.rbJust.Location = new System.Drawing.Point(570, 194);
            this.rbJust.Name = "rbJust";
            this.rbJust.Size = new System.Drawing.Size(130, 20);
            this.rbJust.TabIndex = 16;
            this.rbJust.Checked = true;
            this.rbJust.Text = "Justified Rates";
            this.rbJust.UseVisualStyleBackColor = true;
            // 
            // rbCI
            // 
            this.rbCI.Location = new System.Drawing.Point(705, 194);
            this.rbCI.Name = "rbCI";
            this.rbCI.Size = new System.Drawing.Size(140, 20);
            this.rbCI.TabIndex = 17;
            this.rbCI.Text = "Cost Index (+/-) %";
            this.rbCI.UseVisualStyleBackColor = true;
            // 
            // txtCI
            // 
            this.txtCI.Location = new System.Drawing.Point(850, 194);
            this.txtCI.Name = "txtCI";
            this.txtCI.Size = new System.Drawing.Size(65, 21);
            this.txtCI.TabIndex = 18;
            // 
            // btnCompare
            // 
            this.btnCompare.Location = new System.Drawing.Point(570, 222);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Size = new System.Drawing.Size(130, 28);
            this.btnCompare.TabIndex = 19;
            this.btnCompare.Text = "&Comparative";
            this.btnCompare.UseVisualStyleBackColor = true;
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // btnLowest
            // 
            this.btnLowest.Location = new System.Drawing.Point(705, 222);
            this.btnLowest.Name = "btnLowest";
            this.btnLowest.Size = new System.Drawing.Size(130, 28);
            this.btnLowest.TabIndex = 20;
            this.btnLowest.Text = "&Lowest Quoted";
            this.btnLowest.UseVisualStyleBackColor = true;
            this.btnLowest.Click += new System.EventHandler(this.btnLowest_Click);
            // 
            // lblLowest
            // 
            this.lblLowest.Location = new System.Drawing.Point(0, 256);
            this.lblLowest.Name = "lblLowest";
            this.lblLowest.Size = new System.Drawing.Size(560, 20);
            this.lblLowest.TabIndex = 21;
            this.lblLowest.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // lblSlots
            // 
            this.lblSlots.Location = new System.Drawing.Point(0, 280);
            this.lblSlots.Name = "lblSlots";
            this.lblSlots.Size = new System.Drawing.Size(982, 20);
            this.lblSlots.TabIndex = 22;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabRates);
            this.tabControl1.Controls.Add(this.tabComp);
            this.tabControl1.Controls.Add(this.tabLowest);
            this.tabControl1.Location = new System.Drawing.Point(0, 302);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(982, 350);
            this.tabControl1.TabIndex = 23;
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabRates
            // 
            this.tabRates.Controls.Add(this.dgvRates);
            this.tabRates.Location = new System.Drawing.Point(4, 22);
            this.tabRates.Name = "tabRates";
            this.tabRates.Size = new System.Drawing.Size(974, 324);
            this.tabRates.TabIndex = 24;
            this.tabRates.Text = "Rates";
            this.tabRates.UseVisualStyleBackColor = true;
            // 
            // tabComp
            // 
            this.tabComp.Controls.Add(this.dgvComp);
            this.tabComp.Location = new System.Drawing.Point(4, 22);
            this.tabComp.Name = "tabComp";
            this.tabComp.Size = new System.Drawing.Size(974, 324);
            this.tabComp.TabIndex = 25;
            this.tabComp.Text = "Comparative Statement";
            this.tabComp.UseVisualStyleBackColor = true;
            // 
            // tabLowest
            // 
            this.tabLowest.Controls.Add(this.dgvLowest);
            this.tabLowest.Location = new System.Drawing.Point(4, 22);
            this.tabLowest.Name = "tabLowest";
            this.tabLowest.Size = new System.Drawing.Size(974, 324);
            this.tabLowest.TabIndex = 26;
            this.tabLowest.Text = "Lowest Quoted";
            this.tabLowest.UseVisualStyleBackColor = true;
            // 
            // dgvRates
            // 
            this.dgvRates.Name = "dgvRates";
            this.dgvRates.TabIndex = 27;
            this.dgvRates.AllowUserToAddRows = false;
            this.dgvRates.AllowUserToDeleteRows = false;
            this.dgvRates.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRates.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // dgvComp
            // 
            this.dgvComp.Name = "dgvComp";
            this.dgvComp.TabIndex = 28;
            this.dgvComp.AllowUserToAddRows = false;
            this.dgvComp.AllowUserToDeleteRows = false;
            this.dgvComp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvComp.ReadOnly = true;
            this.dgvComp.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // dgvLowest
            // 
            this.dgvLowest.Name = "dgvLowest";
            this.dgvLowest.TabIndex = 29;
            this.dgvLowest.AllowUserToAddRows = false;
            this.dgvLowest.AllowUserToDeleteRows = false;
            this.dgvLowest.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLowest.ReadOnly = true;
            this.dgvLowest.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // frmTenderers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(982, 653);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lblSlots);
            this.Controls.Add(this.lblLowest);
            this.Controls.Add(this.btnLowest);
            this.Controls.Add(this.btnCompare);
            this.Controls.Add(this.txtCI);
            this.Controls.Add(this.rbCI);
            this.Controls.Add(this.rbJust);
            this.Controls.Add(this.btnSaveRates);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtEnhance);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvTenderers);
            this.Controls.Add(this.lblNameOfWork);
            this.Controls.Add(this.lblHead);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmTenderers";
            this.Text = "Tenderers (Item Rate)";
            this.Load += new System.EventHandler(this.frmTenderers_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTenderers)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabRates.ResumeLayout(false);
            this.tabComp.ResumeLayout(false);
            this.tabLowest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLowest)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tClose;
        private System.Windows.Forms.Label lblHead;
        private System.Windows.Forms.Label lblNameOfWork;
        private System.Windows.Forms.DataGridView dgvTenderers;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtEnhance;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSaveRates;
        private System.Windows.Forms.RadioButton rbJust;
        private System.Windows.Forms.RadioButton rbCI;
        private System.Windows.Forms.TextBox txtCI;
        private System.Windows.Forms.Button btnCompare;
        private System.Windows.Forms.Button btnLowest;
        private System.Windows.Forms.Label lblLowest;
        private System.Windows.Forms.Label lblSlots;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabRates;
        private System.Windows.Forms.TabPage tabComp;
        private System.Windows.Forms.TabPage tabLowest;
        private System.Windows.Forms.DataGridView dgvRates;
        private System.Windows.Forms.DataGridView dgvComp;
        private System.Windows.Forms.DataGridView dgvLowest;
    }
}
