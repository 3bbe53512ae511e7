using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmItems4Just : Form
    {
        public frmItems4Just()
        {
            InitializeComponent();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
