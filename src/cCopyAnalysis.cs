/*
 * Copies analysis rows for the current SubID from the master database into the estimate database,
 * then numbers and tidies them. doCopyAnalysis loads the estimate's analysis and hierarchy tables
 * into in-memory DataSets. CopyAnalysis then walks the estimate's items and goes down recursively
 * through addAnalysis and addAnalysisOfItem to every item an analysis refers to, appending
 * analysis rows to those DataSets. Meanwhile add2EstAnalItems writes item records straight to the
 * analysis-items table, and AnalysisExists checks those records, so an item and Occurs pair is
 * copied only once. The DataSets are saved only after the walk, followed by flag and cleanup
 * updates, GST rows, hierarchy copies, serial numbering and material passes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cCopyAnalysis
    {
        /// <summary>
        /// When true, addAnalysis still records new items in the analysis-items table but skips
        /// copying their analysis rows. addAnalysis99 copies rows whatever this flag holds.
        /// </summary>
        public bool blnAnalCopiedE2007 = false; 
        /// <summary>
        /// Lead type of the item being processed. addAnalysis reads it to pick its source tables
        /// and to decide which lead counter to raise. addAnalysisOfItem overrides it briefly for
        /// the lead items 1.1.2 and 1.2.2.
        /// </summary>
        int leadType;
        /// <summary>
        /// Set once any carriage analysis (offset 4) is copied. CopyAnalysis then adds the lead
        /// group 1 rows even when lead1Count is zero.
        /// </summary>
        bool carrAnalCopied;
        /// <summary>
        /// Counts of newly copied items with leadType 1 and 2. They start at zero for a new
        /// instance, and no method here resets them.
        /// </summary>
        int lead1Count;
        int lead2Count;
        /// <summary>
        /// Holds the level of the last source row read in addAnalysisOfItem; nested calls overwrite
        /// it.
        /// </summary>
        int AnalysisLevel;
        /// <summary>
        /// Shared SQL text buffer. A command takes its text when it is constructed, so a nested
        /// call that rewrites this field does not change a reader that is already open.
        /// </summary>
        string strCmd;
		
        /// <summary>
        /// In-memory copy of the estimate's analysis table. New analysis rows are added here and
        /// reach the database only when doCopyAnalysis calls daDestAnal.Update, which uses the
        /// INSERT command that the command builder derives.
        /// </summary>
        DataSet dsDestAnal = new DataSet();
        SqlCeDataAdapter daDestAnal = null;
        SqlCeCommandBuilder cmdBldrAnal = null;
        /// <summary>
        /// Same arrangement for the analysis hierarchy table; addHierGrp appends rows here, and
        /// daDestAnalH.Update saves them.
        /// </summary>
        DataSet dsDestAnalH = new DataSet();
        SqlCeDataAdapter daDestAnalH = null;
        SqlCeCommandBuilder cmdBldrAnalH = null;


        /// <summary>
        /// Runs the whole copy in a fixed order: load both tables, append the new rows, save, fix
        /// the Analysis flags and remove leftovers, add GST rows, copy the hierarchies, number the
        /// rows, and finally build the materials. Each step reads what the previous steps wrote.
        /// </summary>
        public void doCopyAnalysis()
        {
            try
            {
				// Copy Analysis
                strCmd = "Select * From " + GlobalClass.tableAnalysis;
                // Select * gives the DataSet the full column schema that NewRow needs, and gives
                // the command builder the query it uses to generate INSERT. Existing rows load
                // unchanged, so Update inserts only the rows added afterwards.
                daDestAnal = new SqlCeDataAdapter(strCmd, GlobalClass.cnEstCurrent);
                cmdBldrAnal = new SqlCeCommandBuilder(daDestAnal);
                daDestAnal.Fill(dsDestAnal, GlobalClass.tableAnalysis);

                strCmd = "Select * From " + GlobalClass.tableAnalHier;
                daDestAnalH = new SqlCeDataAdapter(strCmd, GlobalClass.cnEstCurrent);
                cmdBldrAnalH = new SqlCeCommandBuilder(daDestAnalH);
                daDestAnalH.Fill(dsDestAnalH, GlobalClass.tableAnalHier);
				
				// Must run after both Fill calls, because it writes into Tables[0] of each
				// DataSet, and before the Update calls that save those rows.
				CopyAnalysis();

                // Saves the buffered analysis and hierarchy rows. The analysis-items rows were
                // already inserted directly while CopyAnalysis ran.
                daDestAnal.Update(dsDestAnal, GlobalClass.tableAnalysis);
                daDestAnalH.Update(dsDestAnalH, GlobalClass.tableAnalHier);
                // delete4NoAnalysis must follow Update, so that the analysis rows just copied set
                // Analysis = 1 on their items. delete4NoAnalysis1 then removes hierarchy and
                // analysis-item rows for items still flagged 0.
                delete4NoAnalysis();
                delete4NoAnalysis1();
                cAddGSTRowsInEst AddGSTRowsInEst = new cAddGSTRowsInEst();
                // Characters 1 to 4 of DSR are read as a year; for example "E2015" gives 2015,
                // which adds GST rows. "E2016" also adds them, while "E2018" does not. A DSR
                // shorter than five characters, or one with non-digits there, throws.
                int ckYear = Convert.ToInt16(GlobalClass.DSR.Substring(1,4));
                if (ckYear < 2016)
                {
                    AddGSTRowsInEst.addGSTRowsinEstimate();
                }
                else
                {
                    if (GlobalClass.DSR.Equals("E2016"))
                    {
                        AddGSTRowsInEst.addGSTRowsinEstimate();
                    }
                }

                    // The hierarchy copies run on data that is already saved, because they follow
                    // the Update calls.
                    cCopyAnalHier AnalHier = new cCopyAnalHier();
                    AnalHier.doCopyHier();
                    cCopyAnalHierSub AnalSubHier = new cCopyAnalHierSub();
                    AnalSubHier.doCopyHierSub();

                    // GetAnalysisSlNo runs first, because updateSLNo1 fills DBID only for
                    // hierarchy rows whose SLNo is still null afterwards.
                    GetAnalysisSlNo();
                    updateSLNo1();
                cEstMakeMat MakeMat = new cEstMakeMat();
                MakeMat.doMatTypefor();
                MakeMat.doML();
            }
            catch (Exception er)
            {
                // The exception is rethrown to the caller. Analysis-item rows already inserted
                // directly stay in the database, while DataSet rows not yet saved with Update are
                // not written.
                throw er;
            }
        }

        /// <summary>
        /// Drives the recursive copy for every qualifying estimate item, then adds the lead groups
        /// 1 and 2 from the master's AnalysisO, ItemsO and ItemHierO tables when any lead item or
        /// carriage analysis was copied. It opens one master connection and passes it to every
        /// nested call.
        /// </summary>
        private void CopyAnalysis()
        {
            try
            {
                SqlCeConnection connMaster = new SqlCeConnection(GlobalClass.cnsMaster);
                connMaster.Open();
                string ItemId;
                int Occurs = 1;
                // Copy Analysis 1 - Estimate-level items
                strCmd = "Select ItemId, Lead, LeadType, Occurs From " + GlobalClass.tableEstItems;
                // Only rows for the current SubID with GorI = 5 are copied. When the items table
                // is named EstItems, rows must also have Just = 1.
                strCmd += " WHERE SubID = @SubID And GorI = 5 ";
                if (GlobalClass.tableEstItems.Equals("EstItems"))
                {
                    strCmd = strCmd + " And Just = 1 ";
                }
                 
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            ItemId = dr["ItemId"].ToString();
                            // A null LeadType becomes 0, which selects the DSR-specific source
                            // tables in addAnalysis. A null Occurs becomes 1.
                            leadType = dr["LeadType"].Equals(DBNull.Value) ? 0 : Convert.ToInt16(dr["LeadType"].ToString());
                            Occurs = dr["Occurs"].Equals(DBNull.Value) ? 1 : Convert.ToInt16(dr["Occurs"]);
                            // ItemIn is always 1 here. carrAnal is false, so only leadType decides
                            // the source tables.
                            addAnalysis(ItemId, Occurs, 1, connMaster, false);
                        }
                    }
                }
                // Group 1 is added at most once per SubID: an analysis-items row for "1.1.A" with
                // Occurs 1 counts as proof that it is already there. A copied carriage analysis
                // also triggers group 1.
                if (lead1Count > 0 || carrAnalCopied)
                {
                    if (!AnalysisExists("1.1.A", 1))
                    {
                        addAnalysisGrp(1, 1, connMaster);
                        addItemsGrp(1, connMaster);
                        addHierGrp(1, connMaster);
                    }
                }
                // Group 2 follows the same rule as group 1, keyed on "1.2.A", but only lead type 2
                // items trigger it.
                if (lead2Count > 0)
                {
                    if (!AnalysisExists("1.2.A", 1))
                    {
                        addAnalysisGrp(2, 1, connMaster);
                        addItemsGrp(2, connMaster);
                        addHierGrp(2, connMaster);
                    }
                }
                connMaster.Close();
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Copies one item's analysis, unless that item and Occurs pair is already recorded, then
        /// records the item and its dotted parents in the analysis-items table and counts it by
        /// lead type.
        /// </summary>
        private void addAnalysis(string ItemID, int Occurs, byte ItemIn, SqlCeConnection connMaster, bool carrAnal)
        {
            try
            {
                                                    // certain leads are always from item order,
                                                    // irrespective of order of estimate items
                string fromTable, toTable;
                // Lead items and carriage analyses always come from the fixed AnalysisO and ItemsO
                // tables. Other items use tables named after DSR; for example DSR "E2016" gives
                // AnalysisE2016 and ItemsE2016.
                if (leadType > 0 || carrAnal)
                {
                    fromTable = "AnalysisO";
                    toTable = "ItemsO";
                }
                else
                {
                    fromTable = "Analysis" + GlobalClass.DSR;
                    toTable = "Items" + GlobalClass.DSR;
                }
                // This guard is true only after add2EstAnalItems has inserted ItemID with this
                // Occurs. A later reference to the same pair is then skipped, and the same ItemID
                // with a different Occurs is copied again.
                if (!AnalysisExists(ItemID, Occurs))
                {
                    if(!blnAnalCopiedE2007)
                        addAnalysisOfItem(ItemID, Occurs, 1, connMaster, fromTable);
                    // The item is recorded even when blnAnalCopiedE2007 skipped copying its rows,
                    // so the guard and the cleanup steps still see it.
                    add2EstAnalItems(ItemID, Occurs, connMaster, toTable);
                    // Only newly recorded items are counted, so an item that appears again does
                    // not raise lead1Count or lead2Count.
                    if (leadType.Equals(1))
                    {
                        lead1Count++;
                    }
                    else if (leadType.Equals(2))
                    {
                        lead2Count++;
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Variant of addAnalysis for the lead items. It always reads AnalysisO and ItemsO, always
        /// copies the rows, and counts them by the leadType the caller has just set.
        /// </summary>
        private void addAnalysis99(String ItemID, int Occurs, byte ItemIn, SqlCeConnection connMaster, bool carrAnal)
        {
            try
            {
                string fromTable = "AnalysisO";
                string toTable = "ItemsO";
                if (!AnalysisExists(ItemID, Occurs))
                {
                    addAnalysisOfItem(ItemID, Occurs, 1, connMaster, fromTable);
                    add2EstAnalItems(ItemID, Occurs, connMaster, toTable);
                    if (leadType.Equals(1))
                    {
                        lead1Count++;
                    }
                    else if (leadType.Equals(2))
                    {
                        lead2Count++;
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Copies the source rows of one item, in SrNo order, into the analysis DataSet and gives
        /// them new consecutive SrNo values. Rows that refer to other items trigger a recursive
        /// copy of those items first. Blank placeholder rows are inserted at the first row at or
        /// above offset 100, at the first row at or above 293 after an offset 250 row, and, for
        /// KERALA, after the first offset 100 row.
        /// </summary>
        private void addAnalysisOfItem(string ItemID, int Occurs, byte ItemIn, SqlCeConnection connMaster, string fromTable)
        {
            try
            {
                string MatID;
                int OffsetNo = 0, Srno = 0;
                double NAUnit;
                bool foundAbstractDojo = false;
                bool foundAbstract = false;                     // Just to avoid multiple copy of Abstract of Cost
                bool foundDojoRows = false;
                bool blnFound4R = false;                        // Just to avoid multiple copy of 4R in KERALA

                // The source SrNo only sets the order here. The stored SrNo comes from the local
                // Srno counter, which starts at 0.
                strCmd = "Select * From " + fromTable + " Where ItemID = @ItemID Order By SrNo";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, connMaster))
                {
                    cmd.Parameters.AddWithValue("ItemID", ItemID);
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            AnalysisLevel = dr["AnalysisLevel"].Equals(DBNull.Value) ? 0 : Convert.ToInt16(dr["AnalysisLevel"]);
                            OffsetNo = dr["OffSetNo"].Equals(DBNull.Value) ? 0 : Convert.ToInt16(dr["OffSetNo"]);
                            // A null NAUnit becomes 1.0, and that value is passed into every
                            // placeholder row created for this item.
                            NAUnit = dr["NAUnit"].Equals(DBNull.Value) ? 1.0 : Convert.ToDouble(dr["NAUnit"]);
                            MatID = dr["MatId"].ToString();
                            // Offsets 20 and 21 name another item in MatId, and that item's
                            // analysis is copied before this row is written.
                            if (OffsetNo.Equals(20) || OffsetNo.Equals(21))
                            {
                                // MatId 1.1.2 and 1.2.2 are lead items. They are copied with
                                // Occurs 99 under lead type 1 or 2, and the previous leadType is
                                // restored afterwards.
                                if(MatID.Equals("1.1.2"))
                                {
                                    // leadType is a shared field. It is set here only while the
                                    // lead item is copied and counted, then restored, so later
                                    // addAnalysis calls keep the current item's source tables.
                                    int prevLeadType = leadType;
                                    leadType = 1;
                                    addAnalysis99(MatID, 99, ItemIn, connMaster, false);
                                    leadType = prevLeadType;
                                }
                                else if(MatID.Equals("1.2.2"))
                                {
                                    int prevLeadType = leadType;
                                    leadType = 2;
                                    addAnalysis99(MatID, 99, ItemIn, connMaster, false);
                                    leadType = prevLeadType;
                                }
                                else
                                {
                                    // Other referenced items keep the caller's Occurs and the
                                    // current leadType, so they are read from the same source
                                    // tables as their parent item.
                                    addAnalysis(MatID, Occurs, ItemIn, connMaster, false);
                                }

                            }
                            else if (OffsetNo.Equals(4) && !GlobalClass.NoCarriageAnal) 
                            {
                                addAnalysis(MatID, 1, ItemIn, connMaster, true);
                                carrAnalCopied = true;
                            }
                            
                            // The flag is set before the check at offset 293, but the offset 250
                            // row itself never meets that check, because 250 is below 293.
                            if (OffsetNo.Equals(250))
                            {
                                foundAbstractDojo = true;
                            }

                            // Srno rises for every source row, including offset 150, 160 and 170
                            // rows that the switch drops later, so such rows leave gaps in the
                            // numbering.
                            Srno = Srno + 1;
                            // At the first row at or above offset 100, three blank rows are
                            // inserted before it. For example, if that row's Srno is 3, rows 150,
                            // 160 and 170 get 3, 4 and 5, and the source row is written as 6.
                            if (OffsetNo >= 100)
                            {
                                if (!foundAbstract)
                                {
                                    // Three new rows inserted
                                    addNewRow(ItemIn, 150, Srno, dr, "", NAUnit, Occurs);
                                    Srno = Srno + 1;
                                    addNewRow(ItemIn, 160, Srno, dr, "", NAUnit, Occurs);
                                    Srno = Srno + 1;
                                    addNewRow(ItemIn, 170, Srno, dr, "", NAUnit, Occurs);
                                    Srno = Srno + 1;
                                    foundAbstract = true;
                                }
                            }
                            // Dojo ------ 261, 290, 291, 292
                            if ((foundAbstractDojo) && OffsetNo >= 293)
                            {
                                if (!foundDojoRows)
                                {
                                    addNewRow(ItemIn, 261, Srno, dr, "", NAUnit, Occurs);       // Address of Dojo
                                    Srno = Srno + 1;
                                    addNewRow(ItemIn, 290, Srno, dr, "", NAUnit, Occurs);       // (Total Cost)
                                    Srno = Srno + 1;
                                    addNewRow(ItemIn, 291, Srno, dr, "", NAUnit, Occurs);       // Less deduction on
                                    Srno = Srno + 1;
                                    addNewRow(ItemIn, 292, Srno, dr, "", NAUnit, Occurs);       // (Cost For Presentation)
                                    Srno = Srno + 1;
                                    foundDojoRows = true;
                                }
                            }
                            // Source rows with offset 150, 160 or 170 are not copied; these are
                            // the offsets generated above at the first row at or above 100.
                            switch (OffsetNo)
                            {
                                case 150:
                                    break;
                                case 160:
                                    break;
                                case 170:
                                    break;
                                default:
                                    // Copies the source columns unchanged, except ITEMIN, EstID,
                                    // SubID and Occurs, which come from the caller, and SrNo,
                                    // which comes from the renumbering counter.
                                    DataRow myRowAnal = dsDestAnal.Tables[0].NewRow();
                                    myRowAnal["ITEMIN"] = ItemIn;
                                    myRowAnal["EstID"] = 1;
                                    myRowAnal["SubID"] = GlobalClass.subID;
                                    myRowAnal["ItemId"] = dr["ItemId"];
                                    myRowAnal["Occurs"] = Occurs;
                                    myRowAnal["SrNo"] = Srno;
                                    myRowAnal["MatDesc"] = dr["MatDesc"];
                                    myRowAnal["MatId"] = dr["MatId"];
                                    myRowAnal["Qty"] = dr["Qty"];
                                    myRowAnal["PQty"] = dr["PQty"];
                                    myRowAnal["QUnit"] = dr["QUnit"];
                                    myRowAnal["Price"] = dr["Price"];
                                    myRowAnal["NUnit"] = dr["NUnit"];
                                    myRowAnal["PUnit"] = dr["PUnit"];
                                    myRowAnal["OffSetNo"] = dr["OffSetNo"];
                                    myRowAnal["Equation"] = dr["Equation"];
                                    myRowAnal["Total"] = dr["Total"];
                                    myRowAnal["RoundOn"] = dr["RoundOn"];
                                    myRowAnal["Round5"] = dr["Round5"];
                                    myRowAnal["SortId"] = dr["SortId"];
                                    myRowAnal["AnalysisLevel"] = dr["AnalysisLevel"];
                                    myRowAnal["SubAnalysis"] = dr["SubAnalysis"];
                                    myRowAnal["NAUnit"] = dr["NAUnit"];
                                    myRowAnal["cQty"] = dr["cQty"];
                                    dsDestAnal.Tables[0].Rows.Add(myRowAnal);
                                    break;
                            }

                            // 4R 
                            if (GlobalClass.AAESNO.Equals("KERALA"))
                            {
                                if ((OffsetNo == 100) && (!blnFound4R))
                                {
                                    addNewRow(ItemIn, 101, Srno, dr, "", NAUnit, Occurs);
                                    Srno = Srno + 1;
                                    addNewRow(ItemIn, 102, Srno, dr, "", NAUnit, Occurs);
                                    Srno = Srno + 1;
                                    addNewRow(ItemIn, 103, Srno, dr, "", NAUnit, Occurs);
                                    Srno = Srno + 1;
                                    addNewRow(ItemIn, 104, Srno, dr, "", NAUnit, Occurs);
                                    Srno = Srno + 1;
                                    addNewRow(ItemIn, 105, Srno, dr, "", NAUnit, Occurs);
                                    Srno = Srno + 1;
                                    blnFound4R = true;
                                }
                            }
                        }
                    }
                }
                 
            }
            catch (Exception er)
            {
                throw er;
            }
        }  // end function

        /// <summary>
        /// Appends one blank analysis row with the given offset, SrNo, description, NAUnit and
        /// Occurs. From the current source row it copies only ItemId, Round5, SortId, AnalysisLevel
        /// and SubAnalysis; other columns keep the table's defaults.
        /// </summary>
        private void addNewRow(byte ItemIn, int offSetNo, int srNo, SqlCeDataReader dr, string descr, double NAUnit, int Occurs)
        {
            try
            {
                DataRow myRowAnal = dsDestAnal.Tables[0].NewRow();
                myRowAnal["ITEMIN"] = ItemIn;
                myRowAnal["EstID"] = 1;
                myRowAnal["SubID"] = GlobalClass.subID;
                myRowAnal["ItemId"] = dr["ItemId"];
                myRowAnal["Occurs"] = Occurs;
                myRowAnal["SrNo"] = srNo;
                myRowAnal["NAUnit"] = NAUnit;
                myRowAnal["MatDesc"] = descr;
                myRowAnal["OffSetNo"] = offSetNo;
                myRowAnal["Round5"] = dr["Round5"];
                myRowAnal["SortId"] = dr["SortId"];
                myRowAnal["AnalysisLevel"] = dr["AnalysisLevel"];
                myRowAnal["SubAnalysis"] = dr["SubAnalysis"];
                dsDestAnal.Tables[0].Rows.Add(myRowAnal);
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Records the item and each of its dotted prefixes that has two or more parts. For
        /// example, "12.3.4" records "12.3" and then "12.3.4", and "12" alone records only "12".
        /// Every prefix is recorded with the same Occurs and source table.
        /// </summary>
        public void add2EstAnalItems(string ItemID, int Occurs, SqlCeConnection connMaster, string fromTable)
        {
            try
            {
                string[] ids = ItemID.Split(new char[] { '.' });
                string item = ids[0];
                if (ids.Length == 1)
                {
                    add2EstAnalItem1(ItemID, Occurs, connMaster, fromTable);
                }
                else
                {
                    for (int i = 1; i < ids.Length; i++)
                    {
                        item = item + "." + ids[i];
                        this.add2EstAnalItem1(item, Occurs, connMaster, fromTable);
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Inserts one analysis-items row, unless the item and Occurs pair already exists. The
        /// insert goes straight to the database, so AnalysisExists sees it immediately.
        /// </summary>
        private void add2EstAnalItem1(string ItemID, int Occurs, SqlCeConnection connMaster, string fromTable)
        {
            try
            {
                if (!foundAnalItem(ItemID, Occurs))
                {
                    string EFDescr = getEFDescr(ItemID, connMaster, fromTable);
                    // An empty description, including one where the master has no matching row, is
                    // stored as a single space.
                    if (EFDescr.Equals(string.Empty))
                    {
                        EFDescr = " ";
                    }
                    strCmd = "Insert Into " + GlobalClass.tableAnalItems + "(ItemID, SubID, EFDescr, Occurs) ";
                    strCmd = strCmd + "Values (@ItemID, @SubID, @EFDescr, @Occurs)";
                    using (SqlCeCommand cmdInsert = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                    {
                        cmdInsert.Parameters.AddWithValue("SubID", GlobalClass.subID);
                        cmdInsert.Parameters.AddWithValue("ItemID", ItemID);
                        cmdInsert.Parameters.AddWithValue("EFDescr", EFDescr);
                        cmdInsert.Parameters.AddWithValue("Occurs", Occurs);
                        cmdInsert.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }  // end function

        /// <summary>
        /// Returns true when at least one analysis-items row matches SubID, ItemID and Occurs. The
        /// query is the same as the one AnalysisExists runs.
        /// </summary>
        private bool foundAnalItem(string ItemID, int Occurs)
        {
            bool blnFound = false;
            try
            {
                object query;
                string strsql = "";
                strsql = strsql + "Select count(*) HierCnt From " + GlobalClass.tableAnalItems;
                strsql = strsql + " WHERE SubID = @SubID And ItemID = @ItemID And Occurs = @Occurs";
                using (SqlCeCommand chkHier = new SqlCeCommand(strsql, GlobalClass.cnEstCurrent))
                {
                    chkHier.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    chkHier.Parameters.AddWithValue("ItemID", ItemID);
                    chkHier.Parameters.AddWithValue("Occurs", Occurs);
                    query = chkHier.ExecuteScalar();
                }
                int RowCnt = Convert.ToInt16(query.ToString());
                if (RowCnt > 0)
                {
                    blnFound = true;
                }
            }
            catch (Exception er)
            {
                throw er;
            }
            return blnFound;
        }  // End function

        /// <summary>
        /// Walks the estimate items that have Analysis = 1 in the chosen order, and gives each a
        /// running number from 1, which updateSLNo writes out.
        /// </summary>
        public void GetAnalysisSlNo()
        {
            try
            {
                // 1, 2, etc
                int aSRNo = 0;
                // 1, 1.1, etc
                strCmd = "";
                strCmd = strCmd + "Select HUnit, ItemId, SLNo, SLNoAbc, EFDescr, Occurs ";
                strCmd = strCmd + " From " + GlobalClass.tableEstItems;
                strCmd = strCmd + " WHERE SubID = @SubID And Analysis = 1 ";
                // Order "P" sorts by ItemNo and SortId, order "O" by ItemNo and ID, and any other
                // value by ItemNo, SortID and Occurs. The running numbers follow this order.
                if (GlobalClass.Order.Equals("P")) strCmd = strCmd + " ORDER BY ItemNo, SortId";
                else if (GlobalClass.Order.Equals("O")) strCmd = strCmd + " Order By ItemNo, ID";
                else strCmd = strCmd + " Order By ItemNo, SortID, Occurs";
                SqlCeCommand cmdSelect = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent);
                cmdSelect.Parameters.AddWithValue("SubID", GlobalClass.subID);
                // The reader stays open on the estimate connection while updateSLNo runs updates
                // on that same connection.
                SqlCeDataReader drSelect = cmdSelect.ExecuteReader();

                while (drSelect.Read())
                {
                    aSRNo = aSRNo + 1;
                    // Occurs is converted without a null check here, unlike in CopyAnalysis, so a
                    // null Occurs throws.
                    updateSLNo(drSelect["ItemID"].ToString(), Convert.ToInt16(drSelect["Occurs"]), drSelect["SlNo"].ToString(), drSelect["SlNoAbc"].ToString(), aSRNo, drSelect["EFDescr"].ToString());

                }
                cmdSelect.Dispose();
                drSelect.Close();
            }
            catch (Exception er)
            {
                throw er;
            }
        }  // end function

        /// <summary>
        /// Copies the estimate item's SLNo into the analysis rows. It writes SLNo, SLNoAbc and the
        /// zero-padded running number as DBID into the hierarchy rows, and EFDescr into the
        /// analysis-items rows. All three updates match on SubID, ItemID and Occurs.
        /// </summary>
        private void updateSLNo(string ItemID, int Occurs, string SlNo, string SlNoAbc, int aSRNo, string EFDescr)
        {
            try
            {
                // 00000001, 00000002
                string aSRNostr = aSRNo.ToString("D8");
                string strUpdate = "Update " + GlobalClass.tableAnalysis + " Set SLNo = @SLNo ";
                strUpdate = strUpdate + "Where SubID = @SubID And ItemID = @ItemId And Occurs = @Occurs";
                // One command holds the parameters for all three statements and is reused by
                // changing CommandText, so each statement uses only the parameters it names.
                SqlCeCommand cmdUpdate = new SqlCeCommand(strUpdate, GlobalClass.cnEstCurrent);
                cmdUpdate.Parameters.AddWithValue("SubID", GlobalClass.subID);
                cmdUpdate.Parameters.AddWithValue("ItemID", ItemID);
                cmdUpdate.Parameters.AddWithValue("SlNo", SlNo);
                cmdUpdate.Parameters.AddWithValue("SlNoAbc", SlNoAbc);
                cmdUpdate.Parameters.AddWithValue("aSRNo", aSRNostr);
                cmdUpdate.Parameters.AddWithValue("EFDescr", EFDescr);
                cmdUpdate.Parameters.AddWithValue("Occurs", Occurs);
                cmdUpdate.ExecuteNonQuery();

                strUpdate = "Update " + GlobalClass.tableAnalHier;
                strUpdate = strUpdate + " Set SLNo = @SLNo, SLNoAbc = @SLNoAbc, DBID = @aSRNo ";
                strUpdate = strUpdate + "Where SubID = @SubID And ItemID = @ItemId And Occurs = @Occurs ";
                cmdUpdate.CommandText = strUpdate;
                cmdUpdate.ExecuteNonQuery();

                strUpdate = "Update " + GlobalClass.tableAnalItems + " Set EFDescr = @EFDescr Where SubID = @SubID And ItemID = @ItemId And Occurs = @Occurs";
                cmdUpdate.CommandText = strUpdate;
                cmdUpdate.ExecuteNonQuery();

                cmdUpdate.Dispose();
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Gives hierarchy rows that received no SLNo from GetAnalysisSlNo their own SortID as
        /// DBID. Rows that have no SortID are left unchanged.
        /// </summary>
        private void updateSLNo1()
        {
            try
            {
                string strsql = "";
                strsql = strsql + "Update " + GlobalClass.tableAnalHier + " Set DBID = SortID ";
                strsql = strsql + "Where SubID = @SubID And SLNo is null And SortID is not null";
                SqlCeCommand cmdUpdate = new SqlCeCommand(strsql, GlobalClass.cnEstCurrent);
                cmdUpdate.Parameters.AddWithValue("SubID", GlobalClass.subID);
                cmdUpdate.ExecuteNonQuery();
                cmdUpdate.Dispose();
            }
            catch (Exception er)
            {
                throw er;
            }
        }  // end function

        /// <summary>
        /// Returns true when the analysis-items table already holds ItemId with this Occurs for the
        /// current SubID. This is the guard against copying the same item twice.
        /// </summary>
        private bool AnalysisExists(string ItemId, int Occurs)
        {
            bool blnFound = false;
            try
            {
                object query;
                string strSql = "Select Count(*) RCnt From " + GlobalClass.tableAnalItems + " WHERE SubID = @SubID And ItemId = @ItemId And Occurs = @Occurs";
                using (SqlCeCommand cmd = new SqlCeCommand(strSql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemId", ItemId);
                    cmd.Parameters.AddWithValue("Occurs", Occurs);
                    query = cmd.ExecuteScalar();
                    int RowCnt = Convert.ToInt16(query);
                    if (RowCnt > 0)
                    {
                        blnFound = true;
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
            return blnFound;
        }  // End function

        /// <summary>
        /// Reads EFDescr for ItemId from the given master items table. If no row matches, it
        /// returns an empty string.
        /// </summary>
        private string getEFDescr(string ItemId, SqlCeConnection connMaster, string fromTable)
        {
            string aEFDescr = "";
            try
            {
                object query;
                string strSql = "Select EFDescr From " + fromTable + " WHERE ItemId = @ItemId";
                using (SqlCeCommand cmd = new SqlCeCommand(strSql, connMaster))
                {
                    cmd.Parameters.AddWithValue("ItemId", ItemId);
                    query = cmd.ExecuteScalar();
                    if (query != null)
                    {
                        aEFDescr = query.ToString();
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
            return aEFDescr;
        }  // End function

        /// <summary>
        /// Removes the analysis and hierarchy rows of one item, for all Occurs values, within the
        /// current SubID. Analysis-items rows are not touched.
        /// </summary>
        public void deleteAnalysis(string ItemId)
        {
            try
            {
                string strSql = "Delete " + GlobalClass.tableAnalysis + " WHERE SubID = @SubID And ItemId = @ItemId";
                using (SqlCeCommand cmdDelete = new SqlCeCommand(strSql, GlobalClass.cnEstCurrent))
                {
                    cmdDelete.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmdDelete.Parameters.AddWithValue("ItemId", ItemId);
                    cmdDelete.ExecuteNonQuery();

                    strSql = "Delete " + GlobalClass.tableAnalHier + " WHERE SubID = @SubID And ItemId = @ItemId";
                    cmdDelete.CommandText = strSql;
                    cmdDelete.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }  // End function

        /// <summary>
        /// Sets Analysis = 1 on every estimate item of this SubID that has at least one analysis
        /// row. It does not delete anything.
        /// </summary>
        private void delete4NoAnalysis()
        {
            try
            {
                string strSql = "";
                strSql = strSql + "Update " + GlobalClass.tableEstItems + " Set Analysis = 1 WHERE SubID = @SubID And ItemId In (";
                strSql = strSql + "Select Distinct ItemId From " + GlobalClass.tableAnalysis + " WHERE SubID = @SubID)";
                using (SqlCeCommand cmdDelete = new SqlCeCommand(strSql, GlobalClass.cnEstCurrent))
                {
                    cmdDelete.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmdDelete.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }  // End function

        /// <summary>
        /// Deletes hierarchy rows and then analysis-items rows for GorI = 5 items whose Analysis
        /// flag is still 0, so it depends on delete4NoAnalysis having run first.
        /// </summary>
        private void delete4NoAnalysis1()
        {
            try
            {
                string strSql = "";
                strSql = strSql + "Delete " + GlobalClass.tableAnalHier + " WHERE SubID = @SubID And ItemId In (";
                strSql = strSql + "Select ItemId From " + GlobalClass.tableEstItems + " WHERE SubID = @SubID ";
                strSql = strSql + "And Analysis = 0 And GorI = 5)";
                using (SqlCeCommand cmdDelete = new SqlCeCommand(strSql, GlobalClass.cnEstCurrent))
                {
                    cmdDelete.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmdDelete.ExecuteNonQuery();

                    strSql = "";
                    strSql = strSql + "Delete " + GlobalClass.tableAnalItems + " WHERE SubID = @SubID And ItemId In (";
                    strSql = strSql + "Select ItemId From " + GlobalClass.tableEstItems + " WHERE SubID = @SubID ";
                    strSql = strSql + "And Analysis = 0 And GorI = 5)";
                    cmdDelete.CommandText = strSql;
                    cmdDelete.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }  // End function

        /// <summary>
        /// Clears the analysis, hierarchy, analysis-items and materials rows of the current SubID.
        /// </summary>
        public void initAnalysis()
        {
            try
            {
                // avoid copy of analysis.
                string strSql = "";
                // The command starts with empty text. The SubID parameter is added once, and
                // CommandText is replaced before each of the four deletes.
                using (SqlCeCommand cmdDelete = new SqlCeCommand(strSql, GlobalClass.cnEstCurrent))
                {
                    cmdDelete.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    strSql = "Delete From " + GlobalClass.tableAnalysis + " WHERE SubID = @SubID ";
                    cmdDelete.CommandText = strSql;
                    cmdDelete.ExecuteNonQuery();
                    strSql = "Delete From " + GlobalClass.tableAnalHier + " WHERE SubID = @SubID ";
                    cmdDelete.CommandText = strSql;
                    cmdDelete.ExecuteNonQuery();
                    strSql = "Delete From " + GlobalClass.tableAnalItems + " WHERE SubID = @SubID ";
                    cmdDelete.CommandText = strSql;
                    cmdDelete.ExecuteNonQuery();
                    strSql = "Delete From " + GlobalClass.tableMaterials + " WHERE SubID = @SubID ";
                    cmdDelete.CommandText = strSql;
                    cmdDelete.ExecuteNonQuery();                    
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }  // End function

        /// <summary>
        /// Appends every AnalysisO row of the given lead type to the analysis DataSet with Occurs
        /// 1, keeping the source SrNo, which is not renumbered here.
        /// </summary>
        private void addAnalysisGrp(int type, byte ItemIn, SqlCeConnection connMaster)
        {
            try
            {
                strCmd = "Select * From AnalysisO Where LeadType = @LeadType Order By SrNo";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, connMaster))
                {
                    cmd.Parameters.AddWithValue("LeadType", type);
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            DataRow myRowAnal = dsDestAnal.Tables[0].NewRow();
                            myRowAnal["ITEMIN"] = ItemIn;
                            myRowAnal["EstID"] = 1;
                            myRowAnal["Occurs"] = 1;
                            myRowAnal["SubID"] = GlobalClass.subID;
                            myRowAnal["ItemId"] = dr["ItemId"];
                            myRowAnal["SrNo"] = dr["SrNo"];
                            myRowAnal["MatDesc"] = dr["MatDesc"];
                            myRowAnal["MatId"] = dr["MatId"];
                            myRowAnal["Qty"] = dr["Qty"];
                            myRowAnal["PQty"] = dr["PQty"];
                            myRowAnal["QUnit"] = dr["QUnit"];
                            myRowAnal["Price"] = dr["Price"];
                            myRowAnal["NUnit"] = dr["NUnit"];
                            myRowAnal["PUnit"] = dr["PUnit"];
                            myRowAnal["OffSetNo"] = dr["OffSetNo"];
                            myRowAnal["Equation"] = dr["Equation"];
                            myRowAnal["Total"] = dr["Total"];
                            myRowAnal["RoundOn"] = dr["RoundOn"];
                            myRowAnal["Round5"] = dr["Round5"];
                            myRowAnal["SortId"] = dr["SortId"];
                            myRowAnal["AnalysisLevel"] = dr["AnalysisLevel"];
                            myRowAnal["SubAnalysis"] = dr["SubAnalysis"];
                            myRowAnal["NAUnit"] = dr["NAUnit"];
                            myRowAnal["cQty"] = dr["cQty"];
                            dsDestAnal.Tables[0].Rows.Add(myRowAnal);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }  // end function

        /// <summary>
        /// Inserts an analysis-items row for every ItemsO row of the given type. Unlike
        /// add2EstAnalItem1, it does not check for an existing row and does not set Occurs.
        /// </summary>
        private void addItemsGrp(int type, SqlCeConnection connMaster)
        {
            try
            {
                
                strCmd = "Select * From ItemsO Where Type = @Type";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, connMaster))
                {
                    cmd.Parameters.AddWithValue("Type", type);
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            addItemsGrp1(dr["ItemId"].ToString(), dr["EFDescr"].ToString());
                        }
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }  // end function

        private void addItemsGrp1(string ItemId, string EFDescr)
        {
            try
            {
                string strsql = "Insert Into " + GlobalClass.tableAnalItems + " (SubID, ItemId, EFDescr) ";
                strsql = strsql + "Values (@SubID, @ItemId, @EFDescr)";
                using (SqlCeCommand cmd = new SqlCeCommand(strsql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemId", ItemId);
                    cmd.Parameters.AddWithValue("EFDescr", EFDescr);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }  // End function


        /// <summary>
        /// Appends every ItemHierO row of the given type to the hierarchy DataSet. The rows reach
        /// the database only through daDestAnalH.Update in doCopyAnalysis.
        /// </summary>
        private void addHierGrp(int type, SqlCeConnection connMaster)
        {
            try
            {
                strCmd = "Select * From ItemHierO Where Type = @Type";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, connMaster))
                {
                    cmd.Parameters.AddWithValue("Type", type);
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            DataRow myRowAnalH = dsDestAnalH.Tables[0].NewRow();
                            myRowAnalH["SubID"] = GlobalClass.subID;
                            myRowAnalH["ItemId"] = dr["ItemId"];
                            myRowAnalH["HierId"] = dr["HierId"];
                            myRowAnalH["SortId"] = dr["SortId"];
                            myRowAnalH["AnalysisLevel"] = dr["AnalysisLevel"];
                            dsDestAnalH.Tables[0].Rows.Add(myRowAnalH);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }  // end function

    }

}
