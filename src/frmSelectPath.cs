using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmSelectPath : Form
    {
        public bool master;

        public frmSelectPath()
        {
            InitializeComponent();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
