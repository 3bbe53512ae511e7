/*
 * Reads and writes the item, material, analysis, hierarchy and market-rate tables of the master
 * SQL Server Compact database. Each table name is built by appending GlobalClass.DSR, or a passed
 * suffix, to a fixed base name. Nearly every method opens its own connection from
 * GlobalClass.cnsMaster, runs parameterised statements or fills a DataTable, and rethrows whatever
 * it catches. The batch routines chain the others: MatRate2AnalNSItem recomputes sort and group
 * ids, copies current prices into Analysis and hands each item to cPostAnal; addMat and
 * doAddMissingMat2MR seed MarketRates through addMktMat; doMissingHier feeds doMakeHier.
 * MakeSortID must refresh Items before Analysis and ItemHier, because those two copy their SortID
 * from Items.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Globalization;
namespace Esta14
{
    /// <summary>
    /// Holds no fields, so every call is independent and instances can be created per use. All
    /// state lives in the database and in GlobalClass, whose DSR value chooses which set of tables
    /// each query touches.
    /// </summary>
    class cEditItem
    {
        /// <summary>
        /// Walks every Items row with SrItem = 0 in the tables suffixed by toDSR and returns how
        /// many it processed, so 0 means no such rows. For each item it rewrites SortId and
        /// GroupID, sets GorI to '5' when Price is not negative, and copies the SortId onto its
        /// Analysis and ItemHier rows. It then refreshes the prices on the item's analysis lines
        /// and finally runs cPostAnal.UpdateAnal. The price helpers build their table names from
        /// GlobalClass.DSR rather than toDSR, so those steps act on the tables of the current DSR.
        /// </summary>
        public Int32 MatRate2AnalNSItem(string toDSR)
        {
            Int32 icount = 0;
            // The item ids are loaded fully into a DataTable, and the reader's connection is
            // closed before any update runs. As a result the loop below never writes to Items
            // while a reader over it is still open.
            DataTable dt4Items = new DataTable();
            clsSortID cID = new clsSortID();
            string strSQL = "SELECT ItemId FROM Items" + toDSR + " Where SrItem = 0";
            using (SqlCeConnection cnn4Get = new SqlCeConnection(GlobalClass.cnsMaster))
            {
                using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn4Get))
                {
                    cnn4Get.Open();
                    using(SqlCeDataReader rdr = cmd.ExecuteReader())
                    {
                        dt4Items.Load(rdr);
                    }
                }
            }
            // This connection is opened outside a using block because it is handed to each
            // cPostAnal instance as cnEstimate. It stays open for the whole loop and is closed
            // only after the last item has been processed.
            SqlCeConnection cnnEst = new SqlCeConnection(GlobalClass.cnsEstimate);
            cnnEst.Open();
            using (SqlCeConnection cnn4 = new SqlCeConnection(GlobalClass.cnsMaster))
            {
                // cmd4 is created with the SELECT text but never executes it; every step below
                // replaces CommandText before calling ExecuteNonQuery. All four statements for an
                // item share the parameters added at the top of the loop, and cnn4 is also reused
                // as the master connection for cPostAnal.
                using (SqlCeCommand cmd4 = new SqlCeCommand(strSQL, cnn4))
                {    
                        cnn4.Open();
                        string strItemID = "", strSortID = "", strTmpItemID = "";
                        string[] arrItemIDChunks;
                        foreach (DataRow dr in dt4Items.Rows)
                        {
                            icount++;
                            strItemID = dr["ItemID"].ToString();
                            //get the head part to help in sorting by one less as Itemss have been sorted at planning where one less than last digit is used and for one digit one is added in start
                            arrItemIDChunks = strItemID.Split('.');
                            // GroupId is the text before the first dot: "12.3.4" gives "12", and
                            // an id without a dot, such as "12", is its own group.
                            strTmpItemID = arrItemIDChunks[0];
                            // The same SortId value is written into Items, Analysis and ItemHier,
                            // so all three tables stay keyed in step for this item.
                            strSortID = cID.SortID(strItemID);
                            // Clearing first matters because the command is reused across items;
                            // otherwise the values bound for the previous item would stay on the
                            // command alongside the new ones.
                            cmd4.Parameters.Clear();
                            cmd4.Parameters.AddWithValue("SortId", strSortID);
                            cmd4.Parameters.AddWithValue("GroupId", strTmpItemID);
                            cmd4.Parameters.AddWithValue("ItemId", strItemID);
                            strSQL = "Update Items" + toDSR + " Set SortId=@SortId, groupID=@GroupId Where ItemId = @ItemId";
                            cmd4.CommandText = strSQL; cmd4.ExecuteNonQuery();

                            //this should not be for sub-items
                            strSQL = "Update Items" + toDSR + " Set GorI='5' Where ItemId = @ItemId And Price >= 0";
                            // A NULL Price fails the Price >= 0 test in SQL, so such rows keep
                            // their existing GorI, as do rows with a negative price.
                            cmd4.CommandText = strSQL; cmd4.ExecuteNonQuery();

                            // Analysis and ItemHier rows receive only the new SortId; no group
                            // value is written to them.
                            strSQL = "Update Analysis" + toDSR + " Set SortId=@SortId Where ItemId = @ItemId";
                            cmd4.CommandText = strSQL; cmd4.ExecuteNonQuery();
                            strSQL = "Update ItemHier" + toDSR + " Set SortId=@SortId Where ItemId = @ItemId";
                            cmd4.CommandText = strSQL; cmd4.ExecuteNonQuery();

                            // Material prices are copied before item prices, and both before
                            // UpdateAnal, so the post-analysis step reads analysis lines that
                            // already carry current rates.
                            doMatRate2AnalNSItem(toDSR, strItemID);
                            doItemRate2AnalNSItem(strItemID);
                            // do postanal here
                            cPostAnal cPA = new cPostAnal();
                            cPA.blnEstAnalysis = false; cPA.blnPutInMaster = true;
                            cPA.tabAnalysis = "Analysis" + toDSR; cPA.tabItems = "Items" + toDSR; cPA.tabMaterials = "Materials" + toDSR;
                            cPA.blnDoAsk4Master = false;
                            cPA.cnMaster = cnn4;
                            cPA.cnEstimate = cnnEst;
                            cPA.UpdateAnal(0, strItemID, 1, false);
                        }
                }
            }
            cnnEst.Close();
            return icount;
        }
        private void doMatRate2AnalNSItem(string toDSR, string ItemID)
        {
                DataTable dtRates = getMaterialRates(ItemID);
                string strMatId = "";
                double dbRate;
                foreach (DataRow dr in dtRates.Rows)
                {
                    strMatId = dr["MatID"].ToString();
                    dbRate = Convert.ToDouble(dr["Price"]);
                    updateRateInAnal(ItemID, strMatId, dbRate);
                }
        }

        /// <summary>
        /// Counterpart for analysis lines whose MatID contains a dot. Those ids are looked up in
        /// Items, and each referenced item's Price is written onto the lines of ItemID that use it.
        /// Together with doMatRate2AnalNSItem, every analysis line is priced from exactly one
        /// source, chosen by whether its MatID holds a dot.
        /// </summary>
        private void doItemRate2AnalNSItem(string ItemID)
        {
                DataTable dtRates = getItemRates(ItemID);
                string strMatId = "";
                double dbRate;
                foreach (DataRow dr in dtRates.Rows)
                {
                    // The looked-up item id becomes the MatId to match, since that is how the
                    // analysis of ItemID refers to it.
                    strMatId = dr["ItemID"].ToString();
                    dbRate = Convert.ToDouble(dr["Price"]);
                    updateRateInAnal(ItemID, strMatId, dbRate);
                }
        }

        /// <summary>
        /// Sets Price on every Analysis row of this one item that uses MatId; rows of other items
        /// using the same MatId are left alone, unlike the public overload further down. Each call
        /// opens and closes its own connection, so a long analysis means one connection per priced
        /// line.
        /// </summary>
        private void updateRateInAnal(string ItemId, string MatId, double Price)
        { 
            try
            {
                string strSQL = "Update Analysis" + GlobalClass.DSR + " Set Price = @Price Where ItemId = @ItemId And MatID = @MatId";
                using (SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn))
                    {
                        cnn.Open();
                        cmd.Parameters.AddWithValue("ItemId", ItemId);
                        cmd.Parameters.AddWithValue("MatId", MatId);
                        cmd.Parameters.AddWithValue("Price", Price);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        private DataTable getMaterialRates(string ItemId)
        {
            DataTable dt4Rates;
            string strSQL;
            try
            {
                dt4Rates = new DataTable();
                strSQL = "";
                strSQL = strSQL + "SELECT MatId, Price FROM Materials" + GlobalClass.DSR;
                // The DISTINCT subquery gathers the MatIDs used by this item. Excluding ids that
                // contain a dot leaves those lines to getItemRates, so the two queries split an
                // analysis without overlap.
                strSQL = strSQL + " Where MatID In (Select Distinct MatID From Analysis" + GlobalClass.DSR + " Where ItemId = @ItemId) And MatId Not Like '%.%' ";
                strSQL = strSQL + "Order By MatID";

                // The adapter is built from the connection string, so Fill opens and closes its
                // own connection around the query.
                SqlCeDataAdapter adp4Items = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster);
                using (adp4Items)
                {
                    adp4Items.SelectCommand.Parameters.AddWithValue("ItemId", ItemId);
                    adp4Items.Fill(dt4Rates);
                }
                return dt4Rates;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns ItemId and Price for every Items row whose id appears as a dotted MatID in this
        /// item's analysis, ordered by ItemId. The table is empty when the analysis has no such
        /// lines.
        /// </summary>
        private DataTable getItemRates(string ItemId)
        {
            DataTable dt4Rates;
            string strSQL;
            try
            {
                dt4Rates = new DataTable();
                strSQL = "";
                strSQL = strSQL + "SELECT ItemId, Price FROM Items" + GlobalClass.DSR;
                strSQL = strSQL + " Where ItemId In (Select Distinct MatID From Analysis" + GlobalClass.DSR + " Where ItemId = @ItemId And MatId Like '%.%' )";
                strSQL = strSQL + "Order By ItemId";

                SqlCeDataAdapter adp4Items = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster);
                using (adp4Items)
                {
                    adp4Items.SelectCommand.Parameters.AddWithValue("ItemId", ItemId);
                    adp4Items.Fill(dt4Rates);
                }
                return dt4Rates;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        private double getItemRate(string ItemId)
        {
            object oPrice;
            double dbPrice = 0;
            try
            {
                string strSQL = "SELECT Price FROM Items" + GlobalClass.DSR + " Where ItemId = @ItemId ";
                using (SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn))
                    {
                        cnn.Open();
                        cmd.Parameters.AddWithValue("ItemId", ItemId);
                        oPrice = cmd.ExecuteScalar();
                    }
                }
                dbPrice = Convert.ToDouble(oPrice);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return dbPrice;
        }
        /// <summary>
        /// Appends copies of the Analysis rows of fromItemID to toItemId. The new rows take the
        /// target's ItemId and SortId, while every other copied field comes from the source. The
        /// source rows are not modified and rows already on the target are kept, so calling twice
        /// doubles the copied lines.
        /// </summary>
        public void copySimilarAnal(string fromItemID, string toItemId)
        {
            try
            {
                clsSortID cID = new clsSortID();
                // SortId is computed from the target id rather than copied, so the copies sort
                // under toItemId instead of under the item they came from.
                string strSortId = cID.SortID(toItemId);
                string strSQL = "Select * From Analysis" + GlobalClass.DSR;
                strSQL = strSQL + " Where ItemId = @ItemId";
                SqlCeDataAdapter adp = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster);
                using (adp)
                {
                    adp.SelectCommand.Parameters.AddWithValue("ItemId", toItemId);
                    SqlCeCommandBuilder cmdB = new SqlCeCommandBuilder(adp);
                    using (cmdB)
                    {
                        DataSet ds = new DataSet();
                        // Filling with the target's rows gives the DataSet table the Analysis
                        // columns needed by NewRow and leaves those rows Unchanged. The later
                        // Update therefore sends only the newly added rows, as inserts.
                        adp.Fill(ds, "Analysis");

                        strSQL = "Select * From Analysis" + GlobalClass.DSR;
                        strSQL = strSQL + " Where ItemId = @ItemId";
                        SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster);
                        using (cnn)
                        {
                            SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);
                            using (cmd)
                            {
                                //write the new item
                                cnn.Open();
                                cmd.Parameters.AddWithValue("ItemId", fromItemID);
                                DataRow newRow;
                                SqlCeDataReader rdr = cmd.ExecuteReader();
                                using (rdr)
                                {
                                    while (rdr.Read())
                                    {
                                        newRow = ds.Tables[0].NewRow();
                                        // Only the columns assigned here are carried over; any
                                        // other Analysis column on a new row keeps its default or
                                        // NULL.
                                        newRow["ItemId"] = toItemId;
                                        newRow["SrNo"] = rdr["SrNo"];
                                        newRow["MatDesc"] = rdr["MatDesc"];
                                        newRow["MatId"] = rdr["MatId"];
                                        newRow["Qty"] = rdr["Qty"];
                                        newRow["cQty"] = rdr["cQty"];
                                        newRow["PQty"] = rdr["PQty"];
                                        newRow["QUnit"] = rdr["QUnit"];
                                        newRow["Price"] = rdr["Price"];
                                        newRow["NUnit"] = rdr["NUnit"];
                                        newRow["PUnit"] = rdr["PUnit"];
                                        newRow["OffSetNo"] = rdr["OffSetNo"];
                                        newRow["Equation"] = rdr["Equation"];
                                        newRow["Total"] = rdr["Total"];
                                        newRow["RoundOn"] = rdr["RoundOn"];
                                        newRow["Round5"] = rdr["Round5"];
                                        newRow["SortId"] = strSortId;
                                        newRow["AnalysisLevel"] = rdr["AnalysisLevel"];
                                        newRow["SubAnalysis"] = rdr["SubAnalysis"];
                                        newRow["NAUnit"] = rdr["NAUnit"];
                                        ds.Tables[0].Rows.Add(newRow);
                                    }
                                }
                            }
                        }
                        //update connection
                        adp.Update(ds, "Analysis");
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the ForPurchase = 1 materials with MatId repeated under the aliases SortID and
        /// ItemId. Callers therefore get the same two column names as getItemIDs and can bind
        /// either list the same way.
        /// </summary>
        public DataTable getSubAnalIDs()
        {
            try
            {
                string strSQL = "SELECT MatId SortID, MatId ItemId FROM Materials" + GlobalClass.DSR + " Where ForPurchase = 1 ";
                // When DSR is exactly "Morth", ids are ordered as text; otherwise they are cast to
                // int and ordered numerically. For ids 9 and 10, text order gives "10", "9", while
                // the numeric branch gives 9, 10. The numeric branch raises a conversion error if
                // a MatId in the result is not a whole number.
                if (GlobalClass.DSR == "Morth")
                {
                    strSQL = strSQL + " Order By matid ";
                }
                else
                {
                    strSQL = strSQL + " Order By cast(matid as int)";
                }
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter cmd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    cmd.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists each ItemId that has Analysis rows and also exists in Materials with Type = 5.
        /// DISTINCT returns each id once, and no order is requested.
        /// </summary>
        public DataTable getSubAnalIDs1()
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + "SELECT Distinct ItemId FROM Analysis" + GlobalClass.DSR;
                strSQL = strSQL + " Where ItemId In (Select MatId From Materials" + GlobalClass.DSR + " Where Type = 5)";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter cmd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    cmd.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Selects GorI = 5 items whose GroupID is greater than 1, ordered by SortID; the query
        /// itself does not look at the Analysis table.
        /// </summary>
        public DataTable getNSItemsWOAnal()
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + "SELECT ItemId FROM Items" + GlobalClass.DSR;
                strSQL = strSQL + " Where GorI = 5 And GroupID > 1 ";
                strSQL = strSQL + " Order By SortID";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter cmd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    cmd.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns SortID and ItemId for every item with GorI = 5, in SortID order.
        /// </summary>
        public DataTable getItemIDs()
        {
            try
            {
                string strSQL = "SELECT SortID, ItemId FROM Items" + GlobalClass.DSR + " Where GorI = 5 Order By SortID";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter cmd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    cmd.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same as getItemIDs but keeps only the rows with LeadType = 0.
        /// </summary>
        public DataTable getAnalItemIDs()
        {
            try
            {
                string strSQL = "SELECT SortID, ItemId FROM Items" + GlobalClass.DSR + " Where GorI = 5 And LeadType = 0 Order By SortID";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter cmd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    cmd.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Unfiltered SortID and ItemId list of every Items row, in SortID order.
        /// </summary>
        public DataTable getAllItemIDs()
        {
            try
            {
                string strSQL = "SELECT SortID, ItemId FROM Items" + GlobalClass.DSR + " Order By SortID";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter cmd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    cmd.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Reads the fixed table ItemsO, with no DSR suffix, so the result does not change when
        /// GlobalClass.DSR does.
        /// </summary>
        public DataTable getAnalOnly()
        {
            try
            {
                string strSQL = "SELECT ItemId FROM ItemsO Where GorI = 5 Order By SortID";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter cmd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    cmd.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Prefix search on ItemId: "%" is appended to the argument, so "12.3" returns "12.3",
        /// "12.30" and "12.3.1" alike. Any % or _ inside the argument also acts as a LIKE wildcard.
        /// Results come back in SortID order.
        /// </summary>
        public DataTable getItemsLike(string ItemId)
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + "SELECT ItemId, EFDescr, Price, NUnit, SRItem, Analysis, GorI, CSNO ";
                strSQL = strSQL + "FROM Items" + GlobalClass.DSR;
                strSQL = strSQL + " Where Itemid Like @ItemId Order By SortID"; ;

                DataSet ds = new DataSet();
                SqlCeDataAdapter cmd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster);
                cmd.SelectCommand.Parameters.AddWithValue("ItemId", ItemId + "%");
                cmd.Fill(ds);
                cmd.Dispose();
              
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists items whose SortID begins with sHead, or, when NSonly is true, every item with
        /// SRItem = 0 regardless of sHead. A one-character head is first padded with a leading
        /// zero, so "7" becomes "07" and matches SortIDs starting with "07"; a two-character head
        /// such as "12" is used as given. A null sHead throws before any query runs.
        /// </summary>
        public DataTable getItems(string sHead, bool NSonly)
        {
            try
            {
                if (sHead.Length == 1) sHead = "0" + sHead;
                string strSQL = "";
                strSQL = strSQL + "SELECT ItemId, EFDescr, Price, NUnit, SRItem, Analysis, GorI, CSNO ";
                strSQL = strSQL + "FROM Items" + GlobalClass.DSR;
                if (NSonly)
                {
                    strSQL = strSQL + " WHERE SRItem = 0 ";
                }
                else
                {
                    strSQL = strSQL + " WHERE SortID Like @sHead ";
                }
                strSQL = strSQL + " Order By SortID";

                DataSet ds = new DataSet();
                using (SqlCeDataAdapter DA = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    // The @sHead parameter is bound only in the branch whose SQL actually uses it.
                    if (!NSonly) DA.SelectCommand.Parameters.AddWithValue("sHead", sHead + "%");
                    DA.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists items with at least one Analysis row whose AnalysisLevel is strictly above aLevel
        /// and below 6. For example, aLevel 2 selects levels 3, 4 and 5, and any aLevel of 5 or
        /// more returns an empty table. Because aLevel is a byte, appending it to the SQL text adds
        /// only digits.
        /// </summary>
        public DataTable getItemsFromAnal(byte aLevel)
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + "SELECT ItemId, EFDescr, Price, NUnit, EUnit ";
                strSQL = strSQL + "FROM Items" + GlobalClass.DSR + " Where ItemId In ";
                strSQL = strSQL + "(Select Distinct ItemID From Analysis" + GlobalClass.DSR;
                strSQL = strSQL + " Where AnalysisLevel > " + aLevel.ToString();
                strSQL = strSQL + "  And AnalysisLevel < 6)";
                strSQL = strSQL + " Order By SortID ";

                DataSet ds = new DataSet();
                using (SqlCeDataAdapter DA = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    DA.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// srchFor picks the column: 1 matches ItemID, 2 matches EFDescr, and any other value
        /// compares Price for equality. For the two text searches, beginWith chooses between a
        /// prefix pattern ("abc%") and a contains pattern ("%abc%").
        /// </summary>
        public DataTable getItemsDesc(byte srchFor, string str2Srch4, bool beginWith)
        {
            try
            {
                string strSQL = "";
                string strLike = null;
                strSQL = strSQL + "SELECT ItemId, EFDescr, Price, NUnit, SRItem, Analysis, GorI ";
                strSQL = strSQL + "FROM Items" + GlobalClass.DSR;
                strSQL = strSQL + " Where ";
                if (srchFor == 1)
                {
                    strSQL = strSQL + " ItemID Like @Srch ";
                    if (beginWith)
                    {
                        strLike = str2Srch4 + "%";
                    }
                    else
                    {
                        strLike = "%" + str2Srch4 + "%";
                    }
                }
                else if (srchFor == 2)
                {
                    strSQL = strSQL + " EFDescr Like @Srch ";
                    if (beginWith)
                    {
                        strLike = str2Srch4 + "%";
                    }
                    else
                    {
                        strLike = "%" + str2Srch4 + "%";
                    }
                }
                else
                {
                    // In the price branch strLike stays null, which is how the binding step below
                    // knows to send a number instead of a pattern.
                    strSQL = strSQL + " Price = @Srch ";
                }
                strSQL = strSQL + " Order By SortID";

                DataSet ds = new DataSet();
                using (SqlCeDataAdapter DA = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    // The price text is parsed with the invariant culture, so "12.5" means 12.5 on
                    // any machine locale. "12,5" reads the comma as a group separator and becomes
                    // 125, and text that is not a number throws FormatException before the query
                    // runs.
                    if (strLike != null) DA.SelectCommand.Parameters.AddWithValue("Srch", strLike);
                    else DA.SelectCommand.Parameters.AddWithValue("Srch", Convert.ToDouble(str2Srch4, CultureInfo.InvariantCulture));
                    DA.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists items with GorI at or below gori, each with a display string "ItemID. EFDescr"
        /// built in SQL. If EFDescr is NULL, the concatenated value is NULL too. gori is a byte, so
        /// only digits are appended to the query.
        /// </summary>
        public DataTable listMainSubItems(byte gori)
        {
            try
            {
                string strSQL = "Select ItemID, ItemID + '. ' + cast(EFDescr as nvarchar) Descr From Items" + GlobalClass.DSR + " Where GorI <= " + gori.ToString() + " Order By SortID";
                
                DataSet ds = new DataSet();
                SqlCeDataAdapter adp = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster);
                using(adp)
                {
                    adp.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the stored fields of one item as a DataTable. When no row matches, the table
        /// comes back with its columns but no rows, so reading row 0 needs a Rows.Count check
        /// first.
        /// </summary>
        public DataTable getItem(string ItemId)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                string strSQL = "";
                strSQL = strSQL + "SELECT EFDescr, NUnit, EUnit, NAUnit, Price, SRItem, Cement, Wcement, Bitumen, CementItem, GorI, LeadType, R1, R2, R3, R4, R5, R10, R20, R21, R500, R550, Analysis, LeadUnit, Special, SortID ";
                strSQL = strSQL + "FROM Items" + GlobalClass.DSR + " Where ItemId = @ItemId";
                SqlCeConnection cnn4Get = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn4Get)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn4Get);
                    using (cmd)
                    {
                        cnn4Get.Open();
                        cmd.Parameters.AddWithValue("ItemID", ItemId);
                        using (SqlCeDataReader rdr = cmd.ExecuteReader())
                        {
                            dtTemp.Load(rdr);
                        }
                    }
                }
                return dtTemp;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Overwrites all editable fields of one item and stamps LastDate with the database's
        /// GetDate(). Before executing, zero quantities and unused rate columns are replaced with
        /// NULL, so readers see NULL rather than 0 for anything not in use. Updating an ItemId that
        /// does not exist changes no rows and raises no error.
        /// </summary>
        public void updateItem(string ItemId, string EFDescr, double nUnit, string eUnit, double naUnit, double Rate, double cement, double wcement, double bitumen, byte leadType, double R1, double R2, double R3, double R4, double R5, double R10, double R20, double R21, double R500, double R550, string leadUnit, bool special)
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + " Update Items" + GlobalClass.DSR + " Set EFDescr = @EFDescr, NUnit = @NUnit, EUnit = @EUnit, NAUnit = @NAUnit, Price = @Price, cement = @cement, wcement = @wcement, bitumen = @bitumen, leadType = @leadType, ";
                strSQL = strSQL + " R1 = @R1, R2 = @R2, R3 = @R3, R4 = @R4, R5 = @R5, R10 = @R10, R20 = @R20, R21 = @R21, R500 = @R500, R550 = @R550, LeadUnit = @LeadUnit, LastDate = GetDate(), Special = @special ";
                strSQL = strSQL + " Where ItemId = @ItemId";
                SqlCeConnection cnn4Get = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn4Get)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn4Get);
                    using (cmd)
                    {
                        cnn4Get.Open();
                        cmd.Parameters.AddWithValue("ItemId", ItemId);
                        cmd.Parameters.AddWithValue("Special", special);
                        cmd.Parameters.AddWithValue("EFDescr", EFDescr);
                        cmd.Parameters.AddWithValue("nUnit", nUnit);
                        cmd.Parameters.AddWithValue("eUnit", eUnit);
                        cmd.Parameters.AddWithValue("naUnit", naUnit);
                        cmd.Parameters.AddWithValue("Price", Rate);
                        cmd.Parameters.AddWithValue("Cement", cement);
                        cmd.Parameters.AddWithValue("WCement", wcement);
                        cmd.Parameters.AddWithValue("Bitumen", bitumen);
                        cmd.Parameters.AddWithValue("LeadType", leadType);
                        cmd.Parameters.AddWithValue("R1", R1);
                        cmd.Parameters.AddWithValue("R2", R2);
                        cmd.Parameters.AddWithValue("R3", R3);
                        cmd.Parameters.AddWithValue("R4", R4);
                        cmd.Parameters.AddWithValue("R5", R5);
                        cmd.Parameters.AddWithValue("R10", R10);
                        cmd.Parameters.AddWithValue("R20", R20);
                        cmd.Parameters.AddWithValue("R21", R21);
                        cmd.Parameters.AddWithValue("R500", R500);
                        cmd.Parameters.AddWithValue("R550", R550);
                        cmd.Parameters.AddWithValue("LeadUnit", leadUnit);
                        // A value of exactly 0 for cement, wcement or bitumen is stored as NULL;
                        // any other value, including a negative one, is stored as passed.
                        if (cement == 0) cmd.Parameters["Cement"].Value = DBNull.Value;
                        if (wcement == 0) cmd.Parameters["WCement"].Value = DBNull.Value;
                        if (bitumen == 0) cmd.Parameters["Bitumen"].Value = DBNull.Value;
                        // leadType decides which rate columns keep their values. 0 nulls all ten;
                        // 1 keeps R1 to R21 and nulls R500 and R550; 2 keeps R500 and R550 and
                        // nulls R1 to R21. For example, leadType 1 with R500 = 3 stores NULL in
                        // R500, and any leadType above 2 stores all ten as passed.
                        if (leadType == 0)
                        {
                            cmd.Parameters["R1"].Value = DBNull.Value;
                            cmd.Parameters["R2"].Value = DBNull.Value;
                            cmd.Parameters["R3"].Value = DBNull.Value;
                            cmd.Parameters["R4"].Value = DBNull.Value;
                            cmd.Parameters["R5"].Value = DBNull.Value;
                            cmd.Parameters["R10"].Value = DBNull.Value;
                            cmd.Parameters["R20"].Value = DBNull.Value;
                            cmd.Parameters["R21"].Value = DBNull.Value;
                            cmd.Parameters["R500"].Value = DBNull.Value;
                            cmd.Parameters["R550"].Value = DBNull.Value;
                        }
                        else if (leadType == 1)
                        {
                            cmd.Parameters["R500"].Value = DBNull.Value;
                            cmd.Parameters["R550"].Value = DBNull.Value;
                        }
                        else if (leadType == 2)
                        {
                            cmd.Parameters["R1"].Value = DBNull.Value;
                            cmd.Parameters["R2"].Value = DBNull.Value;
                            cmd.Parameters["R3"].Value = DBNull.Value;
                            cmd.Parameters["R4"].Value = DBNull.Value;
                            cmd.Parameters["R5"].Value = DBNull.Value;
                            cmd.Parameters["R10"].Value = DBNull.Value;
                            cmd.Parameters["R20"].Value = DBNull.Value;
                            cmd.Parameters["R21"].Value = DBNull.Value;
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Changes only the description and LastDate of a row, leaving its price, units and rate
        /// columns untouched.
        /// </summary>
        public void updateSubHead(string ItemId, string EFDescr)
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + "Update Items" + GlobalClass.DSR + " Set EFDescr = @EFDescr, LastDate = GetDate() Where ItemId = @ItemId";
                SqlCeConnection cnn4Get = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn4Get)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn4Get);
                    using (cmd)
                    {
                        cnn4Get.Open();
                        cmd.Parameters.AddWithValue("ItemId", ItemId);
                        cmd.Parameters.AddWithValue("EFDescr", EFDescr);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists every MatId of the current DSR, using the same Morth text-versus-numeric ordering
        /// rule as getSubAnalIDs.
        /// </summary>
        public DataTable listMaterialIDs()
        {
            try
            {
                string strSQL = "Select MatId From Materials" + GlobalClass.DSR;
                if (GlobalClass.DSR == "Morth")
                {
                    strSQL = strSQL + " Order By matid ";
                }
                else
                {
                    strSQL = strSQL + " Order By cast(matid as int)";
                }
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter cmd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    cmd.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists ForPurchase = 0 materials with a "MatId MatName" display column. A type of 0 skips
        /// the Type filter; any other value keeps only that Type.
        /// </summary>
        public DataTable listMaterials(byte type)
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + "Select MatId, MatId + ' ' + cast(MatName as nvarchar(500)) Descr From Materials" + GlobalClass.DSR;
                strSQL = strSQL + " Where ForPurchase = 0 ";
                if (type > 0)
                {
                    strSQL = strSQL + " And Type = " + type.ToString();
                }
                if (GlobalClass.DSR == "Morth")
                {
                    strSQL = strSQL + " Order By matid ";
                }
                else
                {
                    strSQL = strSQL + " Order By cast(matid as int)";
                }
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter cmd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    cmd.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Counterpart of listMaterials for ForPurchase = 1 rows, with no Type filter and the same
        /// ordering rule.
        /// </summary>
        public DataTable listSubAnal()
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + "Select MatId, MatId + ' ' + cast(MatName as nvarchar(500)) Descr From Materials" + GlobalClass.DSR;
                strSQL = strSQL + " Where ForPurchase = 1";
                if (GlobalClass.DSR == "Morth")
                {
                    strSQL = strSQL + " Order By matid ";
                }
                else
                {
                    strSQL = strSQL + " Order By cast(matid as int)";
                }
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter cmd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    cmd.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the material row for matID, or an empty table with the columns when none exists.
        /// </summary>
        public DataTable getMaterial(string matID)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                string strSQL = "Select MatId, MatName, Price, Type, Unit, NUnit, ForPurchase From Materials" + GlobalClass.DSR + " Where MatID = @MatID";
                SqlCeDataAdapter adpd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster);
                using (adpd)
                {
                    adpd.SelectCommand.Parameters.AddWithValue("MatID", matID);
                    adpd.Fill(dtTemp);
                }
                return dtTemp;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Inserts a heading row whose SortId comes from clsSortID for this id. EBDescr is the
        /// first 100 characters of EFDescr, cut in SQL, and CementItem, Analysis, Special, SRItem
        /// and LeadType are all set to 0.
        /// </summary>
        public void addSubHead(string ItemId, string EFDescr, string GroupId, byte gOrI)
        {
            try
            {
                string strSQL = "";
                clsSortID cID = new clsSortID();
                string strSortId = cID.SortID(ItemId);

                strSQL = "";
                strSQL = strSQL + " Insert Into Items" + GlobalClass.DSR + "(ItemId, EFDescr, EBDescr, GroupId, GorI, SortId, CementItem, Analysis, Special, SRItem, LeadType) ";
                strSQL = strSQL + " Values(@ItemId, @EFDescr, Substring(@EFDescr, 1, 100), @GroupId, @GorI, @SortId, @CementItem, 0, 0, 0, 0)";

                SqlCeConnection cnn4Add = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn4Add)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn4Add);
                    using (cmd)
                    {
                        cnn4Add.Open();
                        cmd.Parameters.AddWithValue("ItemId", ItemId);
                        cmd.Parameters.AddWithValue("EFDescr", EFDescr);
                        cmd.Parameters.AddWithValue("EBDescr", EFDescr);
                        cmd.Parameters.AddWithValue("GroupId", GroupId);
                        cmd.Parameters.AddWithValue("GorI", gOrI);
                        cmd.Parameters.AddWithValue("SortId", strSortId);
                        cmd.Parameters.AddWithValue("CementItem", 0);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Inserts a full item row with Analysis and SRItem fixed at 0 and SortId derived from
        /// ItemId. As in addSubHead, EBDescr is cut to 100 characters in SQL.
        /// </summary>
        public void addItem(string ItemId, string EFDescr, string GroupId, byte gOrI, double nUnit, string eUnit, double naUnit, double Rate, double cement, double wcement, double bitumen, byte leadType, double R1, double R2, double R3, double R4, double R5, double R10, double R20, double R21, double R500, double R550, bool special)
        {
            try
            {
                string strSQL = "";
                clsSortID cID = new clsSortID();
                string strSortId = cID.SortID(ItemId);

                strSQL = "";
                strSQL = strSQL + " Insert Into Items" + GlobalClass.DSR + "(ItemId, EFDescr, EBDescr, GroupId, GorI, SortId, CementItem, NUnit, EUnit, NAUnit, Price, Analysis, Special, SRItem, leadType, R1, R2, R3, R4, R5, R10, R20, R21, R500, R550) ";
                strSQL = strSQL + " Values(@ItemId, @EFDescr, Substring(@EFDescr, 1, 100), @GroupId, @GorI, @SortId, @CementItem, @NUnit, @EUnit, @NAUnit, @Price, 0, @special, 0, @leadType, @R1, @R2, @R3, @R4, @R5, @R10, @R20, @R21, @R500, @R550)";

                SqlCeConnection cnn4Add = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn4Add)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn4Add);
                    using (cmd)
                    {
                        cnn4Add.Open();
                        cmd.Parameters.AddWithValue("ItemId", ItemId);
                        cmd.Parameters.AddWithValue("Special", special);
                        cmd.Parameters.AddWithValue("EFDescr", EFDescr);
                        cmd.Parameters.AddWithValue("EBDescr", EFDescr);
                        cmd.Parameters.AddWithValue("GroupId", GroupId);
                        cmd.Parameters.AddWithValue("GorI", gOrI);
                        cmd.Parameters.AddWithValue("SortId", strSortId);
                        cmd.Parameters.AddWithValue("CementItem", 0);
                        cmd.Parameters.AddWithValue("nUnit", nUnit);
                        cmd.Parameters.AddWithValue("eUnit", eUnit);
                        cmd.Parameters.AddWithValue("naUnit", naUnit);
                        cmd.Parameters.AddWithValue("Price", Rate);
                        cmd.Parameters.AddWithValue("Cement", cement);
                        cmd.Parameters.AddWithValue("WCement", wcement);
                        cmd.Parameters.AddWithValue("Bitumen", bitumen);
                        cmd.Parameters.AddWithValue("leadType", leadType);
                        cmd.Parameters.AddWithValue("R1", R1);
                        cmd.Parameters.AddWithValue("R2", R2);
                        cmd.Parameters.AddWithValue("R3", R3);
                        cmd.Parameters.AddWithValue("R4", R4);
                        cmd.Parameters.AddWithValue("R5", R5);
                        cmd.Parameters.AddWithValue("R10", R10);
                        cmd.Parameters.AddWithValue("R20", R20);
                        cmd.Parameters.AddWithValue("R21", R21);
                        cmd.Parameters.AddWithValue("R500", R500);
                        cmd.Parameters.AddWithValue("R550", R550);
                        if (cement == 0) cmd.Parameters["Cement"].Value = DBNull.Value;
                        if (wcement == 0) cmd.Parameters["WCement"].Value = DBNull.Value;
                        if (bitumen == 0) cmd.Parameters["Bitumen"].Value = DBNull.Value;
                        // The rate columns follow the same leadType rule as updateItem, so an item
                        // added and later saved with the same inputs keeps the same NULL pattern
                        // in R1 to R550.
                        if (leadType == 0)
                        {
                            cmd.Parameters["R1"].Value = DBNull.Value;
                            cmd.Parameters["R2"].Value = DBNull.Value;
                            cmd.Parameters["R3"].Value = DBNull.Value;
                            cmd.Parameters["R4"].Value = DBNull.Value;
                            cmd.Parameters["R5"].Value = DBNull.Value;
                            cmd.Parameters["R10"].Value = DBNull.Value;
                            cmd.Parameters["R20"].Value = DBNull.Value;
                            cmd.Parameters["R21"].Value = DBNull.Value;
                            cmd.Parameters["R500"].Value = DBNull.Value;
                            cmd.Parameters["R550"].Value = DBNull.Value;
                        }
                        else if (leadType == 1)
                        {
                            cmd.Parameters["R500"].Value = DBNull.Value;
                            cmd.Parameters["R550"].Value = DBNull.Value;
                        }
                        else if (leadType == 2)
                        {
                            cmd.Parameters["R1"].Value = DBNull.Value;
                            cmd.Parameters["R2"].Value = DBNull.Value;
                            cmd.Parameters["R3"].Value = DBNull.Value;
                            cmd.Parameters["R4"].Value = DBNull.Value;
                            cmd.Parameters["R5"].Value = DBNull.Value;
                            cmd.Parameters["R10"].Value = DBNull.Value;
                            cmd.Parameters["R20"].Value = DBNull.Value;
                            cmd.Parameters["R21"].Value = DBNull.Value;
                        }

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        public void delAnalysis(string SortID)
        {
            try
            {
                string strSQL = "Delete Analysis" + GlobalClass.DSR + " Where SortID = @SortID ";
                SqlCeConnection cnn4Del = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn4Del)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn4Del);
                    using (cmd)
                    {
                        cnn4Del.Open();
                        cmd.Parameters.AddWithValue("SortID", SortID);
                        cmd.ExecuteNonQuery();

                        strSQL = "Update Items" + GlobalClass.DSR + " Set Analysis = 0 Where SortID = @SortID";
                        cmd.CommandText = strSQL; cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Appends a template analysis to ItemID: each template row becomes a new Analysis row
        /// numbered by sr, at level 1, with the item's SortID. Existing rows on the item are kept
        /// and Update inserts only the added ones, so calling twice gives two copies of the
        /// template.
        /// </summary>
        public void addAnalysis(string ItemID, bool matAnalysis)
        {
            try
            {
                string strSQL = "Select * From Analysis" + GlobalClass.DSR + " Where ItemId = @ItemId";
                SqlCeDataAdapter adpd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster);
                using (adpd)
                {
                    adpd.SelectCommand.Parameters.AddWithValue("ItemId", ItemID);
                    SqlCeCommandBuilder cmdB=new SqlCeCommandBuilder(adpd);
                    using (cmdB)
                    {
                        DataSet ds = new DataSet();
                        adpd.Fill(ds, "Analysis");

                        // A DSR beginning with "E" takes the AnalysisNewElec template; any other
                        // value takes AnalysisNewCivil. Both are read in SortNo order, which fixes
                        // the SrNo sequence.
                        if (GlobalClass.DSR.Substring(0, 1).Equals("E"))
                        {
                            strSQL = "Select * From AnalysisNewElec Order By SortNo";
                        }
                        else
                        {
                            strSQL = "Select * From AnalysisNewCivil Order By SortNo";
                        }
                        SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster);
                        using (cnn)
                        {
                            SqlCeCommand stCmd = new SqlCeCommand(strSQL, cnn);
                            using (stCmd)
                            {
                                cnn.Open();
                                SqlCeDataReader rdrAnal = stCmd.ExecuteReader();
                                using (rdrAnal)
                                {
                                    // sr is a byte, so in the default unchecked context the
                                    // numbering wraps back to 0 after 255.
                                    byte sr = 0;
                                    clsSortID cID = new clsSortID();
                                    string strSortID = cID.SortID(ItemID);
                                    while (rdrAnal.Read())
                                    {
                                        sr++;
                                        string IDs = rdrAnal["OffsetNo"].ToString();

                                        // A template row with OffsetNo "200" is preceded by two
                                        // extra rows with OffSetNo 118 and 119, whatever
                                        // matAnalysis is; each check adds one row so each gets its
                                        // own sr. Trace: row 1, "100", gets SrNo 1. Row 2, "200",
                                        // produces SrNo 2 (118) and 3 (119), leaving sr at 4 for
                                        // the template row itself.
                                        if (IDs.Equals("200"))
                                        {
                                            DataRow dc2 = ds.Tables[0].NewRow();
                                            dc2["ItemId"] = ItemID;
                                            dc2["SrNo"] = sr; dc2["MatDesc"] = DBNull.Value; dc2["OffSetNo"] = 118; dc2["Equation"] = DBNull.Value; dc2["RoundOn"] = 2; dc2["Round5"] = 0; dc2["SortID"] = strSortID;
                                            dc2["AnalysisLevel"] = 1; ds.Tables[0].Rows.Add(dc2);
                                            sr++;
                                        }
                                        if (IDs.Equals("200"))
                                        {
                                            DataRow dc3 = ds.Tables[0].NewRow();
                                            dc3["ItemId"] = ItemID;
                                            dc3["SrNo"] = sr; dc3["MatDesc"] = DBNull.Value; dc3["OffSetNo"] = 119; dc3["Equation"] = DBNull.Value; dc3["RoundOn"] = 2; dc3["Round5"] = 0; dc3["SortID"] = strSortID;
                                            dc3["AnalysisLevel"] = 1; ds.Tables[0].Rows.Add(dc3);
                                            sr++;
                                        }
                                        // A "300" row is likewise preceded by OffSetNo 293 and
                                        // 294. Continuing the trace, row 3, "300", raises sr to 5:
                                        // 293 gets SrNo 5, 294 gets 6, and the template row itself
                                        // gets 7.
                                        if (IDs.Equals("300"))
                                        {
                                            DataRow dc4 = ds.Tables[0].NewRow();
                                            dc4["ItemId"] = ItemID;
                                            dc4["SrNo"] = sr; dc4["MatDesc"] = DBNull.Value; dc4["OffSetNo"] = 293; dc4["Equation"] = DBNull.Value; dc4["RoundOn"] = 2; dc4["Round5"] = 0; dc4["SortID"] = strSortID;
                                            dc4["AnalysisLevel"] = 1; ds.Tables[0].Rows.Add(dc4);
                                            sr++;
                                        }
                                        if (IDs.Equals("300"))
                                        {
                                            DataRow dc5 = ds.Tables[0].NewRow();
                                            dc5["ItemId"] = ItemID;
                                            dc5["SrNo"] = sr; dc5["MatDesc"] = DBNull.Value; dc5["OffSetNo"] = 294; dc5["Equation"] = DBNull.Value; dc5["RoundOn"] = 2; dc5["Round5"] = 0; dc5["SortID"] = strSortID;
                                            dc5["AnalysisLevel"] = 1; ds.Tables[0].Rows.Add(dc5);
                                            sr++;
                                        }
                                        // When matAnalysis is true, template rows with OffsetNo
                                        // 110, 200 or 250 are left out; when it is false, every
                                        // template row is copied. sr was already advanced for a
                                        // dropped row, so gaps appear: in the trace above, the
                                        // dropped "200" row leaves SrNo 4 unused.
                                        if ((!IDs.Equals("110") && !IDs.Equals("200") && !IDs.Equals("250")) || (!matAnalysis))
                                        {
                                            DataRow dc = ds.Tables[0].NewRow();
                                            dc["ItemId"] = ItemID;
                                            dc["SrNo"] = sr;
                                            dc["MatDesc"] = rdrAnal["MatDesc"];
                                            dc["OffSetNo"] = rdrAnal["OffSetNo"];
                                            dc["Equation"] = rdrAnal["Equation"];
                                            // The template column is named Round, while the
                                            // Analysis column it feeds is RoundOn.
                                            dc["RoundOn"] = rdrAnal["Round"];
                                            dc["Round5"] = rdrAnal["Round5"];
                                            dc["SortID"] = strSortID;
                                            dc["AnalysisLevel"] = 1;
                                            ds.Tables[0].Rows.Add(dc);
                                        }
                                    }
                                }
                            }
                        }
                        //update connection
                        adpd.Update(ds, "Analysis");
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Updates one material and stamps LastDate, then sets MktPrice to the same price on every
        /// MarketRates row for that MatId, overwriting any location-specific market price. The two
        /// statements share one command and run outside a transaction.
        /// </summary>
        public void updateMat(string MatId, string MatName, double nUnit, string eUnit, double Rate, byte MatType)
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + " Update Materials" + GlobalClass.DSR + " Set MatName = @MatName, NUnit = @NUnit, Unit = @Unit, Price = @Price, Type = @MatType, LastDate = GetDate() ";
                strSQL = strSQL + " Where MatId = @MatId";

                SqlCeConnection cnn4Get = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn4Get)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn4Get);
                    using (cmd)
                    {
                        cnn4Get.Open();
                        cmd.Parameters.AddWithValue("MatId", MatId);
                        cmd.Parameters.AddWithValue("MatName", MatName);
                        cmd.Parameters.AddWithValue("nUnit", nUnit);
                        cmd.Parameters.AddWithValue("Unit", eUnit);
                        cmd.Parameters.AddWithValue("Price", Rate);
                        cmd.Parameters.AddWithValue("MatType", MatType);
                        cmd.ExecuteNonQuery();

                        strSQL = "Update MarketRates" + GlobalClass.DSR + " Set MktPrice = @Price Where MatId = @MatId";
                        cmd.CommandText = strSQL; cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Inserts a material with NAUnit fixed at 1 and Cat set equal to Type. It then adds a
        /// MarketRates row for the material at every location in Locations, each seeded from the
        /// price just inserted. addMktMat opens its own connection per location while this reader
        /// is still open.
        /// </summary>
        public void addMat(string MatId, string MatName, double nUnit, string eUnit, double Rate, int MatType, bool SRItem, bool ForPurchase)
        {
            try
            {
                string strSQL = "";
                strSQL = "";
                strSQL = strSQL + "Insert Into Materials" + GlobalClass.DSR + " (MatId, MatName, NUnit, Unit, Price, NAUnit, ForPurchase, Type, SRItem, Cat) ";
                strSQL = strSQL + "Values (@MatId, @MatName, @NUnit, @Unit, @Price, 1, @ForPurchase, @Type, @SRItem, @Type)";
                 
                SqlCeConnection cnn4Get = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn4Get)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn4Get);
                    using (cmd)
                    {

                        cnn4Get.Open();
                        cmd.Parameters.AddWithValue("MatId", MatId);
                        cmd.Parameters.AddWithValue("MatName", MatName);
                        cmd.Parameters.AddWithValue("nUnit", nUnit);
                        cmd.Parameters.AddWithValue("Unit", eUnit);
                        // we don't use naUnit any further so make it constant
                        cmd.Parameters.AddWithValue("naUnit", 1);
                        cmd.Parameters.AddWithValue("Price", Rate);
                        cmd.Parameters.AddWithValue("Type", MatType);
                        cmd.Parameters.AddWithValue("SRItem", SRItem);
                        cmd.Parameters.AddWithValue("ForPurchase", ForPurchase);
                        cmd.ExecuteNonQuery();

                        // Locations are read only after the insert because addMktMat copies the
                        // price by selecting from Materials, so the new row must already exist.
                        strSQL = "Select LocID From Locations" + GlobalClass.DSR;
                        cmd.CommandText = strSQL;
                        using (SqlCeDataReader rdr = cmd.ExecuteReader())
                        {
                            long LocID = 0;
                            while (rdr.Read())
                            {
                                // LocID is read through Convert.ToInt32 and then widened to long
                                // for addMktMat.
                                LocID = Convert.ToInt32(rdr["LocID"]);
                                addMktMat(LocID, MatId);
                            }
                        }
                        
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Adds a MarketRates row at one location for every material that has none there, seeded
        /// with the material's current price. Materials that already have a row are excluded by the
        /// NOT IN subquery, so a second call for the same LocID adds nothing.
        /// </summary>
        public void doAddMissingMat2MR(long LocID)
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + "Select MatID From Materials" + GlobalClass.DSR + " Where MatID Not In ";
                strSQL = strSQL + " (Select MatId From MarketRates" + GlobalClass.DSR + " Where LocID = " + LocID.ToString() + ")";

                SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);
                    using (cmd)
                    {
                        cnn.Open();
                        SqlCeDataReader rdr = cmd.ExecuteReader();
                        using (rdr)
                        {
                            while (rdr.Read())
                            {
                                addMktMat(LocID, rdr["MatID"].ToString());
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Copies one material's current Price into a new MarketRates row for LocID using INSERT
        /// ... SELECT. If MatID is not in Materials, the SELECT returns nothing and no row is
        /// inserted, without any error.
        /// </summary>
        public void addMktMat(long LocID, string MatID)
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + "Insert Into MarketRates" + GlobalClass.DSR + " (MatId, MktPrice, LocID) ";
                strSQL = strSQL + "Select MatId, Price, " + LocID.ToString() + " From Materials" + GlobalClass.DSR;
                strSQL = strSQL + " Where MatID = @MatID";
              
                SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);
                    using (cmd)
                    {
                        cnn.Open();
                        cmd.Parameters.AddWithValue("MatID", MatID);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // On failure the MatID is shown in a message box before the exception is rethrown
                // to the caller.
                MessageBox.Show(MatID);
                throw ex;
            }
        }     
        /// <summary>
        /// Inserts an imported item with GorI fixed at 5, SRItem and leadType 0, SortId from
        /// clsSortID, and EBDescr cut to 100 characters in SQL. Nothing is written to ItemHier
        /// here; doMissingHier selects GorI = 5 items that lack such rows.
        /// </summary>
        public void addItemFromExl(string ItemId, string EFDescr, string GroupId, double nUnit, string eUnit, double Rate)
        {
            try
            {
                string strSQL = "";
                clsSortID cID = new clsSortID();
                string strSortId = cID.SortID(ItemId);

                strSQL = "";
                strSQL = strSQL + " Insert Into Items" + GlobalClass.DSR + "(ItemId, EFDescr, EBDescr,  GroupId,  GorI,  SortId,  NUnit,  EUnit,  Price, SRItem, leadType) ";
                strSQL = strSQL + " Values(@ItemId, @EFDescr, Substring(@EFDescr, 1, 100), @GroupId, @GorI, @SortId, @NUnit, @EUnit, @Price, 0,     0     )";

                SqlCeConnection cnn4Add = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn4Add)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn4Add);
                    using (cmd)
                    {
                        cnn4Add.Open();
                        cmd.Parameters.AddWithValue("ItemId", ItemId);
                        cmd.Parameters.AddWithValue("EFDescr", EFDescr);
                        cmd.Parameters.AddWithValue("GroupId", GroupId);
                        cmd.Parameters.AddWithValue("GorI", 5);
                        cmd.Parameters.AddWithValue("SortId", strSortId);
                        cmd.Parameters.AddWithValue("CementItem", 0);
                        cmd.Parameters.AddWithValue("nUnit", nUnit);
                        cmd.Parameters.AddWithValue("eUnit", eUnit);
                        cmd.Parameters.AddWithValue("Price", Rate);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Inserts an imported heading row with SRItem 0. GorI is passed as text and converted by
        /// the database on insert.
        /// </summary>
        public void addMainItemFromExl(string ItemId, string EFDescr, string GroupId, string GorI)
        {
            try
            {
                string strSQL = "";
                clsSortID cID = new clsSortID();
                string strSortId = cID.SortID(ItemId);

                strSQL = "";
                strSQL = strSQL + " Insert Into Items" + GlobalClass.DSR + "(ItemId, EFDescr, EBDescr,  GroupId,  GorI,  SortId, SRItem) ";
                strSQL = strSQL + " Values(@ItemId, @EFDescr, Substring(@EFDescr, 1, 100), @GroupId, @GorI, @SortId, 0)";

                SqlCeConnection cnn4Add = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn4Add)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn4Add);
                    using (cmd)
                    {
                        cnn4Add.Open();
                        cmd.Parameters.AddWithValue("ItemId", ItemId);
                        cmd.Parameters.AddWithValue("EFDescr", EFDescr);
                        cmd.Parameters.AddWithValue("GroupId", GroupId);
                        cmd.Parameters.AddWithValue("GorI", GorI);
                        cmd.Parameters.AddWithValue("SortId", strSortId);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Finds GorI = 5 items with no ItemHier rows and builds their rows through doMakeHier,
        /// which opens its own connection per item while this reader is still open. An id without a
        /// dot gains no rows, so it is found again on every call.
        /// </summary>
        public void doMissingHier(string DSR)
        {
            try
            {
                string strSQL = "Select Itemid From Items" + DSR + " Where Itemid Not In (Select Distinct Itemid From ItemHier" + DSR + ") And GorI=5";
                SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);
                    using (cmd)
                    {
                        cnn.Open();
                        SqlCeDataReader rdr = cmd.ExecuteReader();
                        using (rdr)
                        {
                            while (rdr.Read())
                            {
                                doMakeHier(DSR, rdr[0].ToString());
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes one ItemHier row for each ancestor path below the top level, each carrying the
        /// item's SortID. For "12.3.4" the chunks are "12", "3" and "4", Lenght is 2, and the loop
        /// inserts HierID "12.3" then "12.3.4". "12" alone is never inserted, and an id without a
        /// dot gets no rows. Nothing checks for existing rows, so a second call inserts the same
        /// rows again.
        /// </summary>
        public void doMakeHier(string DSR, string ItemID)
        {     
            try
            {
                string strSQL = "SELECT SortID, ItemId FROM Items" + DSR + " Where ItemID = @ItemID";
                int iCnt;
                string tmpID, theItemID, tmpSortID;
                SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster);
                using (cnn)
                {
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn);
                    using (cmd)
                    {
                        cnn.Open();
                        cmd.Parameters.AddWithValue("ItemID", ItemID);
                        SqlCeDataReader rdr = cmd.ExecuteReader();
                        using (rdr)
                        {
                            string[] arrItemIDChunks;
                            int Lenght;
                            while (rdr.Read())
                            {
                                theItemID = rdr["ItemID"].ToString();
                                tmpSortID = rdr["SortID"].ToString();
                                arrItemIDChunks = theItemID.Split('.');
                                Lenght = arrItemIDChunks.Length - 1;
                                tmpID = arrItemIDChunks[0];
                                // Starting at 1 skips the first chunk, which already seeds tmpID.
                                for (iCnt = 1; iCnt <= Lenght; iCnt++)
                                {
                                    tmpID = tmpID + "." + arrItemIDChunks[iCnt];
                                    strSQL = "Insert Into ItemHier" + DSR + " (SortID, ItemID, HierID) Values (@SortID, @ItemID, @HierID)";
                                    // The command that ran the SELECT is reused for the inserts,
                                    // so its parameters are cleared each pass to replace the
                                    // @ItemID bound for the lookup.
                                    cmd.CommandText = strSQL;
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.AddWithValue("SortID", tmpSortID);
                                    cmd.Parameters.AddWithValue("ItemID", theItemID);
                                    cmd.Parameters.AddWithValue("HierID", tmpID);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns each distinct (AnalysisLevel, ItemId) pair, highest level first and then by
        /// ItemId within a level. An item with rows at two levels appears twice.
        /// </summary>
        public DataTable getAnalysisList()
        {
            try
            {
                DataTable dtTemp = new DataTable();
                string strSQL = "SELECT DISTINCT AnalysisLevel, ItemId FROM Analysis" + GlobalClass.DSR + " ORDER BY AnalysisLevel DESC, ItemId";
                using (SqlCeDataAdapter adpd = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    adpd.Fill(dtTemp);
                }
                return dtTemp;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Clears Price and Total on every Analysis row of the current DSR. The public
        /// updateRateInAnal overload then fills prices back one material at a time, and any
        /// material not re-priced keeps NULL.
        /// </summary>
        public void initMatRatesInAnal()
        {
            try
            {
                string strSQL = "Update Analysis" + GlobalClass.DSR + " Set Price = Null, Total = null";
                using (SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn))
                    {
                        cnn.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes MatPrice onto every Analysis row that uses MatId, across all items; the private
        /// overload limits the same update to a single item.
        /// </summary>
        public void updateRateInAnal(string MatId, double MatPrice)
        {
            try
            {
                string strSQL = "Update Analysis" + GlobalClass.DSR + " Set Price = @MatPrice Where MatID = @MatId";
                using (SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn))
                    {
                        cnn.Open();
                        cmd.Parameters.AddWithValue("MatID", MatId);
                        cmd.Parameters.AddWithValue("MatPrice", MatPrice);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Rebuilds SortID across the current DSR on one open connection while the wait cursor is
        /// shown. Items must go first, because doSortIDAnalysis and doSortIDHier copy the SortID
        /// already stored in Items rather than computing it; running them earlier would spread
        /// stale values.
        /// </summary>
        public void MakeSortID()
        {
            Cursor.Current = Cursors.WaitCursor;
            using (SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster))
            {
                cnn.Open();
                //build for items
                doSortIDItems(cnn);
                doSortIDAnalysis(cnn);
                doSortIDHier(cnn);
                cnn.Close();
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Recomputes SortId and GroupID for every item, taking GroupID as the text before the
        /// first dot, as in MatRate2AnalNSItem. All ids are loaded and the reader closed before any
        /// update, which frees the same connection for the UPDATE commands.
        /// </summary>
        private void doSortIDItems(SqlCeConnection conn)
        {
            clsSortID cID = new clsSortID();
            //start with Items
            string strSQL = "SELECT ItemId FROM Items" + GlobalClass.DSR;
            SqlCeCommand cmd = new SqlCeCommand(strSQL, conn);
            SqlCeDataReader rdr = cmd.ExecuteReader();
            DataTable tmpItems = new DataTable();
            tmpItems.Load(rdr);
            rdr.Close();
            cmd.Dispose();

            SqlCeCommand cmd2 = new SqlCeCommand();
            cmd2.Connection = conn;
            string theItem, tmpSortID, theGroup;
            string[] arrItems;
            foreach (DataRow dr in tmpItems.Rows)
            {
                theItem = dr["ItemID"].ToString();
                arrItems = theItem.Split('.');
                theGroup = arrItems[0];
                tmpSortID = cID.SortID(theItem);
                strSQL = "Update Items" + GlobalClass.DSR + " Set SortId=@SortId, groupID=@GroupId Where ItemId = @ItemId";
                cmd2.Parameters.Clear();
                cmd2.Parameters.AddWithValue("SortId", tmpSortID);
                cmd2.Parameters.AddWithValue("GroupId", theGroup);
                cmd2.Parameters.AddWithValue("ItemId", theItem);
                cmd2.CommandText = strSQL; cmd2.ExecuteNonQuery();
            }
            cmd2.Dispose();
        }
        /// <summary>
        /// Copies each item's stored SortID onto its Analysis rows, but only for items whose EUnit
        /// is not NULL. Analysis rows of the other items keep whatever SortId they had.
        /// </summary>
        private void doSortIDAnalysis(SqlCeConnection conn)
        {
            string strSQL = "SELECT ItemId, SortID FROM Items" + GlobalClass.DSR + " where EUnit is Not Null";
            SqlCeCommand cmd = new SqlCeCommand(strSQL, conn);
            SqlCeDataReader rdr = cmd.ExecuteReader();
            DataTable tmpItems = new DataTable();
            tmpItems.Load(rdr);
            rdr.Close();
            cmd.Dispose();

            SqlCeCommand cmd2 = new SqlCeCommand();
            cmd2.Connection = conn;
            string theItem, tmpSortID;
            foreach (DataRow dr in tmpItems.Rows)
            {
                theItem = dr["ItemID"].ToString();
                tmpSortID = dr["SortID"].ToString();
                strSQL = "Update Analysis" + GlobalClass.DSR + " Set SortId=@SortId Where ItemId = @ItemId";
                cmd2.Parameters.Clear();
                cmd2.Parameters.AddWithValue("SortId", tmpSortID);
                cmd2.Parameters.AddWithValue("ItemId", theItem);
                cmd2.CommandText = strSQL; cmd2.ExecuteNonQuery();
            }
            cmd2.Dispose();
        }
        /// <summary>
        /// Copies the stored SortID of every item onto its ItemHier rows, with no EUnit filter, so
        /// every hierarchy row follows its item.
        /// </summary>
        private void doSortIDHier(SqlCeConnection conn)
        {
            string strSQL = "SELECT ItemId, SortID FROM Items" + GlobalClass.DSR;
            SqlCeCommand cmd = new SqlCeCommand(strSQL, conn);
            SqlCeDataReader rdr = cmd.ExecuteReader();
            DataTable tmpItems = new DataTable();
            tmpItems.Load(rdr);
            rdr.Close();
            cmd.Dispose();

            SqlCeCommand cmd2 = new SqlCeCommand();
            cmd2.Connection = conn;
            string theItem, tmpSortID;
            foreach (DataRow dr in tmpItems.Rows)
            {
                theItem = dr["ItemID"].ToString();
                tmpSortID = dr["SortID"].ToString();
                strSQL = "Update ItemHier" + GlobalClass.DSR + " Set SortId=@SortId Where ItemId = @ItemId";
                cmd2.Parameters.Clear();
                cmd2.Parameters.AddWithValue("SortId", tmpSortID);
                cmd2.Parameters.AddWithValue("ItemId", theItem);
                cmd2.CommandText = strSQL; cmd2.ExecuteNonQuery();
            }
            cmd2.Dispose();
        }
        }
    }
