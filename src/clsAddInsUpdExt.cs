/*
 * Sums AgreedAmount over the estimate-item rows of the current subID whose GorI is 5, and keeps
 * that sum in a totals sub-head row. insTot2ExtraSubs creates the row through clsAddInsInsUpd with
 * serial "99", PubID "99999950", HGorI 50 and zero quantity. updAddIns2ExtraSubs reruns the sum
 * and writes it into the row with that same PubID and HGorI. The AllTotal field carries the sum
 * from the query to the update, and both public methods show errors in a message box instead of
 * passing them on.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class clsAddInsUpdExt
    {
        string strCmd = "";
        clsAddInsInsUpd cInsUpd = new clsAddInsInsUpd();

        /// <summary>
        /// Set only when the sum is not DBNull, so with no matching rows it keeps its earlier
        /// value, which is 0 on a new instance.
        /// </summary>
        private double AllTotal;
        private void getSR_G_Round()
        {
            try
            {
                // The table name can't be a SQL parameter, so it is joined into the text while
                // subID is bound.
                strCmd = "Select Sum(AgreedAmount) From " + GlobalClass.tableEstItems + " Where SubID= @subID And GorI=5 ";
                using (SqlCeCommand cmdDecTot = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmdDecTot.Parameters.AddWithValue("@subID", GlobalClass.subID);
                    Object retT = cmdDecTot.ExecuteScalar();
                    if (!retT.Equals(DBNull.Value))
                    {
                        AllTotal = Convert.ToDouble(retT);
                    }
                }            
            }
            catch (Exception err)
            {
                throw err;
               
            }
        }

        public void insTot2ExtraSubs()
        {
            try
            {
                cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, //string BoqTable
                GlobalClass.subID, //int SubId, 
                "99", //string SerialNo
                "99999950", //string PubID
                50, //ushort HGorI
                0 //double HQty
                );
                
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "insAddIns2Estimate");
            }
        }

        public void updAddIns2ExtraSubs()   
        {
            try
            {
                getSR_G_Round();
                cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, //string BoqTable
                GlobalClass.subID, //subID
                "99999950", //string PubId
                AllTotal, //double TotalCost
                AllTotal, //double TotalCostM in cummulative terms
                AllTotal, //double ChargeAmt
                AllTotal, //double WNetCost
                AllTotal, //double TenderAmount
                50, //ushort HGorI
                "Total" //string Steam
                );

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "updAddIns2Estimate");
            }
        }

    }
}
