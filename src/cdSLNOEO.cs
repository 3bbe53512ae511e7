using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cdSLNOEO
    {
        public void makeSlNoWo()
        {
        }
    }
}
