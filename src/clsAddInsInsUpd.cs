using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class clsAddInsInsUpd
    {
        public void insertSHeadTotal(string BoqTable, int SubId, string SerialNo, string PubID, int HGorI, double HQty)
        {
        }

        public void updateSHeadTotal(string BoqTable, int SubId, string PubId, double TotalCost, double TotalCostM, double ChargeAmt, double WNetCost, double TenderAmount, int HGorI, string Steam)
        {
        }

        public bool sheadExists(string BoqTable, int SubId, string PubId)
        {
            return false;
        }

        public void sheadDelete(string BoqTable, int SubId, string PubId)
        {
        }

        public void updateTotAftCI(double AllTotal)
        {
        }

        public void updateTotAftCont(double AllTotal)
        {
        }

        public void updateTotAftDept(double AllTotal)
        {
        }
    }
}
