using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cCopyRate2Est
    {
        public void CopyItemRate2Est()
        {
        }

        public void CopyMatRates()
        {
        }

        public void doUpdateTotals()
        {
        }

        public void updateDsrInEst()
        {
        }
    }
}
