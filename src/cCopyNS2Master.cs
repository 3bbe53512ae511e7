using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cCopyNS2Master
    {
        public void doChkNS2Master()
        {
        }

        public void doCopyNS2Master()
        {
        }
    }
}
