using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Copy To (GlobalClass.export true): copies the current estimate file into a folder chosen
    /// with frmSelFolder. Copy From (export false): copies an estimate file chosen from such a
    /// folder into the folder of the current estimate.
    /// </summary>
    public partial class frmSelectPath : Form
    {
        public bool master;

        private string sFolder = "";

        public frmSelectPath()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The folder of the current estimate: the one its connection names, or the estimate
        /// folder of the rate book when none is open.
        /// </summary>
        private string currentFolder()
        {
            string ds = new SqlCeConnection(GlobalClass.cnsEstCurrent).DataSource;
            if (GlobalClass.estName.Equals("") || ds.Equals("")) return GlobalClass.EstPath;
            return Path.GetDirectoryName(ds);
        }

        private void frmSelectPath_Load(object sender, EventArgs e)
        {
            if (GlobalClass.export)
            {
                this.Text = "Copy To";
                txtEst.Text = GlobalClass.estName;
            }
            else
            {
                this.Text = "Copy From";
            }
        }

        private void tFolder_Click(object sender, EventArgs e)
        {
            try
            {
                frmSelFolder fsf = new frmSelFolder();
                fsf.ShowDialog(this);
                if (fsf.sPath.Equals("")) return;

                sFolder = GlobalClass.DBPath + "\\" + fsf.sPath;
                txtPath.Text = sFolder;

                DataTable dt = new DataTable();
                dt.Columns.Add("Estimate");
                foreach (string f in Directory.GetFiles(sFolder))
                {
                    dt.Rows.Add(Path.GetFileName(f));
                }
                dgFiles.DataSource = dt;
                dgFiles.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tFolder_Click");
            }
        }

        private void dgFiles_SelectionChanged(object sender, EventArgs e)
        {
            if (!GlobalClass.export && dgFiles.CurrentRow != null)
            {
                txtEst.Text = dgFiles.CurrentRow.Cells[0].Value.ToString();
            }
        }

        private void tCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (sFolder.Equals("") || txtEst.Text.Equals("")) return;

                string fSource, fDest;
                if (GlobalClass.export)
                {
                    fSource = currentFolder() + "\\" + txtEst.Text;
                    fDest = sFolder + "\\" + txtEst.Text;
                }
                else
                {
                    fSource = sFolder + "\\" + txtEst.Text;
                    fDest = currentFolder() + "\\" + txtEst.Text;
                }

                if (File.Exists(fDest))
                {
                    DialogResult dr = MessageBox.Show(this, txtEst.Text + " exists in the destination folder, overwrite it", "Copy",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.Yes) return;
                }
                // The current estimate's connection is closed while its file is copied, so the
                // copy holds all that was written through it; it is opened again afterwards.
                bool wasOpen = GlobalClass.cnEstCurrent.State == ConnectionState.Open;
                if (wasOpen) GlobalClass.cnEstCurrent.Close();
                try
                {
                    File.Copy(fSource, fDest, true);
                }
                finally
                {
                    if (wasOpen) GlobalClass.cnEstCurrent.Open();
                }

                MessageBox.Show(this, txtEst.Text + " copied to " + (GlobalClass.export ? sFolder : currentFolder()), "Copy",
                   MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tCopy_Click");
            }
        }

        /// <summary>
        /// The control panel closes the current estimate's connection for Copy From; once this
        /// screen is done, the current estimate is open again.
        /// </summary>
        private void frmSelectPath_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!GlobalClass.estName.Equals("") && GlobalClass.cnEstCurrent.State == ConnectionState.Closed
                && File.Exists(GlobalClass.cnEstCurrent.DataSource))
            {
                cdOpenConn cdOP = new cdOpenConn();
                cdOP.openCurrentEstConnection();
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
