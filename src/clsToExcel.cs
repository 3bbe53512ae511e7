using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class clsToExcel
    {
        public void xlEst()
        {
        }

        public void xlJust()
        {
        }

        public void xlMktToXls()
        {
        }

        public void xlNSItems(int mode, long locID)
        {
        }

        public void xlImportItemIDInEst(string workbookName, DataTable dtItems)
        {
        }
    }
}
