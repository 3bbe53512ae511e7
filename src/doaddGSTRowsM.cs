/*
 * Rebuilds the GST credit rows in the Analysis table whose name ends with the code DSR, such as
 * H2021 or E2016. Each public method first deletes the credit rows at offsets 118, 119, 293 and
 * 294, then reloads the whole table, empties it inside a transaction and writes every row back
 * with SrNo renumbered per item, inserting credit rows where the item's offsets call for them. The
 * SrNo field and the dsLoc dataset are shared by addGSTRows and its two row helpers, so the
 * helpers only work while addGSTRows is filling dsLoc. The delete must run before the rebuild,
 * because the rebuild skips items whose credit rows survived the delete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;

namespace Esta14
{
    class doaddGSTRowsM
    {
        /// <summary>
        /// Running position within the current item; addGSTRows resets it to 0 for each item and
        /// raises it before each helper call, and copyRow and addNewRow stamp it on the row they
        /// add.
        /// </summary>
        private int SrNo;

        public void addGstH2021(bool blnMROnly)
        {
            // A failing delete is only shown in a message box and does not throw, so the rebuild
            // below still runs.
            delGstRows("H2021",blnMROnly);
            addGSTRows("H2021");
        }

        public void addGstE2016(bool blnMROnly)
        {
            delGstRows("E2016", blnMROnly);
            addGSTRows("E2016");
        }

        /// <summary>
        /// Builds and runs one DELETE against the Analysis table for DSR on its own connection,
        /// outside the transaction that addGSTRows uses later.
        /// </summary>
        long delGstRows(string DSR, bool blnMROnly)
        {
            long rowsProc = 0;

            try
            {
                // With blnMROnly true the subquery keeps only items whose SRItem is 0, so other
                // items keep their existing credit rows, which the rebuild leaves as they are.
                string strsql = "Delete Analysis" + DSR + " Where OffsetNo In (118, 119, 293, 294) And ItemId In (Select ItemID From Items"+DSR;

                if(blnMROnly)
                {
                    strsql += " Where SRItem = 0 ";
                }
                
                strsql += " )";

                using (SqlCeConnection conn = new SqlCeConnection(GlobalClass.cnsMaster))
                using (SqlCeCommand cmd = new SqlCeCommand(strsql, conn))
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();     
                }
            }
            catch(Exception ex )
            {
                MessageBox.Show(ex.Message, "delGstRows");
            }
            return rowsProc;
        }

        /// <summary>
        /// Holds the rebuilt table between addGSTRows and the row helpers, which always add their
        /// rows to Tables[0].
        /// </summary>
        DataSet dsLoc = new DataSet();

        void addGSTRows(string DSR)
        {
            SqlCeConnection connTx = null;
            try
            {
                DataTable dt = new DataTable();
                
                string strsql = "SELECT * From Analysis" + DSR + " Order By ItemID, SrNo";

                using (SqlCeConnection conn = new SqlCeConnection(GlobalClass.cnsMaster))
                using (SqlCeCommand cmd = new SqlCeCommand(strsql, conn))
                {
                    conn.Open();
                    SqlCeDataReader dr = cmd.ExecuteReader();
                    dt.Load(dr);
                    dr.Close();
                    conn.Close();
                }

                // Every row is cached in dt first, because the table is emptied here and rebuilt
                // only when Update runs; the transaction is committed after Update, so a failure
                // after this point rolls the delete back.
                strsql = "Delete Analysis" + DSR;
                connTx = new SqlCeConnection(GlobalClass.cnsMaster);
                connTx.Open();
                SqlCeTransaction tran = connTx.BeginTransaction();
                using (SqlCeCommand cmd = new SqlCeCommand(strsql, connTx, tran))
                {
                    cmd.ExecuteNonQuery();
                }

                strsql = "SELECT * FROM Analysis" + DSR ;
                // The SELECT runs inside the transaction after the delete, so the filled table is
                // empty and supplies only the schema; every row added below becomes an insert when
                // Update runs.
                SqlCeDataAdapter daLocal = new SqlCeDataAdapter(strsql, connTx);
                daLocal.SelectCommand.Transaction = tran;
                SqlCeCommandBuilder cbLoc = new SqlCeCommandBuilder(daLocal);
                // The generated insert command is tied to the same transaction, so the inserts run
                // inside it together with the delete.
                cbLoc.GetInsertCommand().Transaction = tran;
                // dsLoc is a field, so its tables are cleared before each fill and Tables[0] is
                // always the table filled here.
                dsLoc.Tables.Clear();
                daLocal.Fill(dsLoc, "Analysis" + DSR);

                int offsetno = 0;
                string prevItem = "";
                string curItemId = "";
                bool blnInputCredited = false;
                bool blnOutputCredited = false;
                bool blnPrePayCreditAdded = false;
                bool blnPostPayCreditAdded = false;
                // Built from the cached rows, so it names the items whose credit rows survived
                // delGstRows, for example items with SRItem not 0 when blnMROnly was true.
                HashSet<string> creditItems = itemsWithCreditRows(dt);

                foreach (DataRow drSrc in dt.Rows)
                {
                    curItemId = drSrc["ItemID"].ToString();
                    // A new item resets the flags and SrNo, so each item is renumbered from 1 and
                    // gets at most one set of credit rows; an item still holding its credit rows
                    // gets none inserted.
                    if (!curItemId.Equals(prevItem))
                    {
                        blnPrePayCreditAdded = creditItems.Contains(curItemId);
                        blnPostPayCreditAdded = blnPrePayCreditAdded;
                        blnInputCredited = false;
                        blnOutputCredited = false;
                        prevItem = curItemId;
                        SrNo = 0;
                    }

                    // A null OffsetNo counts as 0, which matches none of the offset tests below,
                    // so the row is only copied.
                    offsetno = (drSrc["OffsetNo"] != System.DBNull.Value) ? Convert.ToInt16(drSrc["OffsetNo"]) : 0;

                    if (offsetno.Equals(110))
                    {
                        blnInputCredited = true;
                    }

                    if(offsetno.Equals(250))
                    {
                        blnOutputCredited = true;
                    }

                    // Example for an item with offsets 100, 110, 200, 250, 300: 100 and 110 are
                    // copied as SrNo 1 and 2; at 200, rows 118 and 119 take 3 and 4 and 200 takes
                    // 5; 250 takes 6; at 300, rows 293 and 294 take 7 and 8 and 300 takes 9.
                    if (blnInputCredited && offsetno >= 200 && !blnPrePayCreditAdded)
                    {
                        SrNo++;
                        addNewRow(drSrc, 118);
                        SrNo++;
                        addNewRow(drSrc, 119);
                        blnPrePayCreditAdded = true;
                    }

                    // When offset 210 is reached without an earlier 110 row, 119 and 200 are
                    // inserted before it instead of 118 and 119.
                    if (offsetno == 210 && !blnPrePayCreditAdded)
                    {
                        SrNo++;
                        addNewRow(drSrc, 119);
                        SrNo++;
                        addNewRow(drSrc, 200);
                        blnPrePayCreditAdded = true;
                    }

                    // The output flag is set on the 250 row itself, so a missing pre-pay pair is
                    // inserted just before that row.
                    if (blnOutputCredited)
                    {
                        if(!blnPrePayCreditAdded)
                        {
                            SrNo++;
                            addNewRow(drSrc, 119);
                            SrNo++;
                            addNewRow(drSrc, 200);
                            blnPrePayCreditAdded = true;
                        }

                        if (offsetno >= 300 && !blnPostPayCreditAdded)
                        {
                            SrNo++;
                            addNewRow(drSrc, 293);
                            SrNo++;
                            addNewRow(drSrc, 294);
                            blnPostPayCreditAdded = true;
                        }
                    }

                    // An item that already has the pre-pay pair but no 250 row gets only a 294
                    // row, placed before its first row at offset 300 or above.
                    if (offsetno >= 300)
                    {
                        if (blnPrePayCreditAdded && !blnPostPayCreditAdded)
                        {
                            SrNo++;
                            addNewRow(drSrc, 294);
                            blnPostPayCreditAdded = true;
                        }
                    }

                    // Each source row is written after any rows inserted for it, so the inserted
                    // rows take the lower SrNo values.
                    SrNo++;
                    copyRow(drSrc);
                }

                // Update sends all the added rows as inserts; the commit follows it, so the delete
                // and the inserts take effect together.
                daLocal.Update(dsLoc, "Analysis" + DSR);
                tran.Commit();

            }
            catch (Exception ex1)
            {
                throw ex1;
            }
            finally
            {
                if (connTx != null) connTx.Close();
            }

        }

        // The items of dt that still hold credit rows (offsets 118, 119, 293, 294), read in one pass.
        private HashSet<string> itemsWithCreditRows(DataTable dt)
        {
            HashSet<string> items = new HashSet<string>();
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["OffsetNo"] != System.DBNull.Value)
                {
                    int off = Convert.ToInt16(dr["OffsetNo"]);
                    // The HashSet ignores repeats, so an item with several credit rows appears
                    // once.
                    if (off == 118 || off == 119 || off == 293 || off == 294) items.Add(dr["ItemID"].ToString());
                }
            }
            return items;
        }

        private void copyRow(DataRow drSrc)
        {
            DataRow drNew = dsLoc.Tables[0].NewRow();

            string columnName = "";

            foreach (DataColumn dc in drSrc.Table.Columns)
            {
                columnName = dc.ColumnName;
                // ID is left unset on the new row, and every other column is copied by name, which
                // relies on dsLoc's table having the same columns as the source row.
                if (!columnName.Equals("ID")) drNew[columnName] = drSrc[columnName];
            }

            // Replaces the copied SrNo with the item's renumbered position.
            drNew["SrNo"] = SrNo;
            
            dsLoc.Tables[0].Rows.Add(drNew);
        }

        /// <summary>
        /// Builds a credit row from the source row's item and grouping columns; columns not set
        /// here keep the defaults of a new row.
        /// </summary>
        private void addNewRow(DataRow drSrc, int offsetno)
        {
            DataRow drNew = dsLoc.Tables[0].NewRow();

            drNew = dsLoc.Tables[0].NewRow();
            drNew["ItemId"] = drSrc["ItemId"];
            // The caller raises SrNo before each call, so this stamps the next free position
            // within the item.
            drNew["SrNo"] = SrNo;
            drNew["OffSetNo"] = offsetno;
            drNew["Round5"] = drSrc["Round5"];
            drNew["SortId"] = drSrc["SortId"];
            drNew["AnalysisLevel"] = drSrc["AnalysisLevel"];
            drNew["SubAnalysis"] = drSrc["SubAnalysis"];
            drNew["NAUnit"] = drSrc["NAUnit"];
            dsLoc.Tables[0].Rows.Add(drNew);
        }
    }
}
