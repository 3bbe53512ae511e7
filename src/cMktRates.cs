using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cMktRates
    {
        public DataTable getLocations()
        {
            return new DataTable();
        }

        public DataTable getMarketRates(long locID, byte typ)
        {
            return new DataTable();
        }

        public DataTable getChangeRates(long locID)
        {
            return new DataTable();
        }

        public void updateMktPrice(long locID, string matID, double mktPrice, double bp, double discount, double ed, double vat)
        {
        }
    }
}
