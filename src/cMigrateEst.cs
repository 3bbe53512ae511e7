using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cMigrateEst
    {
        public void doMigrateEst(string sDest, string sSour, bool isEsta18)
        {
        }

        public bool openedWithPw(string fileName, string password)
        {
            return false;
        }
    }
}
