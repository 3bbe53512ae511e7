/*
 * Rebuilds the analysis table of the current estimate so that extra rows with offset numbers 118,
 * 119, 200, 293 and 294 appear at fixed points within each item, and every row of an item is
 * renumbered from 1. The table is first cleared of earlier 118, 119, 293 and 294 rows. It is then
 * read in full, emptied inside a transaction, and written back in order with the extra rows
 * slotted in. The running SrNo field is shared with copyRow and addNewRow, which stamp it on each
 * row they stage in dsLoc.
 */
using System;
 
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
 
namespace Esta14
{
    class cAddGSTRowsInEst
    {

        /// <summary>
        /// Staging table that is filled with the analysis schema and receives every rebuilt row
        /// until the single Update call writes them.
        /// </summary>
        System.Data.DataSet dsLoc = new System.Data.DataSet();
        /// <summary>
        /// Sequence counter for the current item; it is reset when the ItemID changes and
        /// incremented just before each row is created.
        /// </summary>
        private int SrNo;


        public void addGSTRowsinEstimate()
        {
            // Removing these rows first keeps a rerun from adding a second copy of the 118, 119,
            // 293 and 294 rows.
            delGstRows();
            addGSTRows();
        }
        private Int64 delGstRows()
        {
            Int64 retVal = 0;
            try
            {
                string strsql = "Delete " + GlobalClass.tableAnalysis + " Where OffsetNo In (118, 119, 293, 294)";
                SqlCeCommand cmd = new SqlCeCommand(strsql, GlobalClass.cnEstCurrent);
                cmd.ExecuteNonQuery();
                cmd.Dispose();                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "delGstRows");
            }
            return retVal;
        }
        private void addGSTRows()
        {
            SqlCeTransaction tx = null;
            try
            {
                DataTable dt0 = new DataTable();

                // Rows must come grouped by ItemID for the change test in the loop to reset state
                // once per item.
                string strsql = "SELECT * From " + GlobalClass.tableAnalysis + " Order By ItemID, SrNo";
                SqlCeCommand cmd1 = new SqlCeCommand(strsql, GlobalClass.cnEstCurrent);
                SqlCeDataReader dr1 = cmd1.ExecuteReader();
                dt0.Load(dr1);
                dr1.Close();
                cmd1.Dispose();

                strsql = "Delete " + GlobalClass.tableAnalysis;
                // The delete and the later inserts share this transaction, so a failure restores
                // the deleted rows.
                tx = GlobalClass.cnEstCurrent.BeginTransaction();
                SqlCeCommand cmd = new SqlCeCommand(strsql, GlobalClass.cnEstCurrent, tx);
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                strsql = "SELECT * FROM " + GlobalClass.tableAnalysis;

                SqlCeDataAdapter da = new SqlCeDataAdapter(strsql, GlobalClass.cnEstCurrent);
                da.SelectCommand.Transaction = tx;
                SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da);
                da.InsertCommand = cb.GetInsertCommand();
                da.InsertCommand.Transaction = tx;

                // The table is empty at this point, so Fill gives only the schema for the new
                // rows.
                da.Fill(dsLoc, GlobalClass.tableAnalysis);

                int Offset=0;
                string strItemID = "";
                string sitesub = "";
                bool flagFirst = false;
                bool flagSandWork = false;
                bool flagCoversetWork = false;
                bool flagDrainChamb = false;

                foreach (DataRow dr0 in dt0.Rows)
                {
                    strItemID = dr0["ItemID"].ToString();
                    // On a new item, all flags and the counter start over.
                    if (!strItemID.Equals(sitesub))
                    {
                        flagFirst = false;
                        flagDrainChamb = false;
                        flagCoversetWork = false;
                        flagSandWork = false;
                        sitesub = strItemID;
                        SrNo = 0;
                    }

                    // A null OffsetNo counts as 0.
                    Offset = (!dr0["OffsetNo"].Equals(DBNull.Value)) ? Convert.ToInt16(dr0["OffsetNo"]) : 0;

                    if (Offset.Equals(110)) flagSandWork = true;
                    if (Offset.Equals(250)) flagCoversetWork = true;


                    // Example with offsets 100, 110, 200, 300: 100 gets SrNo 1 and 110 gets 2. At
                    // 200, rows 118 (3) and 119 (4) go in before it, so 200 becomes 5. At 300, row
                    // 294 (6) is added and 300 becomes 7.
                    if (flagSandWork && Offset >= 200 && !flagFirst)
                    {
                        SrNo += 1;
                        addNewRow(dr0, 118);

                        SrNo += 1;
                        addNewRow(dr0, 119);

                        flagFirst = true;
                    }
                    if (Offset == 210 && !flagFirst)
                    {
                        SrNo += 1;
                        addNewRow(dr0, 119);

                        SrNo += 1;
                        addNewRow(dr0, 200);

                        flagFirst = true;
                    }
                    // Once offset 250 has been seen, rows 119 and 200 are added if no leading pair
                    // has been added yet. At the first row with offset 300 or more, rows 293 and
                    // 294 are added.
                    if (flagCoversetWork)
                    {
                        if (!flagFirst)
                        {
                            SrNo += 1;
                            addNewRow(dr0, 119);

                            SrNo += 1;
                            addNewRow(dr0, 200);

                            flagFirst = true;
                        }

                        if (Offset >= 300 && !flagDrainChamb)
                        {
                            SrNo += 1;
                            addNewRow(dr0, 293);

                            SrNo += 1;
                            addNewRow(dr0, 294);

                            flagDrainChamb = true;
                        }
                    }

                    // Covers items without offset 250: a lone 294 row is added only after a
                    // leading pair was placed.
                    if (Offset >= 300)
                    {
                        if (flagFirst && !flagDrainChamb)
                        {
                            SrNo += 1;
                            addNewRow(dr0, 294);

                            flagDrainChamb = true;
                        }
                    }

                    SrNo += 1;
                    copyRow(dr0);
                }

                da.Update(dsLoc, GlobalClass.tableAnalysis);
                tx.Commit();
                // Clearing tx keeps the catch block from rolling back a committed transaction.
                tx = null;
            }
            catch (Exception ex)
            {
                if (tx != null) tx.Rollback();
                throw ex;
            }
        }
        private void copyRow(DataRow drSrc)
        {
            // Every column except ID is copied, and SrNo is then overwritten with the new
            // sequence.
            DataRow dr = dsLoc.Tables[0].NewRow();

            string PrpName;
            foreach (DataColumn dc0 in drSrc.Table.Columns)
            {
                PrpName = dc0.ColumnName;
                if (!PrpName.Equals("ID"))
                    dr[PrpName] = drSrc[PrpName];
            }

            dr["SrNo"] = SrNo;

            dsLoc.Tables[0].Rows.Add(dr);
        }

        private void addNewRow(DataRow drSrc, int offsetno)
        {
            DataRow dr = dsLoc.Tables[0].NewRow();

            dr = dsLoc.Tables[0].NewRow();
            // Only these columns come from the source row. SubID comes from the global value, and
            // RType is always 1.
            dr["ItemId"] = drSrc["ItemId"];
            dr["SrNo"] = SrNo;
            dr["OffSetNo"] = offsetno;
            dr["Round5"] = drSrc["Round5"];
            dr["SortId"] = drSrc["SortId"];
            dr["AnalysisLevel"] = drSrc["AnalysisLevel"];
            dr["SubAnalysis"] = drSrc["SubAnalysis"];
            dr["NAUnit"] = drSrc["NAUnit"];
            dr["Occurs"] = drSrc["Occurs"];
            dr["SubID"] = GlobalClass.subID ;

            dr["RType"] = 1 ;

            dsLoc.Tables[0].Rows.Add(dr);

        }
 
    }
}
