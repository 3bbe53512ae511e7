/*
 * Lists extra-items statements and starts a new one with the next free SubID. It also opens the
 * item forms as MDI children of the same parent. The chosen statement number is handed on through
 * the shared GlobalClass.subID, which is set before each child form is shown.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmExtra : Form
    {
        public frmExtra()
        {
            InitializeComponent();
        }

        private void frmExtra_Load(object sender, EventArgs e)
        {
            loadExtra();
        }

        /// <summary>
        /// Declared internal, so code elsewhere in the assembly can call it to refresh the list.
        /// </summary>
        internal void loadExtra()
        {
            cExtra ce = new cExtra();
            dgExtra.DataSource = ce.getExtraList();
        }

        // A new extra-items statement with its total row; its items are picked from the rate book
        private void tNew_Click(object sender, EventArgs e)
        {
            try
            {
                int subID = 1;
                foreach (DataGridViewRow r in dgExtra.Rows)
                {
                    // The new number is one above the highest SubID listed, starting at 1. For
                    // example, SubIDs 1 and 3 give 4, and an empty grid gives 1.
                    subID = Math.Max(subID, Convert.ToInt32(r.Cells["SubID"].Value) + 1);
                }
                GlobalClass.subID = subID;
                cExtra ce = new cExtra();
                // Stores the statement and adds its total row before the list is reloaded, so the
                // new statement shows up.
                ce.updateExtra(0, subID);
                clsAddInsUpdExt ext = new clsAddInsUpdExt();
                ext.insTot2ExtraSubs();
                loadExtra();

                frmAddDBItems f = new frmAddDBItems();
                f.blnShowExtItems = true;
                f.MdiParent = this.MdiParent;
                f.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tNew_Click");
            }
        }

        // The items of the selected statement
        private void tItems_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgExtra.CurrentRow == null) return;
                // The selected row's SubID is stored globally before frmExtraItems is created.
                GlobalClass.subID = Convert.ToInt32(dgExtra.CurrentRow.Cells["SubID"].Value);
                frmExtraItems f = new frmExtraItems();
                f.MdiParent = this.MdiParent;
                f.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tItems_Click");
            }
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
