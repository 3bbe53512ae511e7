using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmML : Form
    {
        public frmML()
        {
            InitializeComponent();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
