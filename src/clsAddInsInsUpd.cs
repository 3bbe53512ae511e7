using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Inserts, updates and deletes the head-total rows (SortID 999999xx, GorI 9 to 95) of an
    /// items table of the current estimate, and keeps the totals after each add-in step in
    /// EstNames.
    /// </summary>
    class clsAddInsInsUpd
    {
        /// <summary>
        /// Adds an empty head row: SerialNo goes to GroupID, PubID to SortID, HGorI to GorI and
        /// the add-in type in HQty to cType. ItemNo is GorI times 100000 as in cEstSubTotals.
        /// </summary>
        public void insertSHeadTotal(string BoqTable, int SubId, string SerialNo, string PubID, int HGorI, double HQty)
        {
            try
            {
                string strCmd = "Insert Into " + BoqTable + " (SubID, GroupID, GorI, ItemNo, Special, SortID, HUnit, LeadType, cType, ";
                strCmd += "L1Amount, OriginalAmount, JustAmount, AhrAlrJustAmount, AgreedAmount, QuotAmount) ";
                strCmd += "Values (@SubID, @GroupID, @GorI, @ItemNo, 1, @SortID, @HUnit, 0, @cType, 0, 0, 0, 0, 0, 0)";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", SubId);
                    cmd.Parameters.AddWithValue("GroupID", SerialNo);
                    cmd.Parameters.AddWithValue("GorI", HGorI);
                    cmd.Parameters.AddWithValue("ItemNo", HGorI * 100000);
                    cmd.Parameters.AddWithValue("SortID", PubID);
                    cmd.Parameters.AddWithValue("HUnit", PubID + "." + HGorI);
                    cmd.Parameters.AddWithValue("cType", (int)HQty);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "insertSHeadTotal");
            }
        }

        /// <summary>
        /// Writes the amounts and the description of the head row of SubId and PubId: TotalCost
        /// to L1Amount and OriginalAmount, TotalCostM to JustAmount, ChargeAmt to
        /// AhrAlrJustAmount, WNetCost to AgreedAmount and TenderAmount to QuotAmount, as
        /// cEstSubTotals.updateSHeadTotal does. A missing row is not created.
        /// </summary>
        public void updateSHeadTotal(string BoqTable, int SubId, string PubId, double TotalCost, double TotalCostM, double ChargeAmt, double WNetCost, double TenderAmount, int HGorI, string Steam)
        {
            try
            {
                string strCmd = "Update " + BoqTable + " Set L1Amount = @TotalCost, OriginalAmount = @TotalCost, ";
                strCmd += "JustAmount = @TotalCostM, AhrAlrJustAmount = @ChargeAmt, AgreedAmount = @WNetCost, ";
                strCmd += "QuotAmount = @TenderAmount, HUnit = @HUnit, EBDescr = @Steam, EFDescr = @Steam ";
                strCmd += "Where SubID = @SubID And SortID = @SortID";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", SubId);
                    cmd.Parameters.AddWithValue("SortID", PubId);
                    cmd.Parameters.AddWithValue("TotalCost", TotalCost);
                    cmd.Parameters.AddWithValue("TotalCostM", TotalCostM);
                    cmd.Parameters.AddWithValue("ChargeAmt", ChargeAmt);
                    cmd.Parameters.AddWithValue("WNetCost", WNetCost);
                    cmd.Parameters.AddWithValue("TenderAmount", TenderAmount);
                    cmd.Parameters.AddWithValue("HUnit", PubId + "." + HGorI);
                    cmd.Parameters.AddWithValue("Steam", Steam);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateSHeadTotal");
            }
        }

        public bool sheadExists(string BoqTable, int SubId, string PubId)
        {
            bool found = false;
            try
            {
                string strCmd = "Select Count(*) From " + BoqTable + " Where SubID = @SubID And SortID = @SortID";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", SubId);
                    cmd.Parameters.AddWithValue("SortID", PubId);
                    found = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "sheadExists");
            }
            return found;
        }

        public void sheadDelete(string BoqTable, int SubId, string PubId)
        {
            try
            {
                string strCmd = "Delete From " + BoqTable + " Where SubID = @SubID And SortID = @SortID";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", SubId);
                    cmd.Parameters.AddWithValue("SortID", PubId);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "sheadDelete");
            }
        }

        /// <summary>
        /// The total after the cost index (P&amp;M) step, read by the reports as EstNames.TotAftCI.
        /// </summary>
        public void updateTotAftCI(double AllTotal)
        {
            updateEstNamesTotal("TotAftCI", AllTotal);
        }

        /// <summary>
        /// The total after contingencies, EstNames.TotAftCont.
        /// </summary>
        public void updateTotAftCont(double AllTotal)
        {
            updateEstNamesTotal("TotAftCont", AllTotal);
        }

        /// <summary>
        /// The total after the departmental charges, EstNames.TotAftDept.
        /// </summary>
        public void updateTotAftDept(double AllTotal)
        {
            updateEstNamesTotal("TotAftDept", AllTotal);
        }

        private void updateEstNamesTotal(string column, double AllTotal)
        {
            try
            {
                string strCmd = "Update EstNames Set " + column + " = @AllTotal";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("AllTotal", AllTotal);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "update" + column);
            }
        }
    }
}
