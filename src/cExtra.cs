using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cExtra
    {
        public DataTable getExtraList()
        {
            return new DataTable();
        }

        public void updateExtra(double amount, int subID)
        {
        }
    }
}
