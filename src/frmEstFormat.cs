using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmEstFormat : Form
    {
        public bool blnShow4AddItems;

        public frmEstFormat()
        {
            InitializeComponent();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
