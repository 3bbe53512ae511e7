using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cJustByPerc
    {
        public void doJustByPerc(double perc, bool just2Agreed)
        {
        }
    }
}
