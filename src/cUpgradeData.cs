/*
 * Copies newer rows from a source database reached through connSrc into the master database
 * (GlobalClass.cnsMaster) for the Items, Analysis and Materials tables whose names end in the DSR
 * suffix, taking only source rows whose CSNo is greater than nLastCorrNoDest. Each del method
 * reads the same CSNo-filtered keys from the source and deletes the destination rows that carry
 * those keys, so running it before the matching add method replaces those rows instead of
 * duplicating them. Each add method loads the destination table, appends one new row per source
 * row and writes the additions back through a command builder. AnalysisCalcutta is cleared and
 * recopied whole, and a separate method patches fixed AnalysisC2014 rows for CSNo 4. connSrc and
 * nLastCorrNoDest must already hold the source connection and cutoff before any method runs,
 * because every source query uses them.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cUpgradeData
    {
        /// <summary>
        /// Source connection; the commands built on it call ExecuteReader directly, so it has to be
        /// open already.
        /// </summary>
        private SqlCeConnection connSrc;

        // ----------------------------------------- To transfer An Old year Estimate Table into new year
        string sLastCorrNoDest = "", src = "";
        /// <summary>
        /// Reassigned by addItems, addMat, addCalcutta and the del methods; copyMatRow reads its
        /// current row rather than taking a reader argument, so the two are coupled through this
        /// field.
        /// </summary>
        private SqlCeDataReader rdrSrc;  // not disposed-leave open across methods

        /// <summary>
        /// Cutoff correction number; rows with CSNo above it count as new, e.g. a value of 3
        /// selects source rows with CSNo 4, 5 and so on. It is concatenated into the SQL text as a
        /// number.
        /// </summary>
        private long nLastCorrNoDest;
        /// <summary>
        /// i, a and m are incremented once per Items, Analysis and Materials row appended; nothing
        /// here resets them, so they keep counting across repeated calls.
        /// </summary>
        private int i, m, a, h;

        /// <summary>
        /// DSR is appended to the table name, so "Items" + DSR names both the destination and the
        /// source table. The whole destination table is filled first, which gives the DataSet its
        /// schema and lets the command builder generate the INSERT.
        /// </summary>
        public void addItems(string DSR)
        {
            cCopyItemRow ciRow = new cCopyItemRow();
            string sItemSQL = "Select * From Items" + DSR;
            //調達課, 出向工事 & 労務費 must be blessed after they are received by V since the prices come from different sources.
            using (SqlCeDataAdapter daItems = new SqlCeDataAdapter(sItemSQL, GlobalClass.cnsMaster))
            {
                using (SqlCeCommandBuilder cmdBuildItems = new SqlCeCommandBuilder(daItems))
                {
                    DataSet dsItems = new DataSet();
                    daItems.Fill(dsItems, "Items" + DSR);
                    // The same string is reused for the source query, now narrowed by the CSNo
                    // cutoff.
                    sItemSQL = "Select * From Items" + DSR + " Where CSNo > " + nLastCorrNoDest;
                    //Open the source
                    SqlCeCommand cmdSrc = new SqlCeCommand(sItemSQL, connSrc);
                    rdrSrc = cmdSrc.ExecuteReader();
                    while (rdrSrc.Read())
                    {
                        i = i + 1;
                        DataRow drNewItem = dsItems.Tables[0].NewRow();
                        // copyItemRow fills the columns from the current reader row; CSNo is then
                        // assigned explicitly on the next line.
                        ciRow.copyItemRow(drNewItem, rdrSrc, false);
                        //Add the corrno(=corrno of sorprices)
                        drNewItem["CSNo"] = rdrSrc["CSNo"];
                        dsItems.Tables[0].Rows.Add(drNewItem);
                    }
                    // Rows loaded by Fill stay Unchanged, so Update sends only the appended rows,
                    // one INSERT each.
                    daItems.Update(dsItems, "Items" + DSR);
                }
            }
        }

        /// <summary>
        /// Same pattern as addItems, but it uses a local reader and closes it before the
        /// destination Update.
        /// </summary>
        private void addAnalysis(string DSR)
        {
            string sAnalSQL = "Select * From Analysis" + DSR;
            using (SqlCeDataAdapter daAnal = new SqlCeDataAdapter(sAnalSQL, GlobalClass.cnsMaster))
            {
                using (SqlCeCommandBuilder cmdBuildAnal = new SqlCeCommandBuilder(daAnal))
                {
                    DataSet dsAnal = new DataSet();
                    daAnal.Fill(dsAnal, "Analysis" + DSR);
                    sAnalSQL = "Select * From Analysis" + DSR + " Where CSNo > " + nLastCorrNoDest;
                    //Open the source
                    SqlCeCommand cmdSrcAnal = new SqlCeCommand(sAnalSQL, connSrc);
                    SqlCeDataReader rdrSrcAnal = cmdSrcAnal.ExecuteReader();
                    while (rdrSrcAnal.Read())
                    {
                        a = a + 1;
                        DataRow drNewAnal = dsAnal.Tables[0].NewRow();
                        // copyAnalysisRow receives the reader as an argument, unlike copyMatRow.
                        copyAnalysisRow(drNewAnal, rdrSrcAnal);
                        dsAnal.Tables[0].Rows.Add(drNewAnal);
                    }
                    rdrSrcAnal.Close(); cmdSrcAnal.Dispose();
                    daAnal.Update(dsAnal, "Analysis" + DSR);
                }
            }
        }

        /// <summary>
        /// Same pattern as addItems for the Materials table, with the reader stored in the shared
        /// rdrSrc field.
        /// </summary>
        private void addMat(string DSR)
        {
            string sMatSQL = "Select * From Materials" + DSR;
            using (SqlCeDataAdapter daMat = new SqlCeDataAdapter(sMatSQL, GlobalClass.cnsMaster))
            {
                using (SqlCeCommandBuilder cmdBuildMat = new SqlCeCommandBuilder(daMat))
                {
                    DataSet dsMat = new DataSet();
                    daMat.Fill(dsMat, "Materials" + DSR);
                    sMatSQL = "Select * From Materials" + DSR + " Where CSNo > " + nLastCorrNoDest;
                    //Open the source
                    SqlCeCommand cmdSrcMat = new SqlCeCommand(sMatSQL, connSrc);
                    rdrSrc = cmdSrcMat.ExecuteReader();
                    while (rdrSrc.Read())
                    {
                        m = m + 1;
                        DataRow drNewMat = dsMat.Tables[0].NewRow();
                        // copyMatRow reads from rdrSrc, which the line above the loop points at
                        // this CSNo-filtered Materials query.
                        copyMatRow(drNewMat);
                        dsMat.Tables[0].Rows.Add(drNewMat);
                    }
                    daMat.Update(dsMat, "Materials" + DSR);
                }
            }
        }

        /// <summary>
        /// Copies a fixed set of columns by name; a name missing from either the reader or the
        /// destination row throws, and any other destination columns keep their defaults.
        /// </summary>
        private void copyMatRow(DataRow drDest)
        {
            drDest["MatId"] = rdrSrc["MatId"];
            drDest["MatName"] = rdrSrc["MatName"];
            drDest["NUnit"] = rdrSrc["NUnit"];
            drDest["Unit"] = rdrSrc["Unit"];
            drDest["Price"] = rdrSrc["Price"];
            drDest["NAUnit"] = rdrSrc["NAUnit"];
            drDest["ForPurchase"] = rdrSrc["ForPurchase"];
            drDest["Type"] = rdrSrc["Type"];
            drDest["LastDate"] = rdrSrc["LastDate"];
            drDest["SRItem"] = rdrSrc["SRItem"];
            drDest["CSNo"] = rdrSrc["CSNo"];
        }

        /// <summary>
        /// Copies a fixed set of columns by name from the given reader row; a destination column
        /// not listed here keeps its default value.
        /// </summary>
        private void copyAnalysisRow(DataRow drDest, SqlCeDataReader drAnal)
        {
            drDest["ItemId"] = drAnal["ItemId"];
            drDest["SrNo"] = drAnal["SrNo"];
            drDest["MatDesc"] = drAnal["MatDesc"];
            drDest["MatId"] = drAnal["MatId"];
            drDest["Qty"] = drAnal["Qty"];
            drDest["PQty"] = drAnal["PQty"];
            drDest["QUnit"] = drAnal["QUnit"];
            drDest["Price"] = drAnal["Price"];
            drDest["NUnit"] = drAnal["NUnit"];
            drDest["PUnit"] = drAnal["PUnit"];

            drDest["OffSetNo"] = drAnal["OffSetNo"];
            drDest["Equation"] = drAnal["Equation"];
            drDest["Total"] = drAnal["Total"];

            drDest["RoundOn"] = drAnal["RoundOn"];
            drDest["Round5"] = drAnal["Round5"];

            drDest["SortId"] = drAnal["SortId"];

            drDest["AnalysisLevel"] = drAnal["AnalysisLevel"];
            drDest["SubAnalysis"] = drAnal["SubAnalysis"];

            drDest["NAUnit"] = drAnal["NAUnit"];

            drDest["cQty"] = drAnal["cQty"];
            drDest["G8"] = drAnal["G8"];
            drDest["CSNo"] = drAnal["CSNo"];
        }

        /// <summary>
        /// Deletes from the destination every Items row whose SortID appears among the source rows
        /// above the cutoff, clearing room for addItems to insert them again.
        /// </summary>
        private void delItems(string DSR)
        {
            //Source is src (fewer rows)
            //In dest, delete those rows that exist in dest but not in the src
            string sDelSQL;
            sDelSQL = "Select SortID From Items" + DSR + " Where CSNo > " + nLastCorrNoDest;  // source=rdrSrc, select the orphans, then delete from dest by sortID

            string cs;
            // A second connection to the master database is opened here, so the deletes run on it
            // while the source reader stays on connSrc.
            using (var cnDest = new SqlCeConnection(GlobalClass.cnsMaster))
            {
                using (SqlCeCommand cmdDestDel = new SqlCeCommand(sDelSQL, cnDest))
                {
                    cnDest.Open();
                    SqlCeCommand cmdSrcDel = new SqlCeCommand(sDelSQL, connSrc);
                    rdrSrc = cmdSrcDel.ExecuteReader();
                    while (rdrSrc.Read())
                    {
                        cs = (string)rdrSrc["SortID"].ToString();
                        // The destination command starts with the select text, but it is replaced
                        // with this DELETE before it ever runs; clearing the parameters keeps only
                        // one @SortID value per call.
                        sDelSQL = "Delete Items" + DSR + " Where SortID  = @SortID";
                        cmdDestDel.CommandText = sDelSQL;
                        cmdDestDel.Parameters.Clear();
                        cmdDestDel.Parameters.AddWithValue("SortID", cs);
                        cmdDestDel.ExecuteNonQuery();
                    }
                    rdrSrc.Close(); cmdSrcDel.Dispose();
                }
            }
        }

        private void delAnalysis(string DSR)
        {
            string sDelAnalSQL, s2;
            // Distinct is used because one item can have many analysis rows; a single DELETE by
            // ItemID then removes all of that item's rows in the destination.
            sDelAnalSQL = "Select Distinct ItemID From Analysis" + DSR + " Where CSNo > " + nLastCorrNoDest;   // source=rdrSrc, select the orphans, then delete from dest by ItemID

            using (var cnDest = new SqlCeConnection(GlobalClass.cnsMaster))
            {
                using (SqlCeCommand cmdDestDel = new SqlCeCommand(sDelAnalSQL, cnDest))
                {
                    cnDest.Open();
                    SqlCeCommand cmdSrcAnal = new SqlCeCommand(sDelAnalSQL, connSrc);
                    rdrSrc = cmdSrcAnal.ExecuteReader();
                    while (rdrSrc.Read())
                    {
                        s2 = (string)rdrSrc["ItemID"].ToString();
                        sDelAnalSQL = "Delete Analysis" + DSR + " Where ItemID = @ItemID";
                        cmdDestDel.CommandText = sDelAnalSQL;
                        cmdDestDel.Parameters.Clear();
                        cmdDestDel.Parameters.AddWithValue("ItemID", s2);
                        cmdDestDel.ExecuteNonQuery();
                    }
                    rdrSrc.Close(); cmdSrcAnal.Dispose();
                }
            }
        }

        private void delMat(string DSR)
        {
            string sDelMatSQL, s;
            // Same as delItems, keyed on MatID, so every destination Materials row sharing a MatID
            // with a new source row is removed.
            sDelMatSQL = "Select MatID From Materials" + DSR + " Where CSNo > " + nLastCorrNoDest;  // source=rdrSrc, select the orphans, then delete from dest by MatID
            using (var cnDest = new SqlCeConnection(GlobalClass.cnsMaster))
            {
                using (SqlCeCommand cmdDestDel = new SqlCeCommand(sDelMatSQL, cnDest))
                {
                    cnDest.Open();
                    SqlCeCommand cmdSrcMat = new SqlCeCommand(sDelMatSQL, connSrc);
                    rdrSrc = cmdSrcMat.ExecuteReader();
                    while (rdrSrc.Read())
                    {
                        s = (string)rdrSrc["MatID"].ToString();
                        sDelMatSQL = "Delete Materials" + DSR + " Where MatID = @MatID";
                        cmdDestDel.CommandText = sDelMatSQL;
                        cmdDestDel.Parameters.Clear();
                        cmdDestDel.Parameters.AddWithValue("MatID", s);
                        cmdDestDel.ExecuteNonQuery();
                    }
                    rdrSrc.Close(); cmdSrcMat.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies every source row with no CSNo filter and only ItemId, MatId and Qty; running
        /// delCalcutta first keeps the table from holding each row twice.
        /// </summary>
        private void addCalcutta()  // add data in AnalysisCalcutta.
        {
            string calSourceSql = "Select * From AnalysisCalcutta";
            using (SqlCeDataAdapter daMat = new SqlCeDataAdapter(calSourceSql, GlobalClass.cnsMaster))
            {
                using (SqlCeCommandBuilder cmdBuildMat = new SqlCeCommandBuilder(daMat))
                {
                    DataSet dsMat = new DataSet();
                    daMat.Fill(dsMat, "AnalysisCalcutta");
                    calSourceSql = "Select * From AnalysisCalcutta";     //Open the source
                    SqlCeCommand cmdSrcMat = new SqlCeCommand(calSourceSql, connSrc);
                    rdrSrc = cmdSrcMat.ExecuteReader();
                    while (rdrSrc.Read())
                    {
                        DataRow drNewMat = dsMat.Tables[0].NewRow();
                        drNewMat["ItemId"] = rdrSrc["ItemId"];
                        drNewMat["MatId"] = rdrSrc["MatId"];
                        drNewMat["Qty"] = rdrSrc["Qty"];
                        dsMat.Tables[0].Rows.Add(drNewMat);
                    }
                    daMat.Update(dsMat, "AnalysisCalcutta");
                }
            }
        }

        private void delCalcutta()  // Delete all rows of AnalysisCalcutta
        {
            // No WHERE clause, so every AnalysisCalcutta row in the master database is removed.
            string calDestSql = "Delete AnalysisCalcutta";
            using (SqlCeConnection cnDest = new SqlCeConnection(GlobalClass.cnsMaster))
            {
                using (SqlCeCommand cmdDestDel = new SqlCeCommand(calDestSql, cnDest))
                {
                    cnDest.Open();
                    cmdDestDel.ExecuteNonQuery();
                }
            }
        }


        // To update the 2014 database for correction note 4.
        // Schedule-A, Item-2 pt.no (d), (e) - for CN4 only.
        private void updateC2014Csno4()
        {
            // The command is created with this empty text; a real statement is assigned before
            // each ExecuteNonQuery.
            string upd_sql = "";
            using (SqlCeConnection cnMatch = new SqlCeConnection(GlobalClass.cnsMaster))
            {
                cnMatch.Open();
                SqlCeCommand cmds = new SqlCeCommand(upd_sql, cnMatch);
                // Rows are picked by CSNO = 4 together with OffSetNo, so only those specific
                // analysis lines change.
                upd_sql = "Update AnalysisC2014 Set MatDesc = 'Add 1 % for water charges'  Where CSNO = 4 And OffSetNo = 110";
                cmds.CommandText = upd_sql;
                cmds.ExecuteNonQuery();

                // The doubled single quote is SQL escaping for the apostrophe in the stored text.
                upd_sql = "Update AnalysisC2014 Set MatDesc = 'Add 15 % for contractor''s profit and overheads'  Where CSNO = 4 And OffSetNo = 250";
                cmds.CommandText = upd_sql;
                cmds.ExecuteNonQuery();

                // Sets the Round5 flag on the OffSetNo 500 line of correction 4.
                upd_sql = "Update AnalysisC2014 Set Round5 = 1 Where CSNO = 4 And OffSetNo = 500";
                cmds.CommandText = upd_sql;
                cmds.ExecuteNonQuery();
                cmds.Dispose();
            }
        }
    }
}
