/*
 * Rebuilds the comparison table TendererRatesP, which shows tenderers' rates three to a page.
 * updateTendRates runs the steps in a fixed order. It clears the table, then inserts one copy of
 * the qualifying EstItems rows for each page. It then writes each tenderer's rates into the R1, R2
 * or R3 column of that tenderer's page, and finally computes amounts A1 to A3 from rate, Qty and
 * NUnit. Every command uses the shared connection GlobalClass.cnEstCurrent.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data.SqlClient;

namespace Esta14
{
    class cUpdateCompre
    {
        /// <summary>
        /// The order matters because the rate updates only match rows that doInsertPages has
        /// already inserted. Most steps show their own message box and return, so later steps still
        /// run on whatever the earlier ones left. Only updateContrAmount rethrows, and its error is
        /// reported here.
        /// </summary>
        public void updateTendRates()
        {
            try
            {
                initTenderRates();
                doInsertPages();
                updateTenderRates();
                updateContrAmount();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateTendRates");
            }
        }
        /// <summary>
        /// Gives the tenderers serial numbers 1, 2, 3 and so on in name order. That serial number
        /// alone decides each tenderer's page and rate column, so the ordering here must agree with
        /// the page count from countOfTenders.
        /// </summary>
        private void updateTenderRates()
        {
            try
            {
                long contrId;
                int srNo = 0;
                string sqlStr = "Select ID From Tenderer Order By Name";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlStr, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            contrId = Convert.ToInt64(dr["ID"].ToString());
                            copyContrRates(contrId, ++srNo);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateTenderRates");
            }
        }
        /// <summary>
        /// Only non-null rates are copied, so an item without a rate keeps a null in that
        /// tenderer's column.
        /// </summary>
        private void copyContrRates(long contrID, int srNo)
        {
            try
            {
                string sqlStr = "Select ItemId, Rate From TendererRatesV Where ContractorID = @contrID And Rate is not null";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlStr, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ContrID", contrID);
                    string itemid;
                    double rate;
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            itemid = dr["ItemId"].ToString();
                            rate = Convert.ToDouble(dr["Rate"].ToString());
                            updateContrRate(itemid, rate, srNo);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + contrID.ToString(), "copyContrRates");
            }
        }
        /// <summary>
        /// Writes one rate into the cell chosen by the tenderer's serial number and the item.
        /// </summary>
        private void updateContrRate(String itemid, double rate, int srNo)
        {
            int remainder = 0;
            int pageNo = 0;
            try
            {
                // The page is srNo divided by 3, rounded up, and the remainder picks the column.
                // For srNo 5, the remainder is 2 and the page is (5-2)/3 = 1, plus 1, giving page
                // 2, column R2. For srNo 6, the remainder is 0 and the page is 2, column R3.
                remainder = srNo % 3;
                pageNo = (srNo - remainder)/3;
                if (remainder > 0)
                {
                    pageNo++;
                }
                string sqlStr = "Update TendererRatesP Set ";
                if (remainder == 1)
                {
                    sqlStr += "R1 = @Rate";
                }
                else if (remainder == 2)
                {
                    sqlStr += "R2 = @Rate";
                }
                else if (remainder == 0 || remainder == 3)
                {
                    sqlStr += "R3 = @Rate";
                }
                // If the item has no row on that page, the update matches nothing and no error is
                // raised.
                sqlStr += " Where ItemId = @itemid And Page = @pageNo";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlStr, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ItemId", itemid);
                    cmd.Parameters.AddWithValue("Rate", rate);
                    cmd.Parameters.AddWithValue("pageNo", pageNo);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " SrNo : " + srNo.ToString() + " rem : " + remainder.ToString() +
                    " , page no : " + pageNo.ToString(), "updateContrRate");
            }
        }
        /// <summary>
        /// Loads every row that has at least one non-zero rate, fills in the amount columns in
        /// memory and writes all changed rows back in one da.Update call.
        /// </summary>
        private void updateContrAmount()
        {
            try
            {
                clsRoundAmt rndAmt = new clsRoundAmt();
                double amt1, amt2, amt3, rate1, rate2, rate3, qty, nunit;

                string sqlStr = "Select * From TendererRatesP Where R1 <> 0 Or R2 <> 0 Or R3 <> 0";

                DataSet ds = new DataSet();
                SqlCeCommand cmd = new SqlCeCommand(sqlStr, GlobalClass.cnEstCurrent);
                SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
                // The builder derives the UPDATE command that da.Update uses from the select,
                // which requires TendererRatesP to expose a key column.
                SqlCeCommandBuilder scb = new SqlCeCommandBuilder(da);
                da.Fill(ds, "TendererRatesP");
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Rates are reset for each row so that a null column counts as zero instead of
                    // carrying over the previous row's value.
                    rate1 = 0; rate2 = 0; rate3 = 0;
                    if (!dr["R1"].Equals(DBNull.Value))
                    {
                        rate1 = Convert.ToDouble(dr["R1"]);
                    }
                    if (!dr["R2"].Equals(DBNull.Value))
                    {
                        rate2 = Convert.ToDouble(dr["R2"]);
                    }
                    if (!dr["R3"].Equals(DBNull.Value))
                    {
                        rate3 = Convert.ToDouble(dr["R3"]);
                    }

                    qty = Convert.ToDouble(dr["Qty"]);
                    nunit = Convert.ToDouble(dr["NUnit"]);

                    // Amount is rate times quantity per unit count. For example, rate 250, Qty 12
                    // and NUnit 10 give 300 before rounding by RoundedTo1Paisa.
                    amt1 = (rate1 * qty) / nunit;
                    amt2 = (rate2 * qty) / nunit;
                    amt3 = (rate3 * qty) / nunit;

                    amt1 = rndAmt.RoundedTo1Paisa(amt1);
                    amt2 = rndAmt.RoundedTo1Paisa(amt2);
                    amt3 = rndAmt.RoundedTo1Paisa(amt3);

                    dr["A1"] = amt1;
                    dr["A2"] = amt2;
                    dr["A3"] = amt3;

                    // A zero or missing rate stores a null amount rather than 0.
                    if (rate1 == 0)
                    {
                        dr["A1"] = DBNull.Value;
                    }
                    if (rate2 == 0)
                    {
                        dr["A2"] = DBNull.Value;
                    }
                    if (rate3 == 0)
                    {
                        dr["A3"] = DBNull.Value;
                    }
                }
                da.Update(ds, "TendererRatesP");
                cmd.Dispose();
                da.Dispose();
                scb.Dispose();
            }
            catch (Exception ex)
            {
                // Rethrown so the failure reaches updateTendRates' message box instead of being
                // shown here.
                throw ex;
            }
        }
        private void initTenderRates()
        {
            try
            {
                // Clears all previous results so that pages are rebuilt from scratch on every run.
                string sqlStr = "Delete From TendererRatesP";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlStr, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "initTenderRates");
            }
        }
        private void doInsertPages()
        {
            try
            {
                int pageCount = 1;
                int remainder;
                int contrCount = countOfTenders();
                // Zero to three tenderers give one page. Above that the count is divided by 3 and
                // rounded up, so 7 tenderers give 2 pages plus 1, which is 3.
                if (contrCount > 3)
                {
                    remainder = contrCount % 3;
                    pageCount = (contrCount - remainder) / 3;
                    if (remainder > 0)
                    {
                        pageCount++;
                    }
                }
                for (int page = 1; page <= pageCount; page++)
                {
                    addTenderRatesPaged(page);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doInsertPages");
            }
        }
        private void addTenderRatesPaged(int page)
        {
            try
            {
                // Each call inserts the full qualifying item set again with the page number as a
                // literal, so item rows exist once per page before any rate is written.
                string sqlStr = "Insert Into TendererRatesP(ItemId, Qty, NUnit, Page) Select ItemID, Qty, NUnit, " +
                    page.ToString() + " " + " From EstItems Where Gori in (1,2,3,4, 5)";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlStr, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addTenderRatesPaged");
            }
        }
        private int countOfTenders()
        {
            object obj;
            int retVal = 0;
            try
            {
                string sqlStr = "Select Count(*) cnt From Tenderer";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlStr, GlobalClass.cnEstCurrent))
                {
                    obj = cmd.ExecuteScalar();
                }
                // If the count fails, 0 is returned and doInsertPages builds a single page.
                retVal = Convert.ToInt16(obj.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "countOfTenders");
            }
            return retVal;
        }
    }
}
