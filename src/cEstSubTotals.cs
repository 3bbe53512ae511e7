/*
 * Recomputes item amounts and keeps up the sub-total and total rows of the estimate item tables in
 * the SQL Server Compact database on GlobalClass.cnEstCurrent. The queries tell rows apart by
 * GorI: 5 marks priced items, 1 marks rows that receive group sums in L1Amount, 0 marks per-group
 * sub-total rows whose SortID ends in 9999, and 70 marks the total row with SortID 99999970.
 * EstSubTotals is the main path. It writes and numbers group sub-totals for
 * GlobalClass.tableEstItems at GlobalClass.subID. For a sub-estimate it also copies quantities and
 * prices from EstItems1 into EstItems and reprices SubID 1. Finally it pushes group sums into the
 * GorI 1 rows. Most methods read GlobalClass settings rather than taking arguments, and most catch
 * their own errors and show them in a message box, so one failed step does not stop the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;


namespace Esta14
{
    /// <summary>
    /// Holds no fields. Every method works through the shared GlobalClass connection and settings.
    /// </summary>
    class cEstSubTotals
    {
        /// <summary>
        /// called in eEstSOR
        /// 
        /// </summary>
        public void EstSubTotals()
        {
            try
            {
                // Sub-totals must be written before numbering. updateSHeadTotal resets HUnit to
                // sortID.GorI, which would overwrite the HUnit that makeSLNoOfSubTotals sets if
                // the order were reversed.
                addSubHeadTotals(GlobalClass.tableEstItems, GlobalClass.subID);// update fields in EstItems in nab210 (subid = 0) & in EstItems of Sub-Est
                makeSLNoOfSubTotals(GlobalClass.tableEstItems, GlobalClass.subID);

                if (GlobalClass.subest)
                {
                        // The sub-estimate steps copy quantities first and leads second, then
                        // recompute amounts at SubID 1. This way the amounts are priced from the
                        // copied Qty and OriginalPrice rather than from stale values.
                        updateQtyInEstMain();
                        updateLeadQtyInEstMain();
                        updateAmount("EstItems", 1);   // update Amountfields in EstItems at subid = 1

                    // Sub-totals at SubID 1 are added only when GlobalClass.shead is false and the
                    // item order is not "O". This matches the rule updateInEstNames uses to decide
                    // whether GorI 0 and 1 rows show in the estimate.
                    if (!GlobalClass.shead && !GlobalClass.Order.Equals("O"))
                    {                    
                        addSubHeadTotals("EstItems", 1);  // update fields in EstItems at Subid =  1, noheader
                        makeSLNoOfSubTotals("EstItems", 1);
                    }
                }
                // Runs for every estimate, sub-estimate or not, so head rows always get fresh
                // group sums.
                updateGroupTot();

            }
            catch (Exception ex)
            {
                // updateQtyInEstMain, updateLeadQtyInEstMain and updateGroupTot rethrow their
                // errors. Any failure in them ends up here, and the remaining steps are skipped.
                MessageBox.Show(ex.Message, "doEstSubTotals");
            }
        }

        public void EstTotals()
        {
            try
            {
                // calc summary tot in AddIns
                clsAddInsUpdEst cEstAdd = new clsAddInsUpdEst();
                // The three add-in steps run in sequence, and updateInEstNames runs last. An
                // exception in any of them skips the rest and is shown under the caption below.
                cEstAdd.doCalcSumInAddIns();          // get the Add-Ins & subest include/exlude flag, saveadd, SaveTot, updEstAdd 
                cEstAdd.updAddIns2Estimate();
                cEstAdd.doUpdTot4AgreedAmt();          // as repalced by AMTAgreedAmt
                updateInEstNames();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doEstTotals");
            }
        }

        /// <summary>
        /// for LeadType > 0 the Qty in Main will be updated from Item nabi01
        /// so that the head qty can be determined in Repeat ordered head items of EstRpt
        /// And if Subid = 0, when updateAmount is called this time, the Amount of Heand items
        /// get computed from the right Qty in Main, And not from the Sub-est items.
        /// Call at end of doEstSubTotals
        /// </summary>
        private void updateQtyInEstMain()
        {
            try
            {
                string sqlstr;
                string SortID;
                string Qty;

                // Sums the quantities of plain (LeadType 0) items per SortID across every SubID in
                // EstItems1. For example, two rows with SortID 0301 and Qty 2 and 3 write Qty 5 to
                // each EstItems row with SortID 0301.
                sqlstr = "Select SortID, Sum(Qty) TotQty From EstItems1 Where GorI = 5 And LeadType = 0 Group By SortID ";

                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                using (SqlCeDataReader dr = cmdA.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        SortID = dr["SortID"].ToString();
                        // A null sum, which happens when every Qty in the group is null, is
                        // written as 0.
                        Qty = (dr["TotQty"].Equals(DBNull.Value)) ? "0" : dr["TotQty"].ToString();

                        sqlstr = "Update EstItems Set Qty = @Qty Where SortID = @SortID";

                        // The reader's own command object is reused for the update while the
                        // reader stays open. Its text and parameters are replaced on each row.
                        cmdA.CommandText = sqlstr;
                        cmdA.Parameters.Clear();
                        cmdA.Parameters.AddWithValue("Qty", Convert.ToDouble(Qty));
                        cmdA.Parameters.AddWithValue("SortID", SortID);
                        cmdA.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void updateLeadQtyInEstMain()
        {
            try
            {
                string sqlstr;
                object SubID;
                string SortID;
                object Occurs;
                object Qty;
                object OriPrice;
                object Lead;

                // Ordering by SortId and Occurs makes the updates run in a fixed order.
                sqlstr = "Select SubID, SortID, Occurs, Lead, Qty, OriginalPrice From EstItems1 Where GorI = 5 And LeadType > 0 " +
                        "ORDER BY SortId, Occurs ";

                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                using (SqlCeDataReader dr = cmdA.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Values are kept as object, so a DBNull in EstItems1 is passed through
                        // and stored as null rather than converted.
                        SubID = dr["SubID"];
                        SortID = dr["SortID"].ToString();
                        Occurs = dr["occurs"];
                        Qty = dr["Qty"];
                        Lead = dr["Lead"];
                        OriPrice = dr["OriginalPrice"];


                        // Each lead row is matched on SortID, Occurs and FromSubID = the EstItems1
                        // SubID. EstItems rows with no such match are left unchanged.
                        sqlstr = "Update EstItems Set OriginalPrice = @OriPrice, Qty = @Qty, Lead = @Lead" +
                                  " Where SortID = @SortID And Occurs = @Occurs And FromSubID = @SubID";

                        cmdA.CommandText = sqlstr;
                        cmdA.Parameters.Clear();
                        cmdA.Parameters.AddWithValue("OriPrice", OriPrice);
                        cmdA.Parameters.AddWithValue("Qty", Qty);
                        cmdA.Parameters.AddWithValue("Lead", Lead);
                        cmdA.Parameters.AddWithValue("SortID", SortID);
                        cmdA.Parameters.AddWithValue("Occurs", Occurs);
                        cmdA.Parameters.AddWithValue("SubID", SubID);
                        cmdA.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For every item in table, calc OriginalAmount & AgreedAmount from qty & rates.
        /// called by EstSubTotals, and doAddInsAmt in clsAddInsUpdEst
        /// </summary>
        public void updateAmount(string tabName, long SubEstID)
        {
            try
            {
                string sqlstr;

                // Only priced items (GorI 5) at the given SubID are loaded. Sub-totals and totals
                // are not repriced here.
                sqlstr = "Select * From " + tabName + " WHERE [SubID] = @SubEstID And GorI = 5 ";
                
                DataSet ds = new DataSet();

                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                {
                    cmdA.Parameters.AddWithValue("SubEstID", SubEstID);
                    // The command builder generates the UPDATE that da.Update runs. This requires
                    // the table to expose a primary key.
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmdA))
                    using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da))
                    {
                        da.Fill(ds, tabName);

                        double nOrgRate, nAgrRate, nQty, nNUnit, nOrgAmt, nAgrAmt;
                        clsRoundAmt objRound;

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // OriginalPrice and AgreedPrice have no null check. A DBNull there
                            // throws, the handler shows the message, and da.Update never runs, so
                            // no row of this batch is saved.
                            nOrgRate = Convert.ToDouble(dr["OriginalPrice"]);
                            nAgrRate = Convert.ToDouble(dr["AgreedPrice"]);

                            nQty = dr["Qty"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["Qty"]);
                            nNUnit = dr["NUnit"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["NUnit"]);
                            // A missing or zero NUnit is treated as 1, which avoids division by
                            // zero.
                            if (nNUnit.Equals(0)) { nNUnit = 1; }

                            objRound = new clsRoundAmt();
                            // Amount = rate × Qty ÷ NUnit, then rounded by RoundedToRupees. For
                            // example, rate 250, Qty 12 and NUnit 10 give 300 before rounding.
                            nOrgAmt = nOrgRate * nQty / nNUnit;
                            nOrgAmt = objRound.RoundedToRupees(nOrgAmt);

                            nAgrAmt = nAgrRate * nQty / nNUnit;
                            nAgrAmt = objRound.RoundedToRupees(nAgrAmt);

                            dr["OriginalAmount"] = nOrgAmt;
                            dr["AgreedAmount"] = nAgrAmt;

                            // HFDescr always gets the words for the original rate, never the
                            // agreed rate.
                            cNum2Words cWords = new cNum2Words();
                            string strHFDescr = cWords.DoConvert(nOrgRate);
                            dr["HFDescr"] = strHFDescr;
                        }

                        // All edited rows are written back in one call after the loop.
                        da.Update(ds, tabName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateAmount");
            }
        }

        /// <summary>
        /// Same load and save as updateAmount, but only HFDescr is rewritten from OriginalPrice.
        /// Amounts are left as they are.
        /// </summary>
        public void updatePriceInWords(string tabName, long SubEstID)
        {
            try
            {
                string sqlstr;

                sqlstr = "Select * From " + tabName + " WHERE [SubID] = @SubEstID And GorI = 5 ";

                DataSet ds = new DataSet();
                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                {
                    cmdA.Parameters.AddWithValue("SubEstID", SubEstID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmdA))
                    using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da))
                    {
                        da.Fill(ds, tabName);

                        double OrgRate;

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            OrgRate = Convert.ToDouble(dr["OriginalPrice"]);


                            cNum2Words cWords = new cNum2Words();
                            string strHFDescr = cWords.DoConvert(OrgRate);
                            dr["HFDescr"] = strHFDescr;

                            
                        }

                        da.Update(ds, tabName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updatePriceInWords");
            }
        }

        // SR 
        // called by eEstSOR
        public void updateSRMR(string tabName, long SubEstID)
        {
            try
            {
                string sqlstr;

                sqlstr = "";

                // Only rows whose OrgAmtText is null are filled, so text already entered is kept.
                // SRItem 1 gets SR, SRItem 0 gets MR, and rows with any other SRItem stay null.
                sqlstr = "Update " + tabName + " Set OrgAmtText='SR' WHERE [SubID] = @SubEstID And GorI = 5 " +
                            "And SRItem = 1 And OrgAmtText is null";
                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                {
                    cmdA.Parameters.AddWithValue("SubEstID", SubEstID);
                    cmdA.ExecuteNonQuery();

                    sqlstr = "Update " + tabName + " Set OrgAmtText='MR' WHERE [SubID] = @SubEstID And GorI = 5 " +
                                "And SRItem = 0 And OrgAmtText is null ";
                    // The SubEstID parameter added above stays on the command, so the second
                    // statement reuses it.
                    cmdA.CommandText = sqlstr;
                    cmdA.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateSRMR");
            }
        }
        public void updateInEstNames()
        {
            try
            {
                //  check the EstOrder, and if Old, ie, Not Og, make inEst = 0 for items & Heads
                string sqlstr;
                // If EstNames has no rows, these defaults make the flag 0. If it has several rows,
                // the last row read wins.
                bool SHead = true;
                string Order = "E";

                sqlstr = "SELECT * FROM EstNames";
                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                using (SqlCeDataReader dr = cmdA.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        SHead = Convert.ToBoolean(dr["SHead"]);
                        Order = dr["ItemOrder"].ToString();
                    }
                }
                // When SHead is set or the order is "O", rows with GorI 0 and 1 get inEst = 0;
                // otherwise they get 1. This applies to every SubID in the current table.
                if (SHead || Order.Equals("O"))
                { sqlstr = "Update " + GlobalClass.tableEstItems + " Set inEst = 0 Where GorI in (0, 1) "; }
                else
                { sqlstr = "Update " + GlobalClass.tableEstItems + " Set inEst = 1 Where GorI in (0, 1) "; }

                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                { cmdA.ExecuteNonQuery(); }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getFormat");
            }
        }


        /// <summary>
        /// ie, calc tot in sub-head
        /// </summary>
        public void addSubHeadTotals(string tabName, int subid)
        {
            try
            {
                string sqlstr;
                // One result row per GroupID. Null sums are turned into 0 below.
                sqlstr = "Select GroupID, Sum(OriginalAmount) TotAmt, Sum(JustAmount) TotJAmt, Sum(AhrAlrJustAmount) TotAhrAlrJAmt, " +
                           "Sum(AgreedAmount) TotAAmt, Sum(QuotAmount) TotQuotAmt From " + tabName + " Where SubId = @SubID " +
                           "And GorI = 5 Group By GroupID";



                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                {
                    cmdA.Parameters.AddWithValue("SubID", subid);
                    // The reader stays open while the update or insert for each group runs on the
                    // same connection.
                    using (SqlCeDataReader dr = cmdA.ExecuteReader())
                    {

                        string GroupID = "";
                        double nTotAmt, nTotJAmt, nTotAAmt, nTotQuotAmt, nTotAhrAlrJAmt;
                        string sortID = "";
                        while (dr.Read())
                        {
                            GroupID = dr["GroupID"].ToString();
                            nTotAmt = dr["TotAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["TotAmt"].ToString());
                            nTotJAmt = dr["TotJAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["TotJAmt"].ToString());
                            nTotAhrAlrJAmt = dr["TotAhrAlrJAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["TotAhrAlrJAmt"].ToString());
                            nTotAAmt = dr["TotAAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["TotAAmt"].ToString());
                            nTotQuotAmt = dr["TotQuotAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["TotQuotAmt"].ToString());

                            // The sub-total SortID pads a one-character GroupID with a leading 0
                            // and appends 9999. For example, group 3 becomes 039999, and group 12
                            // becomes 129999. Longer ids are not padded.
                            sortID = GroupID;
                            if (sortID.Length == 1)
                            { sortID = "0" + GroupID; }
                            sortID = sortID + "9999";
                            cdCopyItem objItem = new cdCopyItem();
                            bool Found = objItem.ItemFound(sortID, tabName, "1");
                            // Rows are passed with GorI 0, so an inserted sub-total gets ItemNo 0
                            // and HUnit such as 039999.0.
                            if (Found)
                            { updateSHeadTotal(tabName, subid, sortID, nTotAmt, nTotJAmt, nTotAhrAlrJAmt, nTotAAmt, nTotQuotAmt, 0); }
                            else
                            { insertSHeadTotal(tabName, subid, GroupID, sortID, nTotAmt, nTotJAmt, nTotAhrAlrJAmt, nTotAAmt, nTotQuotAmt, 0, "Sub-Total"); }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addSubHeadTotals");
            }
        }

        /// <summary>
        /// Make SLNo of Sub-Totals
        /// </summary>
        /// <param name="tabName"></param>
        /// <param name="SubEstID"></param>
        /// 
        private void makeSLNoOfSubTotals(string tabName, long SubEstID)
        {
            try
            {
                string sqlstr;

                sqlstr = "";
                // Each GorI 1 row at this SubID gets a running number in the order the rows are
                // returned. That number goes to the row whose SortId is its SortId plus 9999,
                // which is the form addSubHeadTotals builds from a group id.
                sqlstr += "Select SLNo, GroupID, SortId From " + tabName;
                sqlstr += " WHERE SubID = @SubEstID And GOrI = 1 ";

                DataSet ds = new DataSet();
                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                {
                    cmdA.Parameters.AddWithValue("SubEstID", SubEstID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmdA))
                    {
                        da.Fill(ds, tabName);
                    }

                    int nSlNo = 0;

                    string SortId = "";

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        nSlNo = nSlNo + 1;

                        SortId = dr["SortId"].ToString();

                        // For example, the third row read gives HUnit 39999 and ItemNo 3 on its
                        // sub-total row. If no row matches, nothing is changed.
                        sqlstr = "Update " + tabName + " Set HUnit = '" + nSlNo + "9999', " +
                            "ItemNo = " + nSlNo + " Where SortId = @SortId";


                        using (SqlCeCommand cmdB = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                        {
                            cmdB.Parameters.AddWithValue("SortId", SortId + "9999");
                            cmdB.ExecuteNonQuery();
                        }
                    }
                }

                ds.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "makeSLNoOfSubTotals");
            }
        }
        //======================================================================
        // addTotal 
        /// <summary>
        /// called in extra.cs, doUpdAddInForEst, Updateitem
        /// </summary>
        public void addTotal(string tabName, int subid)
        {
            try
            {
                string sqlstr;
                double nTotAmt = 0, nTotJAmt = 0, nTotAAmt = 0, nTotQuotAmt = 0, nTotAhrAlrJAmt = 0;

                // -- tot = item's totoriginal (which is with extras also) 
                sqlstr = "Select Sum(OriginalAmount) TotAmt, Sum(JustAmount) TotJAmt, Sum(AhrAlrJustAmount) TotAhrAlrJAmt, " +
                            "Sum(AgreedAmount) TotAAmt, Sum(QuotAmount) TotQuotAmt From " + tabName + " Where SubId = @SubID " +
                            "And GorI = 5 ";


                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                {
                    cmdA.Parameters.AddWithValue("SubID", subid);
                    using (SqlCeDataReader dr = cmdA.ExecuteReader())
                    {
                        cmdA.Dispose();
                        while (dr.Read())
                        {
                            nTotAmt = dr["TotAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["TotAmt"].ToString());
                            nTotJAmt = dr["TotJAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["TotJAmt"].ToString());
                            nTotAAmt = dr["TotAAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["TotAAmt"].ToString());
                            nTotQuotAmt = dr["TotQuotAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["TotQuotAmt"].ToString());
                            nTotAhrAlrJAmt = dr["TotAhrAlrJAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["TotAhrAlrJAmt"].ToString());

                            cdCopyItem objItem = new cdCopyItem();

                            // The lookup and the inserted row both use SortID "99999970" with
                            // GorI 70, so a total created here is found and updated by this
                            // check on the next run.
                            bool Found = objItem.ItemFound("99999970", tabName, "1");
                            if (Found)
                            { updateSHeadTotal(tabName, subid, "99999970", nTotAmt, nTotJAmt, nTotAhrAlrJAmt, nTotAAmt, nTotQuotAmt, 70); }
                            else
                            { insertSHeadTotal(tabName, subid, "99", "99999970", nTotAmt, nTotJAmt, nTotAhrAlrJAmt, nTotAAmt, nTotQuotAmt, 70, "Total"); }
                        }
                    }

                }
                // The check uses GlobalClass.tableEstItems, not tabName. It passes
                // GlobalClass.subID rather than the subid argument, along with the agreed total
                // from the last row read, which is 0 if the read failed.
                if (GlobalClass.tableEstItems.Equals("ExtraItems"))
                {
                    cExtra objExtra = new cExtra();
                    objExtra.updateExtra(nTotAAmt, GlobalClass.subID);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addTotal");
            }
        }

        public void insertSHeadTotal(string tabName, int subid, string sGroupID, string sortID, double Amt,
                                                    double JAmt, double AhrAlrJAmt, double AAmt, double QAmt, int intGorI, string descr)
        {
            try
            {

                // The whole table is loaded only to get its schema for the adapter and command
                // builder before adding one row. The cost grows with the table size.
                string sqlAdpter = "Select * From " + tabName;

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sqlAdpter, GlobalClass.cnEstCurrent))
                using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds, tabName);

                    // ItemNo is GorI × 100000. For example, GorI 0 sub-totals get 0, and the GorI
                    // 70 total gets 7000000.
                    int itemNo = intGorI * 100000;

                    DataRow rowE = ds.Tables[0].NewRow();
                    rowE["SubID"] = subid;
                    rowE["EBDescr"] = descr;
                    rowE["EFDescr"] = descr;
                    rowE["GroupId"] = sGroupID;
                    rowE["GorI"] = intGorI;
                    rowE["ItemNo"] = itemNo;
                    rowE["Special"] = 1;
                    rowE["SortId"] = sortID;
                    // HUnit is built as SortId, a dot, then GorI, for example 039999.0.
                    // updateSHeadTotal builds the same form.
                    rowE["HUnit"] = sortID + "." + intGorI;
                    rowE["LeadType"] = 0;
                    rowE["L1Amount"] = Amt;
                    rowE["OriginalAmount"] = Amt;
                    rowE["JustAmount"] = JAmt;
                    rowE["AhrAlrJustAmount"] = AhrAlrJAmt;
                    rowE["AgreedAmount"] = AAmt;
                    rowE["QuotAmount"] = QAmt;

                    ds.Tables[0].Rows.Add(rowE);
                    da.Update(ds, tabName);
                }            
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "insertSHeadTotal");
            }
        }

        /// <summary>
        /// update tot in Head items - 
        /// </summary>
        public void updateSHeadTotal(string tabName, int subid, string sortID, double Amt,
                                                    double JAmt, double AhrAlrJAmt, double AAmt, double QAmt, int intGorI)
        {
            try
            {
                string sqlstr = "";
                // L1Amount and OriginalAmount both receive Amt, as they do in insertSHeadTotal.
                sqlstr = sqlstr + "Update " + tabName + " Set L1Amount = @Amt, ";
                sqlstr += "OriginalAmount = @Amt, JustAmount = @JAmt, AhrAlrJustAmount = @AhrAlrJAmt,";
                sqlstr += "AgreedAmount = @AAmt, QuotAmount = @QAmt, HUnit = @HUnit ";
                // The row is found by SubID and SortID only. GorI is not part of the match.
                sqlstr += "Where SubID = @SubID And SortID = @SortID";

                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                {
                    cmdA.Parameters.AddWithValue("SubID", subid);
                    cmdA.Parameters.AddWithValue("SortID", sortID);
                    cmdA.Parameters.AddWithValue("Amt", Amt);
                    cmdA.Parameters.AddWithValue("JAmt", JAmt);
                    cmdA.Parameters.AddWithValue("AhrAlrJAmt", AhrAlrJAmt);
                    cmdA.Parameters.AddWithValue("AAmt", AAmt);
                    cmdA.Parameters.AddWithValue("QAmt", QAmt);

                    cmdA.Parameters.AddWithValue("GorI", intGorI);
                    // This rewrite of HUnit replaces any number set earlier by
                    // makeSLNoOfSubTotals.
                    cmdA.Parameters.AddWithValue("HUnit", sortID + "." + intGorI);

                    cmdA.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateSHeadTotal");
            }
        }

        

        private void updateAgreedTotal(string tabName, int subid, string sortID, double AAmt)
        {
            try
            {
                // Changes only AgreedAmount on the row matched by SubID and SortID. Other amounts
                // are left as they are.
                string sqlstr = "Update " + tabName + " Set AgreedAmount = @AAmt Where SubID = @SubID And SortID = @SortID";

                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                {
                    cmdA.Parameters.AddWithValue("SubID", subid);
                    cmdA.Parameters.AddWithValue("SortID", sortID);
                    cmdA.Parameters.AddWithValue("AAmt", AAmt);

                    cmdA.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateSHeadTotal");
            }
        }


        public void updateGroupTot()
            {
          
            
            try
            {
                // This scans EstItems across every SubID, not just the current one. It sums
                // OriginalAmount of GorI 5 items per GroupID.
                string sqlstr = "Select GroupID, Sum(OriginalAmount) TotAmt From EstItems Where GorI = 5 Group By GroupID";

                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                {
                    // Both parameters are added before the reader opens. The unparameterised
                    // SELECT ignores them, and the loop then only swaps the command text and sets
                    // their values for each group.
                    cmdA.Parameters.AddWithValue("grpID", 1);
                    cmdA.Parameters.AddWithValue("Amt", 0d);

                    using (SqlCeDataReader dr = cmdA.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                        string GroupId = dr["GroupID"].ToString();
                        double nTotAmt = dr["TotAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["TotAmt"]);

                        // Every GorI 1 row with that GroupID, in any SubID, receives the group sum
                        // in L1Amount.
                        cmdA.CommandText = "Update EstItems Set L1Amount = @Amt Where GroupID = @grpID And GorI = 1";
                        cmdA.Parameters["grpID"].Value = GroupId;
                        cmdA.Parameters["Amt"].Value = nTotAmt;

                        cmdA.ExecuteNonQuery();

                    }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void subTotalDel(string SortID, string tab, int subID, int intGorI)
        {
            try
            {
                // Deletes only the row that matches SubID, SortID and GorI together. For example,
                // SortID 039999 with GorI 0 removes the sub-total for group 3.
                string sqlstr = "Delete " + tab + " Where SubID = @SubID And SortID = @SortID And GorI = @GorI";
                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                {
                    cmdA.Parameters.AddWithValue("SubId", subID);
                    cmdA.Parameters.AddWithValue("SortId", SortID);
                    cmdA.Parameters.AddWithValue("GorI", intGorI);

                    cmdA.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "subTotalDel");
            }
        }

        public double ContAmt(double contPerc, double GTotalAfterCI, string contOn, double SRTotal, double CostIndxVal)
        {
            double nAmt = 0;
            // For SR, the base is SRTotal plus CostIndxVal; for any other text, including a
            // different case of SR, the base is GTotalAfterCI. The base is multiplied by contPerc
            // per cent.
            if (contOn == "SR")
            { nAmt = (SRTotal + CostIndxVal) * contPerc * .01; }
            else
            { nAmt = GTotalAfterCI * contPerc * .01; }
            // The result is rounded to two decimals before the floor below is checked.
            nAmt = Math.Round(nAmt, 2);

            // When GTotalAfterCI is over 10,000,000, the amount is raised to at least 500,000,
            // whichever base was used. For example, 3 per cent of 12,000,000 is 360,000 and
            // becomes 500,000, while a total of exactly 10,000,000 gets no floor.
            if ((GTotalAfterCI > 10000000) && (nAmt < 500000)) { nAmt = 500000; }

            return nAmt;
        }

        public void makeItemNo1()
        {
            try
            {
                // This renumbers every row above GorI 5 at the current SubID the same way
                // insertSHeadTotal does, for example GorI 70 becomes 7000000.
                string sqlstr = "Update " + GlobalClass.tableEstItems + " Set ItemNo = GorI*100000 WHERE SubID = @SubEstID And GorI > 5";
                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                {
                    cmdA.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmdA.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "makeItemNo1");
            }
        }


        // called in doUpdAddInsForEst & UpdateItems which are for regular est
        public void delAllExtras()
        {
            try
            {
                // This removes every row with GorI 20 or more in the current table across all
                // SubIDs. That includes the GorI 70 total row that addTotal writes.
                string sqlstr = "Delete " + GlobalClass.tableEstItems + " Where GorI >= 20";
                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                { cmdA.ExecuteNonQuery(); }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void updateInAgree(string tabName, int subid, string sortID, bool showHide)
        {
            try
            {
                // Sets InAgree on the row matched by SubID and SortID.
                string sqlstr = "Update " + tabName + " Set InAgree = @showHide Where SubID = @SubID And SortID = @SortID";

                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                {
                    cmdA.Parameters.AddWithValue("SubID", subid);
                    cmdA.Parameters.AddWithValue("SortID", sortID);
                    cmdA.Parameters.AddWithValue("showHide", showHide);

                    cmdA.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateInAgree");
            }
        }



        private void updateInEst(string tabName, int subid, string sortID, bool showHide)
        {
            try
            {

                // Sets InEst on a single row matched by SubID and SortID. updateInEstNames, by
                // contrast, sets it for all GorI 0 and 1 rows at once.
                string sqlstr = "Update " + tabName + " Set InEst = @showHide Where SubID = @SubID And SortID = @SortID";

                using (SqlCeCommand cmdA = new SqlCeCommand(sqlstr, GlobalClass.cnEstCurrent))
                {
                    cmdA.Parameters.AddWithValue("SubID", subid);
                    cmdA.Parameters.AddWithValue("SortID", sortID);
                    cmdA.Parameters.AddWithValue("showHide", showHide);

                    cmdA.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateInEst");
            }
        }

    }
}
