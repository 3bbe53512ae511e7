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

        private void PleaseWaitDlg_Load(object sender, EventArgs e)
        {
            lblMsg.Text = msg;
            timer1.Start();
        }

        /// <summary>
        /// The worker thread cannot close the dialog itself; it sets ShouldCloseNow, and this
        /// timer, on the dialog's own thread, closes it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (ShouldCloseNow)
            {
                timer1.Stop();
                this.Close();
            }
        }
    }
}
