/*
 * Imports NS data from another estimate database chosen by the user. Ok checks that the file
 * exists, stores its path in GlobalClass.selectedFile and runs doTryImport. doTryImport finds a
 * password that opens the file, calls cDelFromNS.doInitNS, imports through cAdd2NS and then calls
 * doChkNS2Master; the dialog then closes and frmNSView opens.
 */
using System;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Esta14
{
    public class frmNSExternal : Form
    {
        private IContainer components;
        private Label label3;
        private Button button1;
        private TextBox textBox1;
        private Button btnCancel;
        private Button btnOk;
        private Label label5;
        private OpenFileDialog openFileDialog1;
        private Label label1;
        private Button bInternal;
        private Button bDelAllNS;
        private Button bMissCol;
        /// <summary>
        /// Connection string for the source file, built with whichever password opened it.
        /// </summary>
        string cns = "";
        #region Constructor
        
        public frmNSExternal()
        {
            this.InitializeComponent();
        }
        #endregion
        private void btnCancel_Click(object sender, EventArgs e)
        {
            GlobalClass.selectedFile= "";

            this.Close();
        }

        /// <summary>
        /// Each click appends " (Source Location)" to the label again. Cancelling the file dialog
        /// closes the whole form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                label3.Text = label3.Text + " (Source Location)";
                
                DialogResult result3 = this.openFileDialog1.ShowDialog();
                if (result3 == DialogResult.OK)
                {
                    this.textBox1.Text = this.openFileDialog1.FileName;
                    btnOk.Enabled = true;
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "button1_Click");
            }
        }

        /// <summary>
        /// selectedFile must be set before doTryImport, because openedWithPw builds its test
        /// connection from it. frmNSView opens even after a failed import, since doTryImport
        /// reports its own errors.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                string fName = textBox1.Text;

                if (File.Exists(fName))
                {
                    GlobalClass.selectedFile = fName;
                    if (GlobalClass.selectedFile !="")
                    {
                        doTryImport();
                    }

                    this.Close();

                    frmNSView frmV = new frmNSView();
                    frmV.MdiParent = Form.ActiveForm;
                    frmV.Show();

                }
                else
                {
                    MessageBox.Show(this, "Invalid file name, please try again", "File", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "button1_Click");
            }
        }

        /// <summary>
        /// Any non-empty text enables Ok, and nothing here disables it again; btnOk_Click rechecks
        /// the path.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (!textBox1.Text.Equals(""))
            {
                btnOk.Enabled = true;
            }
        }

        private void frmNSExternal_Load(object sender, EventArgs e)
        {
        }

        #region Update Database

        /// <summary>
        /// Passwords are tried in order and the first one that opens the file is used. If none
        /// works, a message is shown and nothing is imported. doInitNS runs before the source is
        /// read.
        /// </summary>
        private void doTryImport()
        {
            try
            {
                string pw = "";

                if (openedWithPw(GlobalClass.prinodor)) { pw = GlobalClass.prinodor; }
                else if (openedWithPw("<db-password-1>")) { pw = "<db-password-1>"; }
                else if (openedWithPw("<db-password-2>")) { pw = "<db-password-2>"; }
                else if (openedWithPw("<db-password-3>")) { pw = "<db-password-3>"; }

                if (pw.Length>0)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    cDelFromNS cdel = new cDelFromNS();
                    cdel.doInitNS();

                    cns = "Data Source=" + textBox1.Text + ";Persist Security Info=False;Password =" + pw; 

                    cAdd2NS cInsNs = new cAdd2NS();
                    // The last password in the chain marks the file as version "12"; any other
                    // password marks it as "16".
                    cInsNs.EstaVersion = pw.Equals("<db-password-3>") ? "12" : "16";
                    cInsNs.initRowsCount();

                    string[] DataSrc = textBox1.Text.Split('\\');
                    string DataSrcL = DataSrc[DataSrc.Length-1];

                    cCopyNS2Master c2m = new cCopyNS2Master();

                    // The last backslash-separated segment of the path decides the import: TEMPDB,
                    // in any case, goes through doImport1DSRNS with GlobalClass.DSR, and any other
                    // name goes through doImportAllNS.
                    if (DataSrcL.ToUpper().Equals("TEMPDB"))//DSR
                    {
                        cInsNs.doImport1DSRNS(string.Empty, GlobalClass.DSR, cns, false);

                        c2m.doChkNS2Master();
                    }
                    else
                    {
                        cInsNs.doImportAllNS(cns);
                        c2m.doChkNS2Master();
                    }
                    Cursor.Current = Cursors.Default;

                }
                else
                {
                    MessageBox.Show("Failed to open file", "Import", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmNSView_Load");
            }
        }

        /// <summary>
        /// Returns true only if a connection with this password opens; any exception counts as
        /// failure. The connection is disposed at once, so the call only probes the file.
        /// </summary>
        private bool openedWithPw(string pw)
        {
            bool opened = false;

            string cns = "Data Source=" + GlobalClass.selectedFile + ";Persist Security Info=False; Password = " + pw;
            try
            {
                using (SqlCeConnection cnTest = new SqlCeConnection(cns))
                {
                    cnTest.Open();
                }
                opened = true;
            }
            catch (Exception)
            {
            }
            return opened;
        }

        #endregion

        /// <summary>
        /// This handler and the next two run only if their buttons, hidden in InitializeComponent,
        /// are made visible.
        /// </summary>
        private void bInternal_Click(object sender, EventArgs e)
        {
            frmNSInternal Fm = new frmNSInternal();
            Fm.Show();
        }

        private void bDelAllNS_Click(object sender, EventArgs e)
        {
            frmNSList Fm = new frmNSList();
            Fm.Show();
        }

        private void bMissCol_Click(object sender, EventArgs e)
        {
            cAddCols c = new cAddCols();
            c.doAddColMissing();
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent

        /// <summary>
        /// btnOk starts disabled, and Enter and Escape map to Ok and Close. ControlBox false
        /// removes the title-bar close box.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.bInternal = new System.Windows.Forms.Button();
            this.bDelAllNS = new System.Windows.Forms.Button();
            this.bMissCol = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 8F);
            this.label3.Location = new System.Drawing.Point(58, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 73;
            this.label3.Text = "File location";
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(850, 120);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(74, 23);
            this.button1.TabIndex = 72;
            this.button1.Text = "Browse...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.ForeColor = System.Drawing.Color.Black;
            this.textBox1.Location = new System.Drawing.Point(61, 120);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(783, 21);
            this.textBox1.TabIndex = 71;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnCancel.Location = new System.Drawing.Point(830, 149);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 31);
            this.btnCancel.TabIndex = 75;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Font = new System.Drawing.Font("Verdana", 8F);
            this.btnOk.Location = new System.Drawing.Point(724, 149);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(94, 31);
            this.btnOk.TabIndex = 74;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.DarkGray;
            this.label5.Font = new System.Drawing.Font("Verdana", 12F);
            this.label5.Location = new System.Drawing.Point(58, 9);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(866, 28);
            this.label5.TabIndex = 76;
            this.label5.Text = "Select file location";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 8F);
            this.label1.Location = new System.Drawing.Point(58, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(351, 13);
            this.label1.TabIndex = 77;
            this.label1.Text = "File named MASTER / TEMPDB of Esta12/Esta14/Esta16 only";
            // 
            // bInternal
            // 
            this.bInternal.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bInternal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bInternal.Location = new System.Drawing.Point(724, 195);
            this.bInternal.Name = "bInternal";
            this.bInternal.Size = new System.Drawing.Size(74, 23);
            this.bInternal.TabIndex = 78;
            this.bInternal.Text = "Internal";
            this.bInternal.UseVisualStyleBackColor = true;
            this.bInternal.Visible = false;
            this.bInternal.Click += new System.EventHandler(this.bInternal_Click);
            // 
            // bDelAllNS
            // 
            this.bDelAllNS.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bDelAllNS.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDelAllNS.Location = new System.Drawing.Point(830, 195);
            this.bDelAllNS.Name = "bDelAllNS";
            this.bDelAllNS.Size = new System.Drawing.Size(74, 23);
            this.bDelAllNS.TabIndex = 79;
            this.bDelAllNS.Text = "View NS";
            this.bDelAllNS.UseVisualStyleBackColor = true;
            this.bDelAllNS.Visible = false;
            this.bDelAllNS.Click += new System.EventHandler(this.bDelAllNS_Click);
            // 
            // bMissCol
            // 
            this.bMissCol.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bMissCol.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMissCol.Location = new System.Drawing.Point(830, 224);
            this.bMissCol.Name = "bMissCol";
            this.bMissCol.Size = new System.Drawing.Size(134, 23);
            this.bMissCol.TabIndex = 80;
            this.bMissCol.Text = "Add Col Missing";
            this.bMissCol.UseVisualStyleBackColor = true;
            this.bMissCol.Visible = false;
            this.bMissCol.Click += new System.EventHandler(this.bMissCol_Click);
            // 
            // frmNSExternal
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1084, 684);
            this.ControlBox = false;
            this.Controls.Add(this.bMissCol);
            this.Controls.Add(this.bDelAllNS);
            this.Controls.Add(this.bInternal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "frmNSExternal";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmNSExternal_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
