/*
 * Form for viewing and editing the discount or enhancement percentage on the current agreement. On
 * load it fills the tenderer heading and the percentage from the first agreement row. Save stays
 * disabled until the box holds text that parses as a number. Saving, whether by the button or when
 * closing with unsaved changes, converts the box text and passes it to
 * cTenderers.updateAgreementDisc. The Reports button closes this form and opens frmAgreedSchd as
 * an MDI child.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    public class frmAgreedRatesP : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton bBack;
        private System.Windows.Forms.Label lblTName;
        private System.Windows.Forms.Label lblNameOfWork;
        private System.Windows.Forms.Label lblHead;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnRep;
        private System.Windows.Forms.TextBox txtDisc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSave;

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
            this.bBack = new System.Windows.Forms.ToolStripButton();
            this.lblTName = new System.Windows.Forms.Label();
            this.lblNameOfWork = new System.Windows.Forms.Label();
            this.lblHead = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRep = new System.Windows.Forms.Button();
            this.txtDisc = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bBack});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(982, 27);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // bBack
            // 
            this.bBack.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bBack.Image = global::Esta14.Properties.Resources.cl2;
            this.bBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bBack.Name = "bBack";
            this.bBack.Size = new System.Drawing.Size(63, 24);
            this.bBack.Text = "Close";
            this.bBack.Click += new System.EventHandler(this.bBack_Click);
            // 
            // lblTName
            // 
            this.lblTName.BackColor = System.Drawing.Color.DarkGray;
            this.lblTName.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTName.Location = new System.Drawing.Point(0, 79);
            this.lblTName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTName.Name = "lblTName";
            this.lblTName.Size = new System.Drawing.Size(976, 27);
            this.lblTName.TabIndex = 27;
            this.lblTName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblNameOfWork
            // 
            this.lblNameOfWork.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNameOfWork.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblNameOfWork.Location = new System.Drawing.Point(57, 27);
            this.lblNameOfWork.Name = "lblNameOfWork";
            this.lblNameOfWork.Size = new System.Drawing.Size(923, 47);
            this.lblNameOfWork.TabIndex = 73;
            // 
            // lblHead
            // 
            this.lblHead.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHead.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblHead.Location = new System.Drawing.Point(0, 27);
            this.lblHead.Name = "lblHead";
            this.lblHead.Size = new System.Drawing.Size(55, 47);
            this.lblHead.TabIndex = 72;
            this.lblHead.Text = "Name of Work";
            this.lblHead.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.DarkSalmon;
            this.btnClose.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(872, 183);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(104, 49);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "C&lose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.bBack_Click);
            // 
            // btnRep
            // 
            this.btnRep.BackColor = System.Drawing.Color.LightGray;
            this.btnRep.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRep.Location = new System.Drawing.Point(872, 146);
            this.btnRep.Name = "btnRep";
            this.btnRep.Size = new System.Drawing.Size(104, 31);
            this.btnRep.TabIndex = 2;
            this.btnRep.Text = "Reports";
            this.btnRep.UseVisualStyleBackColor = false;
            this.btnRep.Click += new System.EventHandler(this.btnRep_Click);
            // 
            // txtDisc
            // 
            this.txtDisc.BackColor = System.Drawing.Color.White;
            this.txtDisc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDisc.ForeColor = System.Drawing.Color.Black;
            this.txtDisc.Location = new System.Drawing.Point(391, 109);
            this.txtDisc.Name = "txtDisc";
            this.txtDisc.Size = new System.Drawing.Size(62, 21);
            this.txtDisc.TabIndex = 0;
            this.txtDisc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDisc.TextChanged += new System.EventHandler(this.txtDisc_TextChanged);
            this.txtDisc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisc_KeyPress);
            this.txtDisc.Validating += new System.ComponentModel.CancelEventHandler(this.txtDisc_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 8F);
            this.label3.Location = new System.Drawing.Point(207, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(172, 13);
            this.label3.TabIndex = 112;
            this.label3.Text = "Enhancement / Discount (%)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.UseMnemonic = false;
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(872, 109);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(104, 31);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmAgreedRatesP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(982, 653);
            this.ControlBox = false;
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtDisc);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnRep);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblNameOfWork);
            this.Controls.Add(this.lblHead);
            this.Controls.Add(this.lblTName);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmAgreedRatesP";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmTenderersRates_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAgreedRatesP_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmAgreedRatesP()
        {
            InitializeComponent();
        }

        private void frmTenderersRates_Load(object sender, EventArgs e)
        {
            try
            {
                getAgreedData();
                cTenderers ct = new cTenderers();
                ct.getEstParams();
                lblNameOfWork.Text = GlobalClass.NameOfWork;
                btnSave.Enabled = false;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "frmTenderersRates_Load");
            }
        }

        private void bBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Lets through only digits, '-', '.' and backspace; their positions aren't checked, so
        /// text like "1-2" can still form and is caught by TextChanged.
        /// </summary>
        private void txtDisc_KeyPress(object sender, KeyPressEventArgs e)
        {
            string test = e.KeyChar.ToString();
            if (!(Char.IsDigit(e.KeyChar)) && (test != "-") && (test != ".") && (test != "\b"))
            {
                e.Handled = true;
            }
        }

        private void txtDisc_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void doSave()
        {
            double dValue = Convert.ToDouble(txtDisc.Text);
            cTenderers ct = new cTenderers();
            ct.updateAgreementDisc(dValue);
        }

        private void getAgreedData()
        {
            try
            {
                cTenderers ct = new cTenderers();
                DataTable dt = ct.getAgreement();

                // An agreement with no rows makes this throw, and the catch below reports it.
                DataRow row = dt.Rows[0];
                lblTName.Text = "Agreement with M/s " + row["Tenderer"].ToString();
                if (row["DiscPerc"] != DBNull.Value)
                {
                    // Shown with two decimals, e.g. 12.5 becomes "12.50".
                    txtDisc.Text = Convert.ToDouble(row["DiscPerc"]).ToString("N2");
                }
                else
                {
                    txtDisc.Text = "";
                }
                // Filling the box above raises TextChanged, which would enable Save for unchanged
                // data, so it is turned off again.
                btnSave.Enabled = false;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "getTendererData");
            }
        }


        private void btnSave_Click(object sender, EventArgs e)
        {
            doSave();
            btnSave.Enabled = false;
        }

        private void frmAgreedRatesP_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An enabled Save button is the only marker of unsaved changes.
            if (btnSave.Enabled)
            {
                var result = MessageBox.Show(this, "Do you want to save changes", "Save", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                // Cancel keeps the form open, Yes saves and then closes, and No closes without
                // saving.
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (result == DialogResult.Yes)
                {
                    doSave();
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = false;
                }
            }
        }

        private void btnRep_Click(object sender, EventArgs e)
        {
            try
            {
                // Close runs FormClosing first, so pending changes get the save prompt before the
                // report form opens.
                Close();
                frmAgreedSchd f3 = new frmAgreedSchd();
                f3.MdiParent = frmMain.ActiveForm;
                f3.Show();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "btnRep_Click");
            }
        }

        private void txtDisc_TextChanged(object sender, EventArgs e)
        {
            double dValue;
            // An empty box, or a lone "-" or ".", is input still being typed, so Save stays off
            // without a message.
            string sText = txtDisc.Text;
            if (sText == "" || sText == "-" || sText == "." || sText == "-.")
            {
                btnSave.Enabled = false;
                return;
            }
            // Resetting the box to "0" re-enters this handler, which parses it and enables Save;
            // the line after the reset then disables it again, so the reset value can't be saved.
            if (!double.TryParse(txtDisc.Text, out dValue))
            {
                MessageBox.Show(this, "Please enter a valid number", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtDisc.Text = "0";
                btnSave.Enabled = false;
            }
            else
            {
                btnSave.Enabled = true;
            }
        }

    }
}
