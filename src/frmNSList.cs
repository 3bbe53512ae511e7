/*
 * Shows the current rate book's user-added items in a read-only grid with a row count, and offers
 * to delete them all after confirmation. Both the load handler and the delete handler end in
 * loadGridView, so the grid and the count are read again from the data each time.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Lists the user-added (NS) items of the current rate book (cEditItem.getItems, SRItem = 0);
    /// Delete All NS removes the user-added rows from every rate book (cDelAllNS.doDelAllNSMaster).
    /// </summary>
    public partial class frmNSList : Form
    {
        public frmNSList()
        {
            InitializeComponent();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmNSList_Load(object sender, EventArgs e)
        {
            try
            {
                cDataGridV dgv = new cDataGridV();
                dgv.doDGWFormat(dataGridView1);
                loadGridView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmNSList_Load");
            }
        }

        private void loadGridView()
        {
            cEditItem eItem = new cEditItem();
            dataGridView1.DataSource = eItem.getItems("", true);
            dataGridView1.Columns["EFDescr"].Width = 400;
            // The count holds no blank row, because AllowUserToAddRows is off in the designer.
            lblRows.Text = "Rows : " + dataGridView1.Rows.Count.ToString();
        }

        private void bDelAllNS_Click(object sender, EventArgs e)
        {
            try
            {
                // No (Button2) is the default button, so pressing Enter does not delete. Any
                // answer other than Yes returns without changing anything.
                DialogResult res = MessageBox.Show(this, "Delete all NS items, materials and locations?", "Delete",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (res != DialogResult.Yes) return;
                cDelAllNS d = new cDelAllNS();
                d.doDelAllNSMaster();
                // The list is reloaded after the delete so the grid and the count show what
                // remains.
                loadGridView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "bDelAllNS_Click");
            }
        }
    }
}
