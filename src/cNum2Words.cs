using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cNum2Words
    {
        public string DoConvert(double amount)
        {
            return "";
        }
    }
}
