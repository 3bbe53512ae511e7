using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Posts (recomputes) the analysis of one item: works out each line's Total from the lines
    /// before it, in SrNo order, and takes the last figure as the item's rate. For an estimate
    /// analysis the rate goes to the item's JustPrice; for a rate-book analysis it goes to the
    /// item's Price when blnPutInMaster is set. Either way it becomes the Price of the analysis
    /// lines that use the item as a component (MatId), so sub-analyses posted first price the
    /// items above them.
    /// Line kinds by OffSetNo (cOffsetNos): below 100 a quantity line, Qty x Price / NUnit
    /// (formula and sub-total lines 30, 44, 45, 60, 70, 80, 90 are left as they are);
    /// 100, 118, 200, 260, 293, 300 a total of what comes before; 91, 110, 119, 120, 180, 210,
    /// 249, 250, 270, 280, 294 a percentage (Equation) of that total, added to it; 400 the
    /// cost of one unit, the total divided by Equation (the analysis unit); 500 and up the
    /// rounding of the rate.
    /// </summary>
    class cPostAnal
    {
        public bool blnEstAnalysis;
        public bool blnPutInMaster;
        public bool blnDoAsk4Master;
        public string tabAnalysis;
        public string tabItems;
        public string tabMaterials;
        public SqlCeConnection cnMaster;
        public SqlCeConnection cnEstimate;

        clsRoundAmt rnd = new clsRoundAmt();

        /// <summary>
        /// subID and occurs select the estimate's copy of the analysis (blnEstAnalysis); a
        /// rate-book analysis has one copy. With bUpdParents the analyses that use the item are
        /// posted again after it.
        /// </summary>
        public void UpdateAnal(int subID, string itemID, int occurs, bool bUpdParents)
        {
            try
            {
                SqlCeConnection cn = blnEstAnalysis ? cnEstimate : cnMaster;
                DataTable dt = new DataTable();
                string strSql = "Select ID, OffSetNo, Qty, Price, NUnit, Equation, RoundOn, Round5, NAUnit From " + tabAnalysis + " Where ItemId = @ItemId ";
                if (blnEstAnalysis)
                {
                    strSql += "And SubID = @SubID And Occurs = @Occurs ";
                }
                strSql += "Order By SrNo";
                using (SqlCeCommand cmd = new SqlCeCommand(strSql, cn))
                {
                    cmd.Parameters.AddWithValue("ItemId", itemID);
                    cmd.Parameters.AddWithValue("SubID", subID);
                    cmd.Parameters.AddWithValue("Occurs", occurs);
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        dt.Load(dr);
                    }
                }
                if (dt.Rows.Count == 0) return;

                double running = 0;
                using (SqlCeCommand cmdUpd = new SqlCeCommand("Update " + tabAnalysis + " Set Total = @Total Where ID = @ID", cn))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["OffSetNo"].Equals(DBNull.Value)) continue;
                        int offSetNo = Convert.ToInt32(dr["OffSetNo"]);
                        int roundOn = dr["RoundOn"].Equals(DBNull.Value) ? 2 : Convert.ToInt32(dr["RoundOn"]);
                        double equation = dr["Equation"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["Equation"]);
                        object total = DBNull.Value;

                        if (offSetNo < 100 && offSetNo != 30 && offSetNo != 44 && offSetNo != 45 && offSetNo != 60
                            && offSetNo != 70 && offSetNo != 80 && offSetNo != 90 && offSetNo != 91)
                        {
                            // A line with no quantity or no price adds nothing.
                            if (!dr["Qty"].Equals(DBNull.Value) && !dr["Price"].Equals(DBNull.Value))
                            {
                                double nUnit = dr["NUnit"].Equals(DBNull.Value) ? 1 : Convert.ToDouble(dr["NUnit"]);
                                if (nUnit == 0) nUnit = 1;
                                double amt = Math.Round(Convert.ToDouble(dr["Qty"]) * Convert.ToDouble(dr["Price"]) / nUnit, roundOn);
                                running = running + amt;
                                total = amt;
                            }
                        }
                        else if (offSetNo == 100 || offSetNo == 118 || offSetNo == 200 || offSetNo == 260 || offSetNo == 293 || offSetNo == 300)
                        {
                            running = Math.Round(running, 2);
                            total = running;
                        }
                        else if (offSetNo == 91 || offSetNo == 110 || offSetNo == 119 || offSetNo == 120 || offSetNo == 180 || offSetNo == 210
                            || offSetNo == 249 || offSetNo == 250 || offSetNo == 270 || offSetNo == 280 || offSetNo == 294)
                        {
                            // Example: 15 on a total of 1000 adds 150.
                            double amt = Math.Round(running * equation / 100, roundOn);
                            running = running + amt;
                            total = amt;
                        }
                        else if (offSetNo == 400)
                        {
                            double divisor = equation;
                            if (divisor == 0) divisor = dr["NAUnit"].Equals(DBNull.Value) ? 1 : Convert.ToDouble(dr["NAUnit"]);
                            if (divisor == 0) divisor = 1;
                            running = Math.Round(running / divisor, 2);
                            total = running;
                        }
                        else if (offSetNo >= 500)
                        {
                            running = doRound(offSetNo, running, !dr["Round5"].Equals(DBNull.Value) && Convert.ToInt32(dr["Round5"]) != 0);
                            total = running;
                        }
                        else
                        {
                            continue;
                        }
                        cmdUpd.Parameters.Clear();
                        cmdUpd.Parameters.AddWithValue("Total", total);
                        cmdUpd.Parameters.AddWithValue("ID", dr["ID"]);
                        cmdUpd.ExecuteNonQuery();
                    }
                }

                postRate(subID, itemID, occurs, running, cn);

                if (bUpdParents)
                {
                    DataTable dtParents = new DataTable();
                    strSql = "Select Distinct ItemId, Occurs From " + tabAnalysis + " Where MatId = @ItemId ";
                    if (blnEstAnalysis)
                    {
                        strSql += "And SubID = @SubID ";
                    }
                    using (SqlCeCommand cmd = new SqlCeCommand(strSql, cn))
                    {
                        cmd.Parameters.AddWithValue("ItemId", itemID);
                        cmd.Parameters.AddWithValue("SubID", subID);
                        using (SqlCeDataReader dr = cmd.ExecuteReader())
                        {
                            dtParents.Load(dr);
                        }
                    }
                    foreach (DataRow dr in dtParents.Rows)
                    {
                        int parentOccurs = dr["Occurs"].Equals(DBNull.Value) ? 1 : Convert.ToInt32(dr["Occurs"]);
                        UpdateAnal(subID, dr["ItemId"].ToString(), parentOccurs, true);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private double doRound(int offSetNo, double amt, bool round5)
        {
            switch (offSetNo)
            {
                case 500:
                    return rnd.RoundedTo50Paisa(amt);
                case 501:
                    return Math.Round(amt, 1);
                case 510:
                    if (amt >= 100) return Math.Round(amt, 0);
                    if (amt >= 10) return rnd.RoundedTo50Paisa(amt);
                    return Math.Round(amt, 2);
                case 530:
                    if (amt >= 10000) return Math.Round(amt / 100, 0) * 100;
                    if (amt >= 1000) return Math.Round(amt / 10, 0) * 10;
                    if (amt >= 100) return Math.Round(amt, 0);
                    if (amt >= 2) return rnd.RoundedTo50Paisa(amt);
                    return rnd.RoundedTo5ps(amt);
                case 600:
                    return round5 ? rnd.RoundedTo5ps(amt) : amt;
                default:
                    return Math.Round(amt, 2);
            }
        }

        /// <summary>
        /// The rate goes to the item and to the analysis lines that use the item as a component.
        /// </summary>
        private void postRate(int subID, string itemID, int occurs, double rate, SqlCeConnection cn)
        {
            string strSql;
            if (blnEstAnalysis)
            {
                strSql = "Update " + tabItems + " Set JustPrice = @Rate Where SubID = @SubID And ItemId = @ItemId And (Occurs = @Occurs Or Occurs Is Null) And GorI = 5";
                using (SqlCeCommand cmd = new SqlCeCommand(strSql, cnEstimate))
                {
                    cmd.Parameters.AddWithValue("Rate", rate);
                    cmd.Parameters.AddWithValue("SubID", subID);
                    cmd.Parameters.AddWithValue("ItemId", itemID);
                    cmd.Parameters.AddWithValue("Occurs", occurs);
                    cmd.ExecuteNonQuery();
                }
                strSql = "Update " + tabAnalysis + " Set Price = @Rate Where SubID = @SubID And MatId = @ItemId";
            }
            else
            {
                if (blnPutInMaster && (!blnDoAsk4Master ||
                    MessageBox.Show("Put the rate " + rate.ToString() + " of " + itemID + " in the rate book?", "UpdateAnal", MessageBoxButtons.YesNo) == DialogResult.Yes))
                {
                    strSql = "Update " + tabItems + " Set Price = @Rate Where ItemId = @ItemId";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSql, cnMaster))
                    {
                        cmd.Parameters.AddWithValue("Rate", rate);
                        cmd.Parameters.AddWithValue("ItemId", itemID);
                        cmd.ExecuteNonQuery();
                    }
                }
                strSql = "Update " + tabAnalysis + " Set Price = @Rate Where MatId = @ItemId";
            }
            using (SqlCeCommand cmd = new SqlCeCommand(strSql, cn))
            {
                cmd.Parameters.AddWithValue("Rate", rate);
                cmd.Parameters.AddWithValue("SubID", subID);
                cmd.Parameters.AddWithValue("ItemId", itemID);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
