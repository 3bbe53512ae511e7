/*
 * Manages the extra lines on an estimate and copies rate data between SQL Server Compact
 * databases. clsJstExtras reads, adds, updates and deletes rows of JstExtras through the shared
 * GlobalClass.cnEstCurrent connection, and getFormat seeds up to two rows from the Forms settings.
 * clsAddInsUpdBill9 sums one column of BillsItems for the current GlobalClass.subID.
 * cCopyLocNS2Master copies locations and their market rates from conNS into conMaster, and the
 * caller must set and open both connections first. cAdd2NS bulk-copies Items, Materials,
 * MarketRates, Locations and Analysis tables from a master database into the GlobalClass.cnsNS
 * database, then writes the row counts back into DBNames.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Esta14
{
    /// <summary>
    /// Each method reports its own failure in a message box and does not pass the exception on, so
    /// callers cannot tell whether a call succeeded.
    /// </summary>
    class clsJstExtras
    {
        /// <summary>
        /// Reads the two optional "other" descriptions and percentages from Forms and adds one
        /// JstExtras row for each description that is not empty.
        /// </summary>
        public void getFormat()
        {
            try
            {
                string oth1Text, oth2Text, oth1Perc, oth2Perc;
                oth1Text = "";
                oth2Text = "";
                oth1Perc = "";
                oth2Perc = "";
                string sSql;

                sSql = "SELECT * FROM Forms";

                // The loop keeps overwriting the four values, so if Forms has several rows only
                // the last one read is used. If Forms is empty, all four stay "" and nothing is
                // inserted.
                using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataReader rdrDB = sqlCmd.ExecuteReader())
                    {
                        while (rdrDB.Read())
                        {
                            oth1Text = rdrDB["JustOth1Text"].ToString();
                            oth2Text = rdrDB["JustOth2Text"].ToString();
                            oth1Perc = rdrDB["JustOth1Perc"].ToString();
                            oth2Perc = rdrDB["JustOth2Perc"].ToString();
                        }
                    }
                }


                // dAmount is never changed, so each inserted row gets an amount of 0 whatever its
                // rate.
                double dAmount = 0;

                double dRate1 = 0;
                double dRate2 = 0;
                // TryParse leaves the rate at 0 when the stored percentage is empty or not
                // numeric. addAddInRateAmt then treats the row as a fixed-amount row rather than a
                // rate row.
                double.TryParse(oth1Perc, out dRate1);
                double.TryParse(oth2Perc, out dRate2);
                if (oth1Text.Length > 0)
                {
                    addAddInRateAmt(oth1Text, dRate1, dAmount);
                }

                if (oth2Text.Length > 0)
                {
                    addAddInRateAmt(oth2Text, dRate2, dAmount);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getFormat");
            }
        }
        /// <summary>
        /// Appends a row with the next serial number. Rate and Amount are exclusive: a non-zero
        /// Rate stores Amount as 0, and a zero Rate stores the given Amount.
        /// </summary>
        public void addAddInRateAmt(string Descr, double Rate, double Amount)
        {
            try
            {
                object resSNOMax;
                // On an empty table MAX returns NULL, which arrives as DBNull and starts numbering
                // at 1. For example, if the highest SNO is 4, the new row gets 5.
                string sSql = "Select Max(SNO) NextID From JstExtras";
                using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, GlobalClass.cnEstCurrent))
                {
                    resSNOMax = sqlCmd.ExecuteScalar();
                }

                int iRNONext;
                if (!resSNOMax.Equals(System.DBNull.Value))
                {
                    // Convert.ToInt16 throws OverflowException when the highest SNO is above
                    // 32767. The catch below then shows the error and inserts nothing.
                    iRNONext = Convert.ToInt16(resSNOMax.ToString());
                }
                else
                {
                    iRNONext = 0;
                }

                iRNONext++;

                sSql = "INSERT INTO JstExtras(SNo, Descr, Rate, Amount) VALUES (@SNo, @Descr, @Rate, @Amount)";

                using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, GlobalClass.cnEstCurrent))
                {
                    sqlCmd.Parameters.AddWithValue("@SNo", iRNONext);
                    sqlCmd.Parameters.AddWithValue("@Descr", Descr);
                    sqlCmd.Parameters.AddWithValue("@Rate", Rate);
                    // The 0 passed here is converted to double, so the comparison is exact. A rate
                    // of 0.0 keeps Amount, while a rate of 0.5 stores 0.
                    if (Rate.Equals(0))
                    {
                        sqlCmd.Parameters.AddWithValue("@Amount", Amount);
                    }
                    else
                    {
                        sqlCmd.Parameters.AddWithValue("@Amount", 0);
                    }
                    sqlCmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addAddInRate");
            }
        }
        /// <summary>
        /// Rewrites every editable column of the row identified by RNO, which is the key; SNO
        /// itself can be changed here. It uses the same Rate/Amount rule as addAddInRateAmt.
        /// </summary>
        public void updAddInRateAmt(int RNO, int SNO, string Descr, double Rate, double Amount, int Round)
        {
            try
            {
                string sSql = "Update JstExtras Set SNo = @SNo, Descr = @Descr, Rate = @Rate, [Round] = @Round, Amount = @Amount Where RNo = @RNo";

                using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, GlobalClass.cnEstCurrent))
                {
                    sqlCmd.Parameters.AddWithValue("@RNo", RNO);
                    sqlCmd.Parameters.AddWithValue("@SNo", SNO);
                    sqlCmd.Parameters.AddWithValue("@Descr", Descr);
                    sqlCmd.Parameters.AddWithValue("@Rate", Rate);
                    // A fixed-amount row always gets Round = 2 and ignores the Round argument. A
                    // rate row keeps the given Round and has its Amount forced to 0.
                    if (Rate.Equals(0))
                    {
                        sqlCmd.Parameters.AddWithValue("@Amount", Amount);
                        sqlCmd.Parameters.AddWithValue("@Round", 2);
                    }
                    else
                    {
                        sqlCmd.Parameters.AddWithValue("@Amount", 0);
                        sqlCmd.Parameters.AddWithValue("@Round", Round);
                    }
                    sqlCmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updAddInRateAmt");
            }
        }

        /// <summary>
        /// Removes the single row with this RNo. An RNo that does not exist changes no rows and
        /// raises no error.
        /// </summary>
        public void delAddInRateAmt(long RNO)
        {
            try
            {
                string sSql = "DELETE JstExtras Where RNo = @RNo ";

                using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, GlobalClass.cnEstCurrent))
                {
                    sqlCmd.Parameters.AddWithValue("@RNo", RNO);
                    sqlCmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "delAddInRateAmt");
            }
        }

        /// <summary>
        /// Gets a rdData table with the additional amounts added for the current DSR
        /// </summary>
        /// <returns>Returns a filled rdData table</returns>
        public DataTable getAddIns()
        {
            // The table is created before the try, so a failed query returns an empty table with
            // no columns rather than null.
            DataTable dtable = new DataTable();
            try
            {
                DataSet ds = new DataSet();
                // The adapter is given a connection string instead of the shared connection
                // object, so the query does not depend on GlobalClass.cnEstCurrent being open.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter("Select RNo, SNo, Descr, Rate, [Round], Amount From JstExtras Order By SNo", GlobalClass.cnsEstCurrent))
                {
                    da.Fill(ds, "JstExtras");
                }

                dtable = ds.Tables[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updAddInRateAmt");
            }
            return dtable;
        }
    }

    /// <summary>
    /// Both methods apply the filter GorI = 5 for the current GlobalClass.subID and return 0 when
    /// no rows match. Errors are rethrown to the caller, unlike in clsJstExtras.
    /// </summary>
    class clsAddInsUpdBill9
    {
        /// <summary>
        /// colName is placed into the SQL text as it is, so it must be a plain BillsItems column
        /// name. SUM over no rows returns NULL, which the DBNull check turns into 0.
        /// </summary>
        public double getBillGTotal(string colName)
        {
            double resSum = 0;
            try
            {
                object objSum;
                string sSql = "Select Sum(" + colName + ") From BillsItems Where SubID = @SubID And  GorI=5 ";
                using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, GlobalClass.cnEstCurrent))
                {
                    sqlCmd.Parameters.AddWithValue("@SubID", GlobalClass.subID);
                    objSum = sqlCmd.ExecuteScalar();
                    if (!objSum.Equals(System.DBNull.Value))
                    {
                        resSum = Convert.ToDouble(objSum);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return resSum;
        }

        /// <summary>
        /// Same as getBillGTotal, but only rows with ItemIn = 1 are counted.
        /// </summary>
        public double getBillGTotalE(string colName)
        {
            double resSum = 0;
            try
            {
                object objSum;
                string sSql = "Select Sum(" + colName + ") From BillsItems Where SubID = @SubID And  GorI=5 And ItemIn = 1";
                using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, GlobalClass.cnEstCurrent))
                {
                    sqlCmd.Parameters.AddWithValue("@SubID", GlobalClass.subID);
                    objSum = sqlCmd.ExecuteScalar();
                    if (!objSum.Equals(System.DBNull.Value))
                    {
                        resSum = Convert.ToDouble(objSum);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return resSum;
        }
    }

    /// <summary>
    /// Copys Location's Rataes from NS DB to Master DB
    /// </summary>
    class cCopyLocNS2Master
    {
        /// <summary>
        /// Source database that locations and rates are read from. The caller must open it before
        /// calling doCopyLocs.
        /// </summary>
        public SqlCeConnection conNS;
        /// <summary>
        /// Target database that receives locations and rates. The caller must also open it first.
        /// </summary>
        public SqlCeConnection conMaster;

        /// <summary>
        /// For each location in Locations&lt;sDSR&gt; with Fnd = 0, in name order, this makes sure
        /// the location exists in the master database. It then copies that location's market rates
        /// under the master's ID.
        /// </summary>
        public void doCopyLocs(string sDSR)
        {
            try
            {
                // This must run first, because copyMktPrice builds its table name from
                // GlobalClass.DSR and not from sDSR.
                GlobalClass.DSR = sDSR;

                cMktRatesNS objLocs = new cMktRatesNS();

                string LocName = "";
                long LocIDFrom = 0;
                long LocIDTo = 0;

                string sSql = "Select LocID, LocName From Locations" + sDSR + " Where Fnd = 0 Order By LocName";
                using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, conNS))
                {
                    using (SqlCeDataReader rdrDB = sqlCmd.ExecuteReader())
                    {
                        while (rdrDB.Read())
                        {
                            LocName = rdrDB["LocName"].ToString();
                            long.TryParse(rdrDB["LocID"].ToString(), out LocIDFrom);

                            // The target ID is looked up by LocName right after addLoc. Source and
                            // master IDs can therefore differ, and only the name links the two.
                            objLocs.addLoc(conMaster, LocName);
                            LocIDTo = objLocs.getLocationID(conMaster, LocName);

                            // The inner copy opens a second reader on conNS while this reader is
                            // still open on the same connection.
                            doCopyLocRates(sDSR, LocIDFrom, LocIDTo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads every MarketRates&lt;sDSR&gt; row for the source location and writes its five
        /// values onto the matching material under the target location.
        /// </summary>
        private void doCopyLocRates(string sDSR, long FromLocID, long ToLocID)
        {
            try
            {
                string MatID = "";

                double mktPrice;
                double BP;
                double Discount;
                double ED;
                double VAT;
                
                string sSql = "Select MatId, MktPrice, BP, Discount, ED, VAT From MarketRates" + sDSR + " Where LocID = @FromLocID";
                using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, conNS))
                {
                    sqlCmd.Parameters.AddWithValue("FromLocID", FromLocID);
                    using (SqlCeDataReader rdrDB = sqlCmd.ExecuteReader())
                    {
                        while (rdrDB.Read())
                        {
                            MatID = rdrDB["MatId"].ToString();

                            mktPrice = Convert.ToDouble(rdrDB["mktPrice"]);
                            BP = Convert.ToDouble(rdrDB["BP"]);
                            Discount = Convert.ToDouble(rdrDB["Discount"]);
                            ED = Convert.ToDouble(rdrDB["ED"]);
                            VAT = Convert.ToDouble(rdrDB["VAT"]);

                            copyMktPrice(ToLocID.ToString(), MatID, mktPrice, BP, Discount, ED, VAT);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only updates rows that already exist. If the master has no MarketRates row for this
        /// LocId and MatId, nothing is written and no error is raised.
        /// </summary>
        private void copyMktPrice(string locID, string MatID, double mktPrice, double BP, double Discount, double ED, double VAT)
        {
            try
            {
                string sSql = "Update MarketRates" + GlobalClass.DSR + " Set MktPrice = @mktPrice, BP = @BP, Discount = @Discount, ED = @ED, VAT = @VAT Where LocId = @LocID And MatId = @MatId ";

                using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, conMaster))
                {
                    // The parameter names here are given without "@" and in different case from
                    // the SQL text; SQL Server Compact matches them to the "@" placeholders.
                    sqlCmd.Parameters.AddWithValue("locID", locID);
                    sqlCmd.Parameters.AddWithValue("MatID", MatID);
                    sqlCmd.Parameters.AddWithValue("mktPrice", mktPrice);
                    sqlCmd.Parameters.AddWithValue("BP", BP);
                    sqlCmd.Parameters.AddWithValue("Discount", Discount);
                    sqlCmd.Parameters.AddWithValue("ED", ED);
                    sqlCmd.Parameters.AddWithValue("VAT", VAT);

                    sqlCmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }

    /// <summary>
    /// EstaVersion chooses the DBNames query shape in getDBNames. Import methods open their own
    /// connections, and failures are shown in a message box instead of being rethrown.
    /// </summary>
    class cAdd2NS
    {
        /// <summary>
        /// Only the value "12" changes any behavior.
        /// </summary>
        public string EstaVersion = "16";

        /// <summary>
        /// Sets all four counters to 0 on every DBNames row in the NS database, using a connection
        /// that is opened and closed here.
        /// </summary>
        public void initRowsCount()
        {
            try
            {
                string sSql = "Update DBNames Set Items = 0, Analysis = 0, Materials = 0, Locations = 0 ";

                using (SqlCeConnection conn = new SqlCeConnection(GlobalClass.cnsNS))
                {
                    using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, conn))
                    {
                        conn.Open();
                        sqlCmd.ExecuteNonQuery();
                        conn.Close();
                   }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "initRowsCount");
            }
        }

        /// <summary>
        /// Imports a single DSR, with its source and target suffixes given separately. bLocations
        /// decides whether MarketRates and Locations are copied as well.
        /// </summary>
        public void doImport1DSRNS(string DSRFrom, string DSRTo, string connStrMaster, bool bLocations)
        {
            try
            {
                SqlCeConnection connNS = new SqlCeConnection(GlobalClass.cnsNS);
                connNS.Open();

                SqlCeConnection connFromMast = new SqlCeConnection(connStrMaster);
                connFromMast.Open();

                doImportsDSR(DSRFrom, DSRTo, connNS, connFromMast, bLocations);

                connFromMast.Close();
                connNS.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doImport1DSRNS");
            }
        }

        /// <summary>
        /// Imports every DSR listed in the master's DBNames using the same suffix on both sides,
        /// always including locations. A DSR is skipped when the master has no Items&lt;DSR&gt;
        /// table.
        /// </summary>
        public void doImportAllNS(string connStrMaster)
        {
            try
            {
                DataTable dtDBNames = getDBNames(connStrMaster);

                SqlCeConnection connNS = new SqlCeConnection(GlobalClass.cnsNS);
                connNS.Open();

                SqlCeConnection connFromMast = new SqlCeConnection(connStrMaster);
                connFromMast.Open();

                string sDSR;
                foreach (DataRow dr in dtDBNames.Rows)
                {
                    sDSR = dr["DSR"].ToString();
                    if(tableFound("Items" + sDSR, connFromMast))
                    {
                        doImportsDSR(sDSR, sDSR, connNS, connFromMast, true);
                    }
                }

                connFromMast.Close();
                connNS.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doImportAllNS");
            }
        }

        private DataTable getDBNames(string cns)
        {
            DataTable dtable = new DataTable();
            try
            {
                string sSql = "Select DSR, DisplayName From DBNames Order By DSR";
                // Older layouts keep the identifier in DBID. Aliasing it to DSR lets callers read
                // dr["DSR"] either way.
                if (this.EstaVersion.Equals("12"))
                {
                    sSql = "Select DBID DSR, DisplayName From DBNames Order By DBID";
                }

                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sSql, cns))
                {
                    da.Fill(ds, "DBNames");
                }

                dtable = ds.Tables[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getDBNames");
            }
            return dtable;
        }

        /// <summary>
        /// Writes every row from reader into tableName in the GlobalClass.cnsNS database, using the
        /// ErikEJ SqlCeBulkCopy library. The destination is always that database, whichever
        /// connection the reader came from.
        /// </summary>
        private static void DoBulkCopy(bool keepNulls, IDataReader reader, string tableName)
        {
            try
            {
                ErikEJ.SqlCe.SqlCeBulkCopyOptions options = default(ErikEJ.SqlCe.SqlCeBulkCopyOptions);
                if (keepNulls)
                {
                    // With KeepNulls, NULLs in the source stay NULL instead of taking the
                    // destination column defaults.
                    options |= ErikEJ.SqlCe.SqlCeBulkCopyOptions.KeepNulls;
                }

                using (ErikEJ.SqlCe.SqlCeBulkCopy sqlBulk = new ErikEJ.SqlCe.SqlCeBulkCopy(GlobalClass.cnsNS, options))
                {
                    sqlBulk.DestinationTableName = tableName;
                    sqlBulk.WriteToServer(reader);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DoBulkCopy");
            }
        }

        /// <summary>
        /// Look for tables in master database - Items DSR will be enough as this is onething for items in a Sector
        /// </summary>
        private bool tableFound(string tabName, SqlCeConnection connFromMast)
        {
            // A table is considered present when information_schema.columns lists at least one
            // column for it. On a query error the message is shown and false is returned.
            bool resFound = false;
            try
            {
                string cmdText = "select count(*) a from information_schema.columns where table_name=@tabName";

                using (SqlCeCommand command = new SqlCeCommand(cmdText, connFromMast))
                {
                    command.Parameters.AddWithValue("@tabName", tabName);
                    object a = command.ExecuteScalar();
                    if (Convert.ToInt16(a.ToString()) > 0)
                    {
                        resFound = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "tableFound");
            }

            return resFound;
        }

        /// <summary>
        /// Copy order: Items first, then for non-project targets Materials, optionally MarketRates
        /// and Locations, then Analysis. Row counts are refreshed last from the NS copy.
        /// </summary>
        private void doImportsDSR(string DSRFrom, string DSRTo, SqlCeConnection connNS, SqlCeConnection connFromMast, bool bLocations)
        {
            try
            {
                string tNameFrom = "";
                string tNameTo = "";

                // All DSRs items will be imported for visualisation
                tNameFrom = "Items" + DSRFrom;
                tNameTo = "Items" + DSRTo;
                addRows(tNameFrom, tNameTo, true, connFromMast);

                //Materials table does not belong to the Sector - if Current Database is Project, then no materials are imported.
                if (!DSRTo.Substring(0, 1).Equals("P"))
                {
                    tNameFrom = "Materials" + DSRFrom;
                    tNameTo = "Materials" + DSRTo;
                    addRows(tNameFrom, tNameTo, true, connFromMast);

                    if (bLocations)
                    {
                        tNameFrom = "MarketRates" + DSRFrom;
                        tNameTo = "MarketRates" + DSRTo;
                        // Rates and locations are copied in full, with srOnly false, because the
                        // SRItem filter only applies to Items and Materials.
                        addRows(tNameFrom, tNameTo, false, connFromMast);

                        tNameFrom = "Locations" + DSRFrom;
                        tNameTo = "Locations" + DSRTo;
                        addRows(tNameFrom, tNameTo, false, connFromMast);
                    }

                    addAnalysis(DSRFrom, DSRTo, connFromMast);
                }

                updtRowsCount(connNS, DSRTo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doImportsDSR");
            }
        }

        /// <summary>
        /// With srOnly true, only rows where SRItem = 0 are copied. Source and destination tables
        /// are expected to share the columns that SELECT * returns.
        /// </summary>
        private void addRows(string tNameFrom, string tNameTo, bool srOnly, SqlCeConnection connFromMast)
        {
            try
            {
                string sItem = "";

                sItem = "Select * From " + tNameFrom;
                if (srOnly)
                {
                    sItem += " Where SRItem = 0 ";
                }

                SqlCeCommand cmmFromMaster = new SqlCeCommand(sItem, connFromMast);
                IDataReader rdrFromMaster = cmmFromMaster.ExecuteReader();
                DoBulkCopy(true, rdrFromMaster, tNameTo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addRows");
            }
        }

        /// <summary>
        /// Copies analysis lines only for items with GorI = 5 and SRItem = 0, which is a subset of
        /// the items addRows copied. The explicit column list decides which Analysis columns reach
        /// the target.
        /// </summary>
        private void addAnalysis(string DSRFrom, string DSRTo, SqlCeConnection connFromMast)
        {
            try
            {
                string tNameTo = "Analysis" + DSRTo;

                string sItem = "Select ItemID, SrNo, MatDesc, MatID, Qty, PQty, QUnit, Price, NUnit, PUnit, OffSetNo, Equation, Total, RoundOn, Round5, SortID, AnalysisLevel, SubAnalysis, NAUnit, cQty From Analysis" + DSRFrom;
                sItem += " Where ItemID In (Select ItemID From Items" + DSRFrom + " Where GorI = 5 And SRItem = 0 )";

                SqlCeCommand cmmFromMaster = new SqlCeCommand(sItem, connFromMast);
                IDataReader rdrFromMaster = cmmFromMaster.ExecuteReader();
                DoBulkCopy(true, rdrFromMaster, tNameTo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addAnalysis");
            }
        }
        /// <summary>
        /// Counts what the NS database now holds for this DSR and stores the counts in its DBNames
        /// row. For a DSR starting with "P" the Items count is taken but not written.
        /// </summary>
        private void updtRowsCount(SqlCeConnection connNS, string DSR)
        {
            long RowsItem = 0;
            long RowsAnalysis = 0;
            long RowsMaterials = 0;
            long RowsLocations = 0;
            string resSQL = "";

            try
            {
                string sSql = "Select Count(*) DBCnt From Items" + DSR;
                using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, connNS))
                {
                    resSQL = sqlCmd.ExecuteScalar().ToString();
                }
                // A count that cannot be parsed leaves the value at 0.
                long.TryParse(resSQL, out RowsItem);

                if (!DSR.Substring(0, 1).Equals("P"))
                {
                    sSql = "Select Count(*) DBCnt From Materials" + DSR;
                    using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, connNS))
                    {
                        resSQL = sqlCmd.ExecuteScalar().ToString();
                    }
                    long.TryParse(resSQL, out RowsMaterials);

                    sSql = "Select Count(*) DBCnt From Locations" + DSR;
                    using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, connNS))
                    {
                        resSQL = sqlCmd.ExecuteScalar().ToString();
                    }
                    long.TryParse(resSQL, out RowsLocations);
                    DataTable dt = new DataTable();
                    // Analysis is counted by distinct ItemID, not by row. For example, rows for
                    // items 7, 7 and 9 give RowsAnalysis = 2.
                    sSql = "Select Distinct ItemID From Analysis" + DSR;
                    using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, connNS))
                    {
                        using (SqlCeDataReader rdrDB = sqlCmd.ExecuteReader())
                        {
                            dt.Load(rdrDB);
                        }
                    }
                    RowsAnalysis = dt.Rows.Count;

                    // Only the DBNames row whose DSR matches is updated. If no row has this DSR,
                    // the counts are dropped without an error.
                    sSql = "Update DBNames Set Items = @Items, Analysis = @Analysis, Materials = @Materials, Locations = @Locations Where DSR = @DSR";
                    using (SqlCeCommand sqlCmd = new SqlCeCommand(sSql, connNS))
                    {
                        sqlCmd.Parameters.AddWithValue("Items", RowsItem);
                        sqlCmd.Parameters.AddWithValue("Materials", RowsMaterials);
                        sqlCmd.Parameters.AddWithValue("Analysis", RowsAnalysis);
                        sqlCmd.Parameters.AddWithValue("Locations", RowsLocations);
                        sqlCmd.Parameters.AddWithValue("DSR", DSR);
                        sqlCmd.ExecuteNonQuery();
                    }
                }
                    
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updtRowsCount");
            }
        }
    }

}
