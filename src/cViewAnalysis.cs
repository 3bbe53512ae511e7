using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cViewAnalysis
    {
        public DataTable ShowAnalysis(string hierID, bool flag, int occurs)
        {
            return new DataTable();
        }

        public double getNAUnitEst(string itemID)
        {
            return 0;
        }
    }
}
