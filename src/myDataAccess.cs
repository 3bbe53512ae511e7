using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class myDataAccess
    {
        public DataTable getSubHeads()
        {
            return new DataTable();
        }

        public DataTable getItems4Add(string groupID)
        {
            return new DataTable();
        }

        public DataTable getItems4AddLike(string itemIDLike, bool byDescription)
        {
            return new DataTable();
        }
    }
}
