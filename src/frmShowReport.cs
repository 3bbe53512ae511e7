using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmShowReport : Form
    {
        public int ItemIN;
        public string locid = "";
        public string locName = "";
        public string idFrom = "";
        public string idTo = "";
        public bool showAll;

        public frmShowReport()
        {
            InitializeComponent();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
