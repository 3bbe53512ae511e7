/*
 * Totals the material quantities needed by the current sub's bill items. The three materials
 * tables are first reset to zero Qty. Then each bill row of GlobalClass.subID with GorI = 5 and a
 * non-blank ItemId is expanded through its analysis rows, multiplying quantities down each level
 * until plain materials are reached and added into a materials table. Before each expansion the
 * analysis/materials table pair is chosen by setting GlobalClass.tableAnalysis and
 * GlobalClass.tableMaterials, which MatLab1 and UpdateQty then read. chainItems holds the items on
 * the current recursion path, so a self-referencing analysis stops instead of recursing forever.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cBillMatLab
    {
        // Items on the current sub-analysis chain in MatLab1.
        private HashSet<string> chainItems = new HashSet<string>();

        /// <summary>
        /// Reset has to come before accumulation. UpdateQty adds onto the stored Qty, so calling
        /// CalcMatLab again without InitML would add every amount a second time.
        /// </summary>
        public void doBillMat_Lab()
        {
            try
            {
                InitML();
                CalcMatLab();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doBillMat_Lab");
            }
        }

        /// <summary>
        /// Zeroes Qty on every row of the three materials tables, not only the current sub's rows.
        /// The empty sql only creates the command, and each CommandText replaces it.
        /// </summary>
        private void InitML()
        {
            try
            {
                string sql = "";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.CommandText = "Update EstMaterials Set Qty = 0 ";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "Update ExtMaterials Set Qty = 0 ";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "Update SubsMaterials Set Qty = 0 ";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "InitML");
            }
        }

        private void CalcMatLab()
        {
            try
            {
                string sItemId;
                double dQty;
                Int16 iItemIn;
                int iFromSubId;
                // Blank or whitespace-only ItemIds are filtered out in SQL, so MatLab1 never
                // receives an empty root item.
                string sql = "Select ItemIn, ItemId, Qty, FromSubID From BillsItems WHERE SubId = @SubID And GorI = 5 And LTrim(RTrim(ItemId)) <> ''";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            sItemId = dr["ItemId"].ToString();
                            // Each column goes through ToString before conversion, so a DBNull
                            // becomes an empty string that Convert rejects with a FormatException.
                            // The catch below then ends the loop, and the remaining rows are not
                            // processed.
                            iItemIn = Convert.ToInt16(dr["ItemIn"].ToString());
                            dQty = Convert.ToDouble(dr["Qty"].ToString());
                            iFromSubId = Convert.ToInt32(dr["FromSubID"].ToString());
                            // An ItemIn other than 1, 2 or 3 leaves the table names as set for the
                            // previous row, or, for the first row, as they were before this call.
                            if (iItemIn.Equals(1))
                            {
                                GlobalClass.tableAnalysis = "EstAnalysis";
                                GlobalClass.tableMaterials = "EstMaterials";
                            }
                            else if (iItemIn.Equals(2))
                            {
                                GlobalClass.tableAnalysis = "ExtAnalysis";
                                GlobalClass.tableMaterials = "ExtMaterials";
                            }
                            else if (iItemIn.Equals(3))
                            {
                                GlobalClass.tableAnalysis = "SubsAnalysis";
                                GlobalClass.tableMaterials = "SubsMaterials";
                            }
                            // FromSubID, not GlobalClass.subID, is passed on, so analysis lookups
                            // and material updates are made under the sub the item came from.
                            MatLab1(sItemId, dQty, iFromSubId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "CalcMatLab");
            }
        }

        /// <summary>
        /// Expands one item's analysis under fromSubID for the requested qty, recursing into
        /// sub-analysis rows and sending material rows to UpdateQty.
        /// </summary>
        private void MatLab1(string itemid, double qty, int fromSubID)
        {
            // HashSet.Add returns false when the item is already on the current path, so a cycle
            // such as A, B, A stops at the second A. Because the finally block removes the item
            // again, an item reached through two separate branches is expanded once per branch.
            if (!chainItems.Add(itemid))
            {
                return;
            }
            try
            {
                cViewAnalysis cobja = new cViewAnalysis();
                // anAUnit is the divisor that turns the requested qty into multiples of the
                // analysed unit in the ratio below.
                double anAUnit = cobja.getNAUnitEst(itemid);
                int offsetNo = 0;
                // Only rows whose OffsetNo is in this list are read; rows with any other offset
                // add nothing.
                string sql = "Select * From " + GlobalClass.tableAnalysis +
                " Where SubID = @SubID And ItemId = @itemid And Offsetno in (1, 2, 3, 4, 5, 20, 21, 22, 27, 28, 31, 32, 33, 34, 35, 36, 37, 38, 255)";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubId", fromSubID);
                    cmd.Parameters.AddWithValue("itemid", itemid);
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            offsetNo = Convert.ToInt16(dr["OffsetNo"].ToString());
                            string matID = dr["Matid"].ToString();
                            double NUnit, lexp, CQty;
                            // A null or empty Qty counts as zero, so that row adds nothing, though
                            // a sub-analysis row is still expanded with a zero quantity.
                            if (dr["Qty"].Equals(System.DBNull.Value) || dr["Qty"].Equals(string.Empty))
                            {
                                CQty = 0;
                            }
                            else
                            {
                                CQty = Convert.ToDouble(dr["Qty"].ToString());
                            }
                            NUnit = Convert.ToDouble(dr["NUnit"].ToString());
                            // A zero NUnit is treated as 1 so the division below never divides by
                            // zero.
                            NUnit = NUnit == 0 ? 1 : NUnit;
                            // Example: CQty 10, NUnit 2, requested qty 3 and anAUnit 6 give (10 /
                            // 2) * (3 / 6) = 2.5. A result such as 0.123456 is then rounded to
                            // 0.1235.
                            lexp = ((CQty / NUnit) * (qty / anAUnit));
                            lexp = Math.Round(lexp, 4);
                            // These offsets refer to sub-analyses, so their MatID is expanded
                            // again with the scaled quantity. An item already on the current chain
                            // is not expanded again. Each level rounds
                            // to 4 decimal places.
                            if ((offsetNo.Equals(4) || offsetNo.Equals(22) || offsetNo.Equals(255) ||
                                offsetNo.Equals(20) || offsetNo.Equals(21) || offsetNo.Equals(27) || offsetNo.Equals(28) ||
                                offsetNo.Equals(31) || offsetNo.Equals(32) || offsetNo.Equals(33) || offsetNo.Equals(34) ||
                                offsetNo.Equals(35) || offsetNo.Equals(36) || offsetNo.Equals(37) || offsetNo.Equals(38))
                                )
                            {
                                MatLab1(matID, lexp, fromSubID);
                            }
                            else
                            {
                                // Rows outside the sub-analysis offsets are materials, and their
                                // scaled quantity is added into the chosen materials table.
                                UpdateQty(matID, lexp, fromSubID);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "MatLab1");
            }
            finally
            {
                // Runs on success and on failure alike, so the item leaves the path before control
                // returns to the caller's loop.
                chainItems.Remove(itemid);
            }
        }

        /// <summary>
        /// Adds Qty onto the existing value of the matching row. When no row has this SubID and
        /// MatID, the update affects nothing and no error is reported.
        /// </summary>
        public void UpdateQty(string MatId, double Qty, int fromSubID)
        {
            try
            {
                string sql;
                sql = "UPDATE " + GlobalClass.tableMaterials + " SET Qty = Qty + @Qty " +
                    "WHERE (SubID = @SubID And MatID = @MatID)";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubId", fromSubID);
                    cmd.Parameters.AddWithValue("MatID", MatId);
                    cmd.Parameters.AddWithValue("Qty", Qty);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "UpdateQty");
            }
        }

    }
}
