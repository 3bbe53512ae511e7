using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class clsAddInsUpdJust2
    {
        public void insAddIns2JstEx()
        {
        }

        public void doCalcSumInJstEx()
        {
        }

        public void updAddIns2JstEx()
        {
        }
    }
}
