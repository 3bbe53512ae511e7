/*
 * Builds a default cost analysis for each EstItems row with GorI = 5 in the current SubID, then
 * renumbers the analysis rows to follow the item order. doCopyAnalysis loads the analysis and
 * hierarchy tables into DataSets, and CopyAnalysis reads the items and adds rows to both sets in
 * memory while inserting analysis-item rows straight into the database. The adapters then save the
 * new rows, and GetAnalysisSlNo and updateSLNo1 rewrite SLNo and DBID with SQL updates. The
 * current item's values live in instance fields that CopyAnalysis sets before each add method
 * reads them. initAnalysis deletes a SubID's rows in all three tables.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cCopyAnalysisS
    {
        String strCmd;
        /// <summary>
        /// Values of the item being copied, set by CopyAnalysis for each reader row and read by the
        /// add methods that follow.
        /// </summary>
        String ItemId, EFDescr, EUnit;
        Double NUnit, OriginalPrice;
        /// <summary>
        /// Reset to 1 for each item and increased by every addNewRow call, so each item's analysis
        /// rows get SrNo 1, 2, 3 and so on.
        /// </summary>
        int srNo;

        DataSet dsDestAnal = new DataSet();
        SqlCeDataAdapter daDestAnal;
        /// <summary>
        /// The command builder supplies the INSERT that daDestAnal.Update uses to save the rows
        /// added in memory.
        /// </summary>
        SqlCeCommandBuilder cmdBldrAnal;

        DataSet dsDestAnalH = new DataSet();
        SqlCeDataAdapter daDestAnalH;
        SqlCeCommandBuilder cmdBldrAnalH;

        public void doCopyAnalysis()
        {
            try
            {
                // Selecting every column gives the DataTable the full schema, so addNewRow can set
                // any column by name.
                strCmd = "Select * From " + GlobalClass.tableAnalysis;
                daDestAnal = new SqlCeDataAdapter(strCmd, GlobalClass.cnEstCurrent);
                cmdBldrAnal = new SqlCeCommandBuilder(daDestAnal);
                daDestAnal.Fill(dsDestAnal, GlobalClass.tableAnalysis);

                strCmd = "Select * From " + GlobalClass.tableAnalHier;
                daDestAnalH = new SqlCeDataAdapter(strCmd, GlobalClass.cnEstCurrent);
                cmdBldrAnalH = new SqlCeCommandBuilder(daDestAnalH);
                daDestAnalH.Fill(dsDestAnalH, GlobalClass.tableAnalHier);

                CopyAnalysis();

                // Saving must come before GetAnalysisSlNo, because its UPDATE statements act only
                // on rows already in the database.
                daDestAnal.Update(dsDestAnal, GlobalClass.tableAnalysis);
                daDestAnalH.Update(dsDestAnalH, GlobalClass.tableAnalHier);

                GetAnalysisSlNo();
                // Runs last so it sees which hierarchy rows still have a null SLNo after the
                // per-item updates.
                updateSLNo1();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void GetAnalysisSlNo()
        {
            try
            {
                // j is the item's 1-based position in the query order and becomes the DBID written
                // to the hierarchy.
                int j = 0;

                string strSQL = "";
                strSQL += "Select HUnit, ItemId, SLNo, SLNoAbc, EFDescr, Occurs ";
                strSQL += " From EstItems ";
                strSQL += " WHERE SubID = @SubID ";
                // Order "O" numbers items by ID within ItemNo; any other value uses SortID, which
                // changes every assigned position.
                if (GlobalClass.Order.Equals("O"))
                {
                    strSQL += " Order By ItemNo, ID";
                }
                else
                {
                    strSQL += " Order By ItemNo, SortID";
                }

                SqlCeCommand cmdItem = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent);
                cmdItem.Parameters.AddWithValue("SubID", GlobalClass.subID);

                SqlCeDataReader rdr = cmdItem.ExecuteReader();
                while (rdr.Read())
                {
                    j += 1;
                    // Each EstItems row triggers three UPDATE statements, matched on ItemID and
                    // Occurs.
                    updateSLNo(rdr["ItemID"].ToString(), Convert.ToInt16(rdr["Occurs"]), rdr["SlNo"].ToString(), rdr["SlNoAbc"].ToString(), j, rdr["EFDescr"].ToString());
                }
                cmdItem.Dispose();
                rdr.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void updateSLNo(String ItemID, int Occurs, String SlNo, String SlNoAbc, int aSRNo, String EFDescr)
        {
            try
            {
                String str;
                //We need to have the same ordering in both Analysis and Hiers - So updated Reference No in both 
                str = aSRNo.ToString("D8");
                String strSQL = "Update EstAnalysis Set SLNo = @SLNo ";
                strSQL += "Where SubID = @SubID And ItemID = @ItemId And Occurs = @Occurs";

                // One command carries all parameters, and each of the three statements below uses
                // only the ones it names.
                SqlCeCommand cmd = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent);
                cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                cmd.Parameters.AddWithValue("ItemID", ItemID);
                cmd.Parameters.AddWithValue("SlNo", SlNo);
                cmd.Parameters.AddWithValue("SlNoAbc", SlNoAbc);
                cmd.Parameters.AddWithValue("aSRNo", str);
                cmd.Parameters.AddWithValue("EFDescr", EFDescr);
                cmd.Parameters.AddWithValue("Occurs", Occurs);
                cmd.ExecuteNonQuery();

                strSQL = "Update EstAnalHier ";
                // The hierarchy row gets both serial numbers and the padded position as DBID, so
                // it sorts like its analysis rows.
                strSQL += " Set SLNo = @SLNo, SLNoAbc = @SLNoAbc, DBID = @aSRNo ";
                strSQL += "Where SubID = @SubID And ItemID = @ItemId And Occurs = @Occurs ";
                cmd.CommandText = strSQL;
                cmd.ExecuteNonQuery();

                // Copies the item's current description into the analysis-items row.
                strSQL = "Update EstAnalItems Set EFDescr = @EFDescr Where SubID = @SubID And ItemID = @ItemId And Occurs = @Occurs";
                cmd.CommandText = strSQL;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void updateSLNo1()
        {
            try
            {
                string strSQL = "";
                // Hierarchy rows that received no SLNo fall back to their SortID for DBID, so they
                // still have a sort key.
                strSQL += "Update EstAnalHier Set DBID = SortID ";
                strSQL += "Where SubID = @SubID And SLNo is null And SortID is not null";
                SqlCeCommand cmd = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent);
                cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void CopyAnalysis()
        {
            try
            {
                // Only items with GorI = 5 get a generated analysis.
                strCmd = "Select ItemId, EFDescr, NUnit, EUnit, OriginalPrice From EstItems WHERE GorI = 5 And SubID = @SubID ";
                using (SqlCeCommand cmdItem = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmdItem.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    using (SqlCeDataReader rdr = cmdItem.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            srNo = 1;
                            ItemId = rdr["ItemId"].ToString();
                            EFDescr = rdr["EFDescr"].ToString();
                            EUnit = rdr["EUnit"].ToString();
                            // A null NUnit or OriginalPrice becomes 1. A null NUnit then also
                            // means addAnalysis leaves out the per-unit row.
                            NUnit = rdr["NUnit"].Equals(DBNull.Value) ? 1 : Convert.ToDouble(rdr["NUnit"]);
                            OriginalPrice = rdr["OriginalPrice"].Equals(DBNull.Value) ? 1 : Convert.ToDouble(rdr["OriginalPrice"]);
                            addAnalysis();          //We add the analysis to Estanalysis table
                            addHierOfItem();        //We add a single parent node to EstAnalHier table
                            add2EstAnalItem();      //We add a single item to EstAnalItems table
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void addAnalysis()
        {
            try
            {
                // OffSetNo sets each line's role: 0 is the heading, 5 the material line, 100 the
                // total, 300 the cost for NUnit, and 500 the rounded figure. The blank rows at 119
                // to 294 hold positions between them.
                addNewRow(0, "Details of cost for " + NUnit.ToString() + " " + EUnit, false);
                addNewRow(5, EFDescr, true);
                addNewRow(100, "TOTAL", false);
                addNewRow(119, "", false);
                addNewRow(200, "", false);
                addNewRow(250, "", false);
                addNewRow(293, "", false);
                addNewRow(294, "", false);
                addNewRow(300, "Cost for " + NUnit.ToString() + " " + EUnit, false);
                // The per-unit line is added only when NUnit is not 1. With NUnit 10 and EUnit
                // "m", rows read "Details of cost for 10 m" and "Cost for 10 m", then "Cost for 1
                // m", making 11 rows with SrNo 1 to 11. With NUnit 1 there are 10 rows.
                if (!NUnit.Equals(1d))
                {
                    addNewRow(400, "Cost for 1 " + EUnit, false);
                }
                addNewRow(500, "Say", false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void addNewRow(int offSetNo, String descr, bool bAddMatId)
        {
            try
            {
                DataRow drNew;
                drNew = dsDestAnal.Tables[0].NewRow();
                drNew["ITEMIN"] = 1;
                drNew["EstID"] = 1;
                drNew["SubID"] = GlobalClass.subID;
                drNew["Occurs"] = 1;
                drNew["ItemId"] = ItemId;
                drNew["SrNo"] = srNo++;
                drNew["NAUnit"] = NUnit;
                drNew["MatDesc"] = descr;
                drNew["OffSetNo"] = offSetNo;
                // Only the offset-400 row stores NUnit in Equation, the quantity the per-unit cost
                // is based on.
                if (offSetNo.Equals(400))
                {
                    drNew["Equation"] = NUnit;
                }
                drNew["Round5"] = 0;
                // SortId is the ItemId, the same key addHierOfItem gives the item's hierarchy
                // node.
                drNew["SortId"] = ItemId;
                drNew["AnalysisLevel"] = 1;
                drNew["SubAnalysis"] = 0;
                // Only the offset-5 row gets material data: the item itself as MatId, every
                // quantity column set to NUnit, and OriginalPrice as Price.
                if (bAddMatId == true)
                {
                    drNew["MatId"] = ItemId;
                    drNew["Qty"] = NUnit;
                    drNew["cQty"] = NUnit;
                    drNew["PQty"] = NUnit;
                    drNew["NUnit"] = NUnit;
                    drNew["PUnit"] = EUnit;
                    drNew["Price"] = OriginalPrice;
                }
                dsDestAnal.Tables[0].Rows.Add(drNew);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void addHierOfItem()
        {
            try
            {
                DataRow drNew;
                drNew = dsDestAnalH.Tables[0].NewRow();
                drNew["SubID"] = GlobalClass.subID;
                drNew["ItemId"] = ItemId;
                // One top-level node per item, with HierId and SortId both equal to ItemId and
                // Occurs fixed at 1, like the analysis rows.
                drNew["HierId"] = ItemId;
                drNew["SortId"] = ItemId;
                drNew["AnalysisLevel"] = 1;
                drNew["Occurs"] = 1;
                dsDestAnalH.Tables[0].Rows.Add(drNew);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void add2EstAnalItem()
        {
            try
            {
                // Unlike the DataSet rows, this insert runs at once, while CopyAnalysis's reader
                // is still open on the same connection.
                strCmd = "Insert Into " + GlobalClass.tableAnalItems + "(ItemID, SubID, EFDescr, Occurs) Values (@ItemID, @SubID, @EFDescr, @Occurs)";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemID", ItemId);
                    cmd.Parameters.AddWithValue("EFDescr", EFDescr);
                    cmd.Parameters.AddWithValue("Occurs", 1);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void initAnalysis()
        {
            try
            {
                string strSQL = "";                
                // The command starts with empty text. Its SubID parameter is shared by the three
                // deletes, and CommandText is set before each one runs.
                using (SqlCeCommand cmd = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);

                    // doCopyAnalysis only adds rows, so a SubID's existing analysis, hierarchy and
                    // item rows stay unless this method removes them.
                    strSQL = "Delete From EstAnalysis WHERE SubID = @SubID ";
                    cmd.CommandText = strSQL;
                    cmd.ExecuteNonQuery();

                    strSQL = "Delete From EstAnalHier WHERE SubID = @SubID ";
                    cmd.CommandText = strSQL;
                    cmd.ExecuteNonQuery();

                    strSQL = "Delete From EstAnalItems WHERE SubID = @SubID ";
                    cmd.CommandText = strSQL;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
