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
            frmControlPanel v9_4 = new frmControlPanel();
            v9_4.MdiParent = this;
            v9_4.WindowState = FormWindowState.Maximized;
            v9_4.Show();
        }
    }
}
