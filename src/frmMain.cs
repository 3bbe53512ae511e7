/*
 * Runs as a maximized MDI container window and, on load, opens frmControlPanel maximized inside it
 * as its child window.
 */
using System;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            frmControlPanel f = new frmControlPanel();
            f.MdiParent = this;
            f.WindowState = FormWindowState.Maximized;
            f.Show();
        }
    }
}
