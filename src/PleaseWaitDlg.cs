using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    public partial class PleaseWaitDlg : Form
    {
        public string msg;
        public volatile bool ShouldCloseNow;

        public PleaseWaitDlg()
        {
            InitializeComponent();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
