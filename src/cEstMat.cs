/*
 * Reads and rewrites material rates for the current sub-estimate (GlobalClass.subID) and copies
 * rate and lead values into the analysis table. Every statement runs on the shared
 * GlobalClass.cnEstCurrent connection, which must already be open: the ExecuteNonQuery and reader
 * calls do not open it themselves. The query methods fill DataTables, and the update methods write
 * one material, apply a percentage change to all materials, or carry every material across to
 * analysis in one pass. DistrbLeadInAnal first copies lead from the estimate items table into
 * analysis PQty, then spreads each PQty over fixed offset bands. Each method catches its own
 * exceptions and shows the message in a message box instead of rethrowing.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    class cEstMat
    {
        #region PUBLIC METHODS
        /// <summary>
        /// Returns only materials with Special = 0 for the current SubID, in MatID order, with just
        /// the price and unit columns. If anything fails, the message is shown and the DataTable is
        /// still returned rather than null.
        /// </summary>
        public DataTable getEstMaterialsXls()
        {
            DataTable dt = new DataTable();
            try
            {
                string Sql = "";
                Sql = Sql + "SELECT MatID, MatName, OriginalPrice, JustPrice, NUnit, Unit ";
                Sql = Sql + "FROM " + GlobalClass.tableMaterials;
                Sql = Sql + " Where SubId = @SubID ";
                Sql = Sql + " And Special = 0";
                Sql = Sql + " Order By MatID";

                using (var cmd2 = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd2.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd2))
                    {
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "getEstMaterialsXls"); }

            return dt;
        }

        /// <summary>
        /// A typeNo of 0 means no Type filter. Any other value limits the rows to that Type. The
        /// value is appended as text, and a byte always renders as plain digits. Special &lt;= 0
        /// also admits rows with a negative Special, unlike the export query above, and rows are
        /// sorted by Cat1 and Special before MatID.
        /// </summary>
        public DataTable getEstMaterials(byte typeNo)
        {
            DataTable dt = new DataTable();
            try
            {
                string Sql = "";
                Sql = Sql + "SELECT MatID, MatName, OriginalPrice, ";
                Sql = Sql + "JustPrice, NUnit, Unit, Type, DeptSupply, ";
                // The CASE expressions return HL and Wastage only for Type 5, Exl only for Type 2
                // and Lead only for Type 4. For example, a Type 2 row shows a null HL even if the
                // stored column holds a value. LeadUnit is returned for every type.
                Sql = Sql + "Case Type When 5 then HL Else Null End HL, ";                //Only for Type 5 materials  
                Sql = Sql + "Case Type When 5 then Wastage Else Null End Wastage, ";      //Only for Type 5 materials  
                Sql = Sql + "Case Type When 2 then Exl Else Null End Exl, ";              //Only for Type 2 materials  
                Sql = Sql + "Case Type When 4 then Lead Else Null End Lead, LeadUnit, ";  //Only for Type 4 materials  
                Sql = Sql + "BP, Discount, ED, VAT, Cat ";
                Sql = Sql + "FROM " + GlobalClass.tableMaterials;
                Sql = Sql + " Where SubId = @SubID ";
                if (typeNo != 0)
                {
                    Sql = Sql + " And Type = " + typeNo.ToString();
                }
                Sql = Sql + " And Special <= 0";
                Sql = Sql + " Order By Cat1, Special, MatID";

                using (var cmd2 = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd2.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd2))
                    {
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "getEstMaterials"); }

            return dt;
        }

        /// <summary>
        /// Overwrites all editable rate fields of one material in the current SubID, and MktPrice
        /// is stored as JustPrice. A MatID that has no row in the current SubID updates nothing and
        /// raises no error.
        /// </summary>
        public void UpdateMarketRate(string MatId, Double MktPrice, Double exl, Double HL,
            Double Wastage, Double lead, Boolean deptSupply, Double BP, Double Discount, Double ED, Double VAT)
        {
            try
            {
                string Sql = "";
                Sql = Sql + "UPDATE " + GlobalClass.tableMaterials + " SET JustPrice = @MktPrice, Lead = @Lead, ";
                Sql = Sql + "exl = @exl, HL = @HL, Wastage = @Wastage, deptSupply = @deptSupply, ";
                Sql = Sql + "BP = @BP, Discount = @Discount, ED = @ED, VAT = @VAT ";
                Sql = Sql + "WHERE (SubID = @SubId And MatID = @MatID)";

                using (var cmd2 = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd2.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd2.Parameters.AddWithValue("MatID", MatId);
                    cmd2.Parameters.AddWithValue("MktPrice", MktPrice);
                    cmd2.Parameters.AddWithValue("exl", exl);
                    cmd2.Parameters.AddWithValue("HL", HL);
                    cmd2.Parameters.AddWithValue("Wastage", Wastage);
                    cmd2.Parameters.AddWithValue("lead", lead);
                    cmd2.Parameters.AddWithValue("deptSupply", deptSupply);
                    cmd2.Parameters.AddWithValue("BP", BP);
                    cmd2.Parameters.AddWithValue("Discount", Discount);
                    cmd2.Parameters.AddWithValue("ED", ED);
                    cmd2.Parameters.AddWithValue("VAT", VAT);
                    cmd2.ExecuteNonQuery();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "UpdateMarketRate"); }
        }

        /// <summary>
        /// Changes JustPrice and the BP, Discount, ED and VAT fields of one material. Lead, exl,
        /// HL, Wastage and deptSupply keep their stored values.
        /// </summary>
        public void UpdateMarketRateMaha(string MatId, Double BP, Double Discount, Double ED, Double VAT)
        {
            try
            {
                string Sql = "";
                Sql = Sql + "UPDATE " + GlobalClass.tableMaterials + " SET JustPrice = @VAT,";
                Sql = Sql + "BP = @BP, Discount = @Discount, ED = @ED, VAT = @VAT ";
                Sql = Sql + "WHERE (SubID = @SubId And MatID = @MatID)";

                using (var cmd2 = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd2.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd2.Parameters.AddWithValue("MatID", MatId);
                    cmd2.Parameters.AddWithValue("BP", BP);
                    cmd2.Parameters.AddWithValue("Discount", Discount);
                    cmd2.Parameters.AddWithValue("ED", ED);
                    cmd2.Parameters.AddWithValue("VAT", VAT);

                    cmd2.ExecuteNonQuery();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "UpdateMarketRate"); }
        }

        /// <summary>
        /// Rebases JustPrice and BP on OriginalPrice for every material row of the current SubID.
        /// There is no Special filter, so special rows are included. A row with a null
        /// OriginalPrice gets null in both columns, because SQL arithmetic with null yields null.
        /// </summary>
        public void UpdateMarketRatePerc(Double perc)
        {
            try
            {
                string Sql = "";
                // Turns a percentage into a multiplier. For example, perc 10 gives P = 1.1, so an
                // OriginalPrice of 200 becomes 220. perc 0 gives 1.0, which resets both columns to
                // OriginalPrice, and perc -5 gives 0.95.
                Double P = 1 + (perc * 0.01);
                Sql = Sql + "UPDATE " + GlobalClass.tableMaterials + " SET JustPrice = OriginalPrice * @P, BP = OriginalPrice * @P ";
                Sql = Sql + "WHERE SubID = @SubId ";

                using (var cmd2 = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd2.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd2.Parameters.AddWithValue("P", P);
                    cmd2.ExecuteNonQuery();

                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "UpdateMarketRatePerc"); }
        }

        /// <summary>
        /// Walks the current SubID's Special = 0 materials and hands each row's rates to
        /// UpdateMarketRateinAnal1. The reader stays open on the same connection while each update
        /// runs. Null rate columns are sent as 0. A null Type makes Convert.ToByte throw, and the
        /// catch then ends the pass at that row; rows already processed stay updated.
        /// </summary>
        public void UpdateMarketRateinAnal()
        {
            try
            {
                string MatId;
                Double MktPrice, exl, HL, Wastage, lead;
                bool deptSupply;
                byte type = 0;

                string Sql;
                // Only the current SubID is read, and the update it calls also restricts writes
                // to the current SubID.
                Sql = "Select * From " + GlobalClass.tableMaterials + " Where SubID = @SubID And Special=0";
                using (SqlCeCommand cmd = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                using (var mySQLReader = cmd.ExecuteReader())
                {
                    while (mySQLReader.Read())
                    {
                        MatId = mySQLReader["MatID"].ToString();
                        type = Convert.ToByte(mySQLReader["Type"]);
                        lead = ((mySQLReader["lead"].Equals(DBNull.Value)) ? 0 : Convert.ToDouble(mySQLReader["lead"]));
                        MktPrice = (mySQLReader["JustPrice"].Equals(DBNull.Value)) ? 0 : Convert.ToDouble(mySQLReader["JustPrice"]);
                        exl = (mySQLReader["exl"].Equals(DBNull.Value)) ? 0 : Convert.ToDouble(mySQLReader["exl"]);
                        HL = (mySQLReader["HL"].Equals(DBNull.Value)) ? 0 : Convert.ToDouble(mySQLReader["HL"]);
                        Wastage = (mySQLReader["Wastage"].Equals(DBNull.Value)) ? 0 : Convert.ToDouble(mySQLReader["Wastage"]);
                        // A null deptSupply is treated as false, which later selects OffsetNo 5
                        // rather than 6 for Type 5 materials.
                        deptSupply = (!mySQLReader["deptSupply"].Equals(DBNull.Value)) && Convert.ToBoolean(mySQLReader["deptSupply"]);
                        UpdateMarketRateinAnal1(MatId, MktPrice, exl, HL, Wastage, lead, deptSupply, type);
                    }
                }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "UpdateMarketRate"); }

        }

        /// <summary>
        /// Runs two separate updates on the analysis table. The first matches rows by MatID and
        /// writes price, Exl, HL and Wastage. The second matches rows by ItemID and writes the lead
        /// into PQty. Any failure is caught here, so a caller's loop goes on to its next material.
        /// </summary>
        public void UpdateMarketRateinAnal1(string MatId, Double MktPrice, Double exl, Double HL,
    Double Wastage, Double lead, Boolean deptSupply, byte type)
        {
            try
            {
                string Sql = "";
                Sql = Sql + "UPDATE " + GlobalClass.tableAnalysis + " Set Price = @MktPrice, ";
                Sql = Sql + "Exl = @Exl, HL = @HL, Wastage = @Wastage ";
                // OffsetNo is rewritten only for Type 5 materials: 6 when deptSupply is true, 5
                // otherwise. Analysis rows of other types keep their current OffsetNo.
                if (type == 5)
                {
                    if (deptSupply)
                        Sql = Sql + ", OffsetNo = 6 ";
                    else
                        Sql = Sql + ", OffsetNo = 5 ";
                }
                Sql = Sql + "WHERE (SubID = @SubId And MatID = @MatID)";

                using (var cmd2 = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd2.Parameters.Clear();
                    cmd2.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd2.Parameters.AddWithValue("MatID", MatId);
                    cmd2.Parameters.AddWithValue("MktPrice", MktPrice);
                    cmd2.Parameters.AddWithValue("exl", exl);
                    cmd2.Parameters.AddWithValue("HL", HL);
                    cmd2.Parameters.AddWithValue("Wastage", Wastage);
                    cmd2.ExecuteNonQuery();

                    // This statement matches ItemID against the material id, so it reaches
                    // analysis rows that have the material as their item, not as a component. The
                    // parameter list is rebuilt so it holds only the three values this statement
                    // names.
                    Sql = "UPDATE " + GlobalClass.tableAnalysis + " Set PQty = @lead WHERE (SubID = @SubId And ItemID = @MatID)";
                    cmd2.CommandText = Sql;
                    cmd2.Parameters.Clear();
                    cmd2.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd2.Parameters.AddWithValue("MatID", MatId);
                    cmd2.Parameters.AddWithValue("lead", lead);
                    cmd2.ExecuteNonQuery();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "UpdateMarketRate"); }
        }

        /// <summary>
        /// Returns every material of the current SubID, special rows included, for the materials
        /// list. A Qty of 0 comes back as null so it shows as an empty cell, and rows follow Cat1,
        /// then Special, then MatID.
        /// </summary>
        public DataTable getEstML()
        {
            DataTable dt = new DataTable();
            try
            {
                string Sql = "SELECT MatID, MatName, Case Qty When 0 Then Null Else Qty End Qty, NUnit, Unit, OriginalPrice, Estimated, JustPrice, Justified, Special FROM " + GlobalClass.tableMaterials;
                Sql = Sql + " Where SubId = @SubId ";
                Sql = Sql + " Order By Cat1, Special, MatID";

                using (var cmd2 = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd2.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd2))
                    {
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "getEstML"); }

            return dt;
        }

        /// <summary>
        /// Returns only Special = 1 rows, giving name, Estimated and Cat1. Within one Cat1 these
        /// rows are still ordered by MatID.
        /// </summary>
        public DataTable getEstMLSumm()
        {
            DataTable dt = new DataTable();
            try
            {
                string Sql = "SELECT MatName, Estimated, Cat1 FROM " + GlobalClass.tableMaterials;
                Sql = Sql + " Where SubId = @SubId And Special = 1";
                Sql = Sql + " Order By Cat1, Special, MatID";

                using (var cmd2 = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd2.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd2))
                    {
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "getEstMLSumm"); }

            return dt;
        }

        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Selects estimate items with GorI 5, a positive LeadType and Analysis = 1. When the items
        /// table name is exactly "EstItems" (a case-sensitive comparison), it also requires Just =
        /// 1. For each selected item, updateLeadInAnal writes the item's lead into PQty of the
        /// analysis rows for the same item and occurrence.
        /// </summary>
        private void CopyLead2Analysis()
        {
            try
            {
                SqlCeConnection cnMaster = new SqlCeConnection(GlobalClass.cnsMaster);
                cnMaster.Open();

                string ItemID, Sql;
                Double lead;
                int Occurs = 1;
                Sql = "Select ItemId, Occurs, Lead, LeadType From " + GlobalClass.tableEstItems;
                Sql = Sql + " WHERE SubID = @SubID And GorI = 5 And LeadType > 0 ";
                if (GlobalClass.tableEstItems.Equals("EstItems"))
                {
                    Sql = Sql + " And Just = 1 And Analysis = 1";
                }
                else
                {
                    Sql = Sql + " And Analysis = 1";
                }

                using (SqlCeCommand cmd = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            ItemID = dr["ItemId"].ToString();
                            // A null Occurs becomes 0, which then matches only analysis rows whose
                            // Occurs is 0. Occurs is parsed as a 16-bit integer, so a value
                            // outside that range throws and ends the loop through the catch.
                            Occurs = (dr["Occurs"].Equals(DBNull.Value) ? 0 : Convert.ToInt16(dr["Occurs"].ToString()));
                            lead = (dr["lead"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["lead"].ToString()));
                            updateLeadInAnal(ItemID, Occurs, lead);
                        }
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "CopyLead2Analysis"); }
        }

        /// <summary>
        /// Sets PQty on the analysis rows that match SubID, ItemID and Occurs together, and leaves
        /// them unchanged when nothing matches. Errors are caught here, so one failing item does
        /// not stop CopyLead2Analysis from trying the rest.
        /// </summary>
        private void updateLeadInAnal(string ItemID, int Occurs, Double lead)
        {
            string Sql = "";
            try
            {
                Sql = "Update " + GlobalClass.tableAnalysis + " Set PQty = @lead ";
                Sql = Sql + " WHERE SubID = @SubID And ItemID = @ItemID And Occurs = @Occurs";
                using (var cmd = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemID", ItemID);
                    cmd.Parameters.AddWithValue("Occurs", Occurs);
                    cmd.Parameters.AddWithValue("lead", lead);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "updateLeadInAnal"); }
        }

        /// <summary>
        /// Runs only when GlobalClass.DSR starts with "C" or "H" (case-sensitive). An empty DSR
        /// makes Substring throw, and that is caught and shown like any other error. PQty is
        /// refreshed from the estimate items first, and then Qty, cQty and Total are recomputed for
        /// the band offsets and saved in one adapter update.
        /// </summary>
        public void DistrbLeadInAnal()
        {
            try
            {
                if (GlobalClass.DSR.Substring(0, 1).Equals("C") || GlobalClass.DSR.Substring(0, 1).Equals("H"))
                {
                    // This call must come before the SELECT below, so that the PQty values loaded
                    // into the DataSet already hold the lead just copied from the estimate items.
                    CopyLead2Analysis();
                    string Sql = "";
                    Sql = Sql + "Select ID, OffSetNo, Qty, cQty, PQty, Total From " + GlobalClass.tableAnalysis;
                    // Only rows at these offsets are loaded and rewritten. Analysis rows at any
                    // other offset are left untouched.
                    Sql = Sql + " Where SubID = @SubID And OffsetNo In (27, 28, 31, 32, 33, 34, 35, 36, 37, 38)";
                    DataSet ds = new DataSet();
                    using (SqlCeCommand cmd = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                    {
                        cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                        using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                        {
                            // The command builder derives an UPDATE from this SELECT, so the
                            // da.Update call at the end can write the changed Qty, cQty and Total
                            // back to the table.
                            using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da))
                            {
                                da.Fill(ds, GlobalClass.tableAnalysis);
                                double Qty = 0;
                                double ratio = 0, PQty = 0;
                                int OffSetNo;

                                foreach (DataRow dr in ds.Tables[0].Rows)
                                {
                                    OffSetNo = Convert.ToInt16(dr["OffSetNo"]);
                                    // Qty is reset for every row, so a row whose band rule does
                                    // not match ends with Qty and cQty cleared rather than keeping
                                    // the previous row's value.
                                    Qty = 0;
                                    // A null PQty is taken as 0.
                                    PQty = (dr["PQty"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["PQty"]));
                                    // Offset 27 receives 1 whenever PQty is positive, whatever its
                                    // size.
                                    if (OffSetNo == 27 && PQty > 0)
                                    {
                                        Qty = 1;
                                    }
                                    if (OffSetNo == 28 && PQty > 50)
                                    {
                                        // Computes the whole part of (PQty + 49) / 50, minus one,
                                        // by splitting the invariant-culture text at the decimal
                                        // point. For example, PQty 120 gives 3.38, which truncates
                                        // to 3, so Qty is 2. PQty 100 gives 2.98, so Qty is 1.
                                        // PQty 51 gives exactly 2, so Qty is 1.
                                        ratio = ((PQty + 49) / 50);
                                        string ratioText = ratio.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        string[] parts = ratioText.Split('.');
                                        Qty = Convert.ToInt64(parts[0]) - 1;
                                    }
                                    // Offsets 31 to 34 take 1 only when PQty equals exactly 1, 2,
                                    // 3 or 4 respectively, and offset 35 takes 1 for any PQty of 5
                                    // or more. For example, PQty 3 gives 1 only at offset 33, and
                                    // a fractional PQty such as 2.5 matches none of 31 to 34.
                                    if (OffSetNo == 31 && PQty == 1)
                                    {
                                        Qty = 1;
                                    }
                                    if (OffSetNo == 32 && PQty == 2)
                                    {
                                        Qty = 1;
                                    }
                                    if (OffSetNo == 33 && PQty == 3)
                                    {
                                        Qty = 1;
                                    }
                                    if (OffSetNo == 34 && PQty == 4)
                                    {
                                        Qty = 1;
                                    }
                                    if (OffSetNo == 35 && PQty >= 5)
                                    {
                                        Qty = 1;
                                    }
                                    // Offset 36 counts the units from 6 to 10, up to a cap of 5.
                                    // PQty 8 gives 3, PQty 14 gives 5, and PQty 5 or less gives 0.
                                    if (OffSetNo == 36)
                                    {
                                        if (PQty >= 6 && PQty <= 10)
                                        {
                                            Qty = PQty - 5;
                                        }
                                        else if (PQty > 10)
                                        {
                                            Qty = 5;
                                        }
                                    }
                                    // Offset 37 counts the units from 11 to 20, up to a cap of 10.
                                    // PQty 14 gives 4, PQty 25 gives 10, and PQty 10 or less gives
                                    // 0.
                                    if (OffSetNo == 37)
                                    {
                                        if (PQty >= 11 && PQty <= 20)
                                        {
                                            Qty = PQty - 10;
                                        }
                                        else if (PQty > 20)
                                        {
                                            Qty = 10;
                                        }
                                    }
                                    // Offset 38 takes whatever lies above 20, with no cap. PQty 25
                                    // gives 5, and PQty 20 or less gives 0.
                                    if (OffSetNo == 38 && PQty > 20)
                                    {
                                        Qty = (PQty - 20);
                                    }
                                    // A zero result is stored as null in both Qty and cQty. Total
                                    // is cleared on every loaded row, whatever the band result.
                                    if (Qty != 0)
                                    {
                                        dr["Qty"] = Qty;
                                        dr["cQty"] = Qty;
                                    }
                                    else
                                    {
                                        dr["Qty"] = DBNull.Value;
                                        dr["cQty"] = DBNull.Value;
                                    }
                                    dr["Total"] = DBNull.Value;
                                }
                                // Sends all rows changed in the loop back to the database in one
                                // call, through the commands generated by the builder.
                                da.Update(ds, GlobalClass.tableAnalysis);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "DistrbLeadInAnal"); }

        }

        #endregion
        #region INITIALIZATION RELATED

        #region Materials
        /// <summary>
        /// Returns the current rate fields of every Special = 0 material, keyed by MatID. These are
        /// the same columns that CpMatRateAfterInit writes back, so a table taken here can be
        /// restored there.
        /// </summary>
        public DataTable getMatRatesBeforeInit()
        {
            DataTable dt = new DataTable();
            try
            {
                string Sql = "";
                Sql = Sql + "SELECT MatID, JustPrice, DeptSupply, HL, Wastage, Exl, Lead, BP, Discount, ED, VAT ";
                Sql = Sql + "FROM " + GlobalClass.tableMaterials;
                Sql = Sql + " Where SubId = @SubID And Special = 0";

                using (var cmd2 = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd2.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd2))
                    {
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "getMatRatesBeforeInit"); }

            return dt;
        }
        /// <summary>
        /// Writes each row of dt back onto the material with the same MatID in the current SubID.
        /// It reuses one command whose parameters are typed once, and only their values change per
        /// row. Null cells are passed on as DBNull, so they store null.
        /// </summary>
        public void CpMatRateAfterInit(DataTable dt)
        {
            try
            {
                string Sql = "";
                Sql = Sql + "UPDATE " + GlobalClass.tableMaterials + " SET JustPrice = @JustPrice, Lead = @Lead, ";
                Sql = Sql + "exl = @exl, HL = @HL, Wastage = @Wastage, deptSupply = @deptSupply, ";
                Sql = Sql + "BP = @BP, Discount = @Discount, ED = @ED, VAT = @VAT ";
                Sql = Sql + "WHERE (SubID = @SubID And MatID = @MatID)";

                using (var cmd2 = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd2.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd2.Parameters.Add("MatID", SqlDbType.NVarChar);
                    cmd2.Parameters.Add("JustPrice", SqlDbType.Decimal);
                    cmd2.Parameters.Add("EXL", SqlDbType.Decimal);
                    cmd2.Parameters.Add("HL", SqlDbType.Decimal);
                    cmd2.Parameters.Add("Wastage", SqlDbType.Decimal);
                    cmd2.Parameters.Add("lead", SqlDbType.Decimal);
                    cmd2.Parameters.Add("deptSupply", SqlDbType.Bit);
                    cmd2.Parameters.Add("BP", SqlDbType.Decimal);
                    cmd2.Parameters.Add("Discount", SqlDbType.Decimal);
                    cmd2.Parameters.Add("ED", SqlDbType.Decimal);
                    cmd2.Parameters.Add("VAT", SqlDbType.Decimal);

                    // Rows are written in order, each on its own. If one row fails, the rows
                    // before it stay written and the catch skips the rest. A MatID with no match
                    // updates nothing. Cell lookups such as "EXL" still find the "Exl" column,
                    // because DataRow falls back to a case-insensitive column match when no exact
                    // match exists.
                    foreach (DataRow dr in dt.Rows)
                    {
                        cmd2.Parameters["MatID"].Value = dr["MatID"];
                        cmd2.Parameters["JustPrice"].Value = dr["JustPrice"];
                        cmd2.Parameters["EXL"].Value = dr["EXL"];
                        cmd2.Parameters["HL"].Value = dr["HL"];
                        cmd2.Parameters["Wastage"].Value = dr["Wastage"];
                        cmd2.Parameters["Lead"].Value = dr["Lead"];
                        cmd2.Parameters["DeptSupply"].Value = dr["DeptSupply"];
                        cmd2.Parameters["BP"].Value = dr["BP"];
                        cmd2.Parameters["Discount"].Value = dr["Discount"];
                        cmd2.Parameters["ED"].Value = dr["ED"];
                        cmd2.Parameters["VAT"].Value = dr["VAT"];
                        cmd2.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "CpMatRateAfterInit"); }
        }
        #endregion

        #region OTHERS
        public void updLeadInAnal4SubCarr()
        {
            string Sql = "";
            try
            {
                using (var cmd = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    Sql = "Update " + GlobalClass.tableAnalysis + " Set Qty = 1 WHERE SubID = @SubID And MatID = '1.1.E' And Occurs = 99";
                    cmd.CommandText = Sql;
                    cmd.ExecuteNonQuery();

                    Sql = "Update " + GlobalClass.tableAnalysis + " Set Qty = 1 WHERE SubID = @SubID And MatID = '1.2.A' And Occurs = 99 ";
                    cmd.CommandText = Sql;
                    cmd.ExecuteNonQuery();

                    Sql = "Update " + GlobalClass.tableAnalysis + " Set AnalysisLevel = 2 WHERE SubID = @SubID And ItemID = '1.1.2' And Occurs = 99 ";
                    cmd.CommandText = Sql;
                    cmd.ExecuteNonQuery();

                    Sql = "Update " + GlobalClass.tableAnalysis + " Set AnalysisLevel = 2 WHERE SubID = @SubID And ItemID = '1.2.2' And Occurs = 99 ";
                    cmd.CommandText = Sql;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "updLeadInAnal4SubCarr"); }
        }

        #endregion
        #endregion
    }
}
