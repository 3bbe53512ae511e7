using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmFromExcel : Form
    {
        public bool nsItems;
        public bool matRates;
        public bool matRatesofLoc;
        public long LocID;

        public frmFromExcel()
        {
            InitializeComponent();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
