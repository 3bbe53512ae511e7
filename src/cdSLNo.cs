/*
 * Renumbers the rows of an items table for one SubID. It writes a hierarchical serial number into
 * SlNo and a letter-style label into SlNoAbc, and on most paths first sets ItemNo group numbers,
 * which the serial-number queries then sort by. EstSLNo and doSLNoSub pick the path from
 * GlobalClass settings (Order, shead, bOilSlNo, subest) and from the table name. Each make* method
 * then walks the rows in order, works out each row's level from the number of dots in its ItemID,
 * and writes the changes back through a command builder. State carries over between calls: L_2
 * passes the last top-level number on so that later ItemIn sections continue the count, and L1–L4
 * hold getSNoABC's running counters. All database work goes through GlobalClass.cnEstCurrent.
 */
using System;
using System.Windows.Forms;

namespace Esta14
{
    class cdSLNo
    {
        /// <summary>
        /// Renumbers the current table for GlobalClass.subID. When a sub-estimate is open in
        /// EstItems1, it also renumbers EstItems under SubID 1.
        /// </summary>
        public void EstSLNo()
        {
            doSLNoSub(GlobalClass.tableEstItems, GlobalClass.subID);
            if (GlobalClass.subest && GlobalClass.tableEstItems == "EstItems1")
            {
                doSLNoSub("EstItems", 1);
            }
            return;
        }
        /// <summary>
        /// When Order is "O", it assigns ItemNo by SortID prefix and numbers every ItemIn together.
        /// Otherwise it picks a numbering by table: BillsItems numbers ItemIn 1, 2 and 3 as one
        /// continuous run, ExtraItems numbers only ItemIn 2, SubsItems numbers only ItemIn 3, and
        /// any other table numbers ItemIn 1 in the plain or "Oil" style.
        /// </summary>
        public void doSLNoSub(string toTable, int intSubID)
        {
            try
            {
                if (GlobalClass.Order.Equals("O"))
                {
                    makeItemNoMainItem(toTable, intSubID);
                    makeSlNoWoEO(toTable, intSubID);
                }
                else if (toTable == "BillsItems")
                {
                    // ItemNo must be set before the SlNo passes, because those passes order rows
                    // by ItemNo.
                    makeItemNo(toTable, intSubID, "1");
                    if (GlobalClass.shead)
                    {
                        makeSlNoWo(toTable, intSubID, "1", 0);
                    }
                    else
                    {
                        makeSlNoW(toTable, intSubID, "1");
                    }
                    // L_2 is read when each call is made, so the ItemIn 2 run starts after ItemIn
                    // 1's last top number, and the ItemIn 3 run starts after ItemIn 2's. For
                    // example, if ItemIn 1 ends at 7 and ItemIn 2 has three top rows, ItemIn 2
                    // gets 8 to 10 and ItemIn 3 starts at 11. An ItemIn with no rows leaves L_2
                    // unchanged.
                    makeSlNoWo(toTable, intSubID, "2", L_2);
                    makeSlNoWo(toTable, intSubID, "3", L_2);
                }
                else if (toTable == "ExtraItems")
                {
                    // ExtraItems and SubsItems skip makeItemNo, so these rows sort by whatever
                    // ItemNo they already hold.
                    makeSlNoWo(toTable, intSubID, "2", 0);
                }
                else if (toTable == "SubsItems")
                {
                    makeSlNoWo(toTable, intSubID, "3", 0);
                }
                else
                {
                    makeItemNo(toTable, intSubID, "1");
                    if (GlobalClass.bOilSlNo)
                    {
                        if (GlobalClass.shead)
                        {
                            makeSlNoOilWo(toTable, intSubID, "1");
                        }
                        else
                        {
                            makeSlNoOilW(toTable, intSubID, "1");
                        }
                    }
                    else
                    {
                        if (GlobalClass.shead)
                        {
                            makeSlNoWo(toTable, intSubID, "1", 0);
                        }
                        else
                        {
                            makeSlNoW(toTable, intSubID, "1");
                        }
                    }
                }
                // The test reads only globals and not toTable, so it also runs on the EstItems
                // call that EstSLNo makes.
                if (GlobalClass.subest && GlobalClass.tableEstItems == "EstItems1")
                {
                    makeOccursInEstItems(GlobalClass.subID);
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "doSLNoSub");
            }
            return;
        }
        /// <summary>
        /// L_2 holds the last top-level SlNo written by the most recent make* call that sets it.
        /// L1–L4 are getSNoABC's level counters and persist between calls on the same instance; L1
        /// is never reset here.
        /// </summary>
        int L1, L2, L3, L4, L_2;
        /// <summary>
        /// Uses the "Oil" style for ItemIn 1, GorI 1–5. A row with no dot in its ItemID starts a
        /// new top number. Every deeper row, at any depth, becomes the next k1.k2 child and gets a
        /// letter. For example, dot counts 0,1,2,0 give SlNo 1, 1.1, 1.2, 2 and SlNoAbc "", "(a)",
        /// "(b)", "".
        /// </summary>
        void makeSlNoOilW(string tableName, long SubID, string ItemIn)
        {
            try
            {
                string strSQL = "Select * From " + tableName + " WHERE [SubID] = @SubID And ItemIn = @ItemIn And GorI in (1,2,3,4,5) Order By SubID, ItemNo, SortID, Occurs";
                System.Data.DataSet ds = new System.Data.DataSet();
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    exSQLCommand.Parameters.AddWithValue("SubID", SubID);
                    exSQLCommand.Parameters.AddWithValue("ItemIn", ItemIn);
                    using (System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter(exSQLCommand))
                    {
                        // The builder generates the UPDATE that adapter.Update runs for each
                        // changed row. It can only do this when the SELECT * includes the table's
                        // key.
                        using (System.Data.SqlServerCe.SqlCeCommandBuilder cb = new System.Data.SqlServerCe.SqlCeCommandBuilder(adapter))
                        {
                            adapter.Fill(ds, tableName);
                            int k1 = 0, k2 = 0;
                            string SlNo = "", SlNoAbc = "";
                            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                            {
                                string ItemId = dr["ItemID"].ToString();
                                string[] arrInfo = ItemId.Split('.');
                                int tot = arrInfo.Length - 1;
                                if (tot == 0)
                                {
                                    k1 = k1 + 1;
                                    k2 = 0;
                                    SlNoAbc = "";
                                    SlNo = k1.ToString();
                                }
                                else
                                {
                                    // The letter comes from k2 before it is incremented, because
                                    // getSNoABCOil counts from zero, so the first child (k2 = 0)
                                    // gets "(a)".
                                    SlNoAbc = getSNoABCOil(k2);
                                    k2 = k2 + 1;
                                    SlNo = k1.ToString() + "." + k2.ToString();
                                }
                                L_2 = k1;
                                dr["SlNo"] = SlNo;
                                dr["SlNoAbc"] = SlNoAbc;
                            }
                            adapter.Update(ds, tableName);
                        }
                    }
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "makeSlNoW");
            }
            return;
        }

        /// <summary>
        /// Leaves out GorI 1 rows and numbers the remaining rows flat, 1, 2, 3…, ignoring depth,
        /// with letters "(a)", "(b)", "(c)"… in step. L_2 ends as the row count.
        /// </summary>
        void makeSlNoOilWo(string tableName, long SubID, string ItemIn)
        {
            try
            {
                string strSQL = "Select * From " + tableName + " WHERE [SubID] = @SubID And ItemIn = @ItemIn And GorI in (2,3,4,5) Order By SubID, ItemNo, SortID, Occurs";
                System.Data.DataSet ds = new System.Data.DataSet();
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    exSQLCommand.Parameters.AddWithValue("SubID", SubID);
                    exSQLCommand.Parameters.AddWithValue("ItemIn", ItemIn);
                    using (System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter(exSQLCommand))
                    {
                        using (System.Data.SqlServerCe.SqlCeCommandBuilder cb = new System.Data.SqlServerCe.SqlCeCommandBuilder(adapter))
                        {
                            adapter.Fill(ds, tableName);
                            int k1 = 0;
                            string SlNo = "", SlNoAbc = "";
                            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                            {
                                SlNoAbc = getSNoABCOil(k1);
                                k1 = k1 + 1;
                                SlNo = k1.ToString();
                                L_2 = k1;
                                dr["SlNo"] = SlNo;
                                dr["SlNoAbc"] = SlNoAbc;
                            }
                            adapter.Update(ds, tableName);
                        }
                    }
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "makeSlNoW");
            }
            return;
        }
        /// <summary>
        /// Numbers ItemIn rows with GorI 1–5 to five levels, using ItemIDs with zero to four dots.
        /// Each level increments its own counter and resets the deeper ones. For example, dot
        /// counts 0,1,1,2,0 give 1, 1.1, 1.2, 1.2.1, 2. A row with five or more dots matches no
        /// branch and reuses the previous row's SlNo.
        /// </summary>
        void makeSlNoW(string tableName, long SubID, string ItemIn)
        {
            try
            {
                string strSQL = "Select * From " + tableName + " WHERE [SubID] = @SubID And ItemIn = @ItemIn And GorI in (1,2,3,4,5) Order By SubID, ItemNo, SortID, Occurs";
                System.Data.DataSet ds = new System.Data.DataSet();
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    exSQLCommand.Parameters.AddWithValue("SubID", SubID);
                    exSQLCommand.Parameters.AddWithValue("ItemIn", ItemIn);
                    using (System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter(exSQLCommand))
                    {
                        using (System.Data.SqlServerCe.SqlCeCommandBuilder cb = new System.Data.SqlServerCe.SqlCeCommandBuilder(adapter))
                        {
                            adapter.Fill(ds, tableName);
                            int k1 = 0, k2 = 0, k3 = 0, k4 = 0, k5 = 0;
                            string SlNo = "";
                            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                            {
                                string ItemId = dr["ItemID"].ToString();
                                string[] arrInfo = ItemId.Split('.');
                                int tot = arrInfo.Length - 1;
                                if (tot == 0)
                                {
                                    k1 = k1 + 1;
                                    k2 = 0;
                                    k3 = 0;
                                    k4 = 0;
                                    k5 = 0;
                                    SlNo = k1.ToString();
                                }
                                else if (tot == 1)
                                {
                                    k2 = k2 + 1;
                                    k3 = 0;
                                    k4 = 0;
                                    k5 = 0;
                                    SlNo = k1.ToString() + "." + k2.ToString();
                                }
                                else if (tot == 2)
                                {
                                    k3 = k3 + 1;
                                    k4 = 0;
                                    k5 = 0;
                                    SlNo = k1.ToString() + "." + k2.ToString() + "." + k3.ToString();
                                }
                                else if (tot == 3)
                                {
                                    k4 = k4 + 1;
                                    k5 = 0;
                                    SlNo = k1.ToString() + "." + k2.ToString() + "." + k3.ToString() + "." + k4.ToString();
                                }
                                else if (tot == 4)
                                {
                                    k5 = k5 + 1;
                                    SlNo = k1.ToString() + "." + k2.ToString() + "." + k3.ToString() + "." + k4.ToString() + "." + k5.ToString();
                                }
                                L_2 = k1;
                                dr["SlNo"] = SlNo;
                                // getSNoABC counts levels from one dot, not zero, so top rows here
                                // get an empty label, and its L counters carry over from earlier
                                // calls.
                                dr["SlNoAbc"] = getSNoABC(ItemId);
                            }
                            adapter.Update(ds, tableName);
                        }
                    }
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "makeSlNoW");
            }
            return;
        }
        /// <summary>
        /// Like makeSlNoW, but the top level is an ItemID with one dot, and the count starts after
        /// slno2from. For example, with slno2from 7, dot counts 1,2,3,1 give 8, 8.1, 8.1.1, 9. A
        /// row without a dot matches no branch and reuses the previous SlNo, which is "" for the
        /// first row.
        /// </summary>
        void makeSlNoWo(string tableName, long SubID, string ItemIn, int slno2from)
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + " Select * From " + tableName;
                strSQL = strSQL + " WHERE [SubID] = @SubID And ItemIn = @ItemIn And GorI in (1,2,3,4,5) ";
                strSQL = strSQL + " Order By SubID, ItemNo, SortID, Occurs";

                System.Data.DataSet ds = new System.Data.DataSet();
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    exSQLCommand.Parameters.AddWithValue("SubID", SubID);
                    exSQLCommand.Parameters.AddWithValue("ItemIn", ItemIn);
                    using (System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter(exSQLCommand))
                    {
                        using (System.Data.SqlServerCe.SqlCeCommandBuilder cb = new System.Data.SqlServerCe.SqlCeCommandBuilder(adapter))
                        {
                            adapter.Fill(ds, tableName);
                            int k1 = 0, k2 = 0, k3 = 0, k4 = 0;
                            k1 = slno2from;
                            string SlNo = "";
                            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                            {
                                string ItemId = dr["ItemID"].ToString();
                                string[] arrInfo = ItemId.Split('.');
                                int tot = arrInfo.Length - 1;
                                if (tot == 1)
                                {
                                    k1 = k1 + 1;
                                    k2 = 0;
                                    k3 = 0;
                                    k4 = 0;
                                    SlNo = k1.ToString();
                                }
                                else if (tot == 2)
                                {
                                    k2 = k2 + 1;
                                    k3 = 0;
                                    k4 = 0;
                                    SlNo = k1.ToString() + "." + k2.ToString();
                                }
                                else if (tot == 3)
                                {
                                    k3 = k3 + 1;
                                    k4 = 0;
                                    // A third-level row with no second-level row since the last
                                    // top leaves out the zero segment. For example, dot counts
                                    // 1,3,3 after slno2from 7 give 8, 8.1, 8.2 rather than 8.0.1,
                                    // 8.0.2.
                                    if (k2.Equals(0))
                                    {
                                        SlNo = k1.ToString() + "." + k3.ToString();
                                    }
                                    else
                                    {
                                        SlNo = k1.ToString() + "." + k2.ToString() + "." + k3.ToString();
                                    }
                                }
                                else if (tot == 4)
                                {
                                    k4 = k4 + 1;
                                    if (k2.Equals(0))
                                    {
                                        SlNo = k1.ToString() + "." + k3.ToString() + "." + k4.ToString();
                                    }
                                    else
                                    {
                                        SlNo = k1.ToString() + "." + k2.ToString() + "." + k3.ToString() + "." + k4.ToString();
                                    }
                                }
                                // Updated on every row, so it ends as the last top number written,
                                // or stays at slno2from if no one-dot row appeared.
                                L_2 = k1;
                                dr["SlNo"] = SlNo;
                                dr["SlNoAbc"] = getSNoABC(ItemId);
                            }
                            adapter.Update(ds, tableName);
                        }
                    }
                }

            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "makeSlNoW");
            }
            return;
        }
        /// <summary>
        /// Gives each GOrI 1 row of one ItemIn a running number kk, in ID order when Order is "E"
        /// and in SortID, Occurs order otherwise. It then writes kk as ItemNo to every row sharing
        /// that row's GroupID, so member rows carry their group's number. If two GOrI 1 rows share
        /// a GroupID, the later kk wins.
        /// </summary>
        public void makeItemNo(string tabName, long SubEstID, string ItemIn)
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + "Select GroupID From " + tabName;
                strSQL = strSQL + " WHERE SubID = @SubEstID And ItemIn = @ItemIn And GOrI = 1";
                if (GlobalClass.Order == "E")
                {
                    strSQL = strSQL + " Order By ID";
                }
                else
                {
                    strSQL = strSQL + " Order By SortID, Occurs";
                }
                System.Data.DataSet ds = new System.Data.DataSet();
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    exSQLCommand.Parameters.AddWithValue("SubEstID", SubEstID);
                    exSQLCommand.Parameters.AddWithValue("ItemIn", ItemIn);
                    using (System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter(exSQLCommand))
                    {
                        adapter.Fill(ds, tabName);
                        // After Fill, the same command is reused for the UPDATE, keeping its
                        // SubEstID and ItemIn values. The GroupID parameter is added once here
                        // with a placeholder and set again for each row before the command runs.
                        exSQLCommand.Parameters.AddWithValue("GroupID", "");
                        int kk = 0;
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            kk = kk + 1;
                            string GroupId = dr["GroupID"].ToString();
                            strSQL = "";
                            strSQL = strSQL + "Update " + tabName + " Set ItemNo = " + kk.ToString();
                            strSQL = strSQL + " WHERE SubID = @SubEstID And ItemIn = @ItemIn And GroupID = @GroupID";
                            exSQLCommand.Parameters["GroupID"].Value = GroupId;
                            exSQLCommand.CommandText = strSQL;
                            exSQLCommand.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "makeItemNo");
            }
            return;
        }

        /// <summary>
        /// Sets ItemNo to 2 on every BillsItems row of ItemIn 2, and to 3 on every row of ItemIn 3,
        /// for GOrI 1 to 5 in one SubID. The second statement reuses the command and its bound
        /// SubEstID.
        /// </summary>
        public void makeItemNoBill(long SubEstID)
        {
            try
            {
                string strSQL = "Update BillsItems Set ItemNo = '2' ";
                strSQL = strSQL + "WHERE SubID = @SubEstID And ItemIn = 2 And GOrI Between 1 And 5 ";
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    exSQLCommand.Parameters.AddWithValue("SubEstID", SubEstID);
                    exSQLCommand.ExecuteNonQuery();
                    strSQL = "Update BillsItems Set ItemNo = '3' ";
                    strSQL = strSQL + "WHERE SubID = @SubEstID And ItemIn = 3 And GOrI Between 1 And 5 ";
                    exSQLCommand.CommandText = strSQL;
                    exSQLCommand.ExecuteNonQuery();
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "makeItemNoBill");
            }
            return;
        }
        /// <summary>
        /// Numbers the rows whose SortID is six or seven characters long and whose Special is 0,
        /// across all ItemIn values in ItemIn, ID order. Each number goes as ItemNo to every row
        /// whose SortID starts with that SortID, so longer descendant SortIDs inherit it.
        /// </summary>
        public void makeItemNoMainItem(string tabName, long SubEstID)
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + "Select SortID From " + tabName;
                strSQL = strSQL + " WHERE SubID = @SubEstID And (Len(SortID) = 6 or Len(SortID) = 7) And Special = 0 ";
                strSQL = strSQL + " Order By ItemIn, ID";

                System.Data.DataSet ds = new System.Data.DataSet();
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    exSQLCommand.Parameters.AddWithValue("SubEstID", SubEstID);
                    using (System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter(exSQLCommand))
                    {
                        adapter.Fill(ds, tabName);
                        exSQLCommand.Parameters.AddWithValue("SortID", "");
                        int kk = 0;
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            kk = kk + 1;
                            string SortId = dr["SortID"].ToString();
                            strSQL = "";
                            strSQL = strSQL + "Update " + tabName + " Set ItemNo = " + kk.ToString();
                            strSQL = strSQL + " WHERE SubID = @SubEstID And SortID Like @SortID";
                            // The trailing % makes a prefix match. A seven-character SortID that
                            // extends a selected six-character one is therefore updated twice, and
                            // its own later number is the one that stays.
                            exSQLCommand.Parameters["SortID"].Value = SortId + "%";
                            exSQLCommand.CommandText = strSQL;
                            exSQLCommand.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "makeItemNoMainItem");
            }
            return;
        }
        /// <summary>
        /// Used when Order is "O". It numbers GorI 2–5 rows of the whole SubID with no ItemIn
        /// filter, in ItemNo, ID order, using the same rules as makeSlNoWo with the count starting
        /// at 0. It does not touch L_2.
        /// </summary>
        internal void makeSlNoWoEO(string tableName, long SubID)
        {
            try
            {
                string strSQL = "";
                strSQL = strSQL + "Select * From " + tableName + " WHERE [SubID] = @SubID And GorI in (2,3,4,5) ";
                strSQL = strSQL + "Order By ItemNo, ID";

                System.Data.DataSet ds = new System.Data.DataSet();
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    exSQLCommand.Parameters.AddWithValue("SubID", SubID);
                    using (System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter(exSQLCommand))
                    {
                        using (System.Data.SqlServerCe.SqlCeCommandBuilder cb = new System.Data.SqlServerCe.SqlCeCommandBuilder(adapter))
                        {
                            adapter.Fill(ds, tableName);
                            int k1 = 0, k2 = 0, k3 = 0, k4 = 0;
                            string SlNo = "";
                            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                            {
                                string ItemId = dr["ItemID"].ToString();
                                string[] arrInfo = ItemId.Split('.');
                                int tot = arrInfo.Length - 1;
                                if (tot == 1)
                                {
                                    k1 = k1 + 1;
                                    k2 = 0;
                                    k3 = 0;
                                    k4 = 0;
                                    SlNo = k1.ToString();
                                }
                                else if (tot == 2)
                                {
                                    k2 = k2 + 1;
                                    k3 = 0;
                                    k4 = 0;
                                    SlNo = k1.ToString() + "." + k2.ToString();
                                }
                                else if (tot == 3)
                                {
                                    k3 = k3 + 1;
                                    k4 = 0;
                                    if (k2.Equals(0))
                                    {
                                        SlNo = k1.ToString() + "." + k3.ToString();
                                    }
                                    else
                                    {
                                        SlNo = k1.ToString() + "." + k2.ToString() + "." + k3.ToString();
                                    }
                                }
                                else if (tot == 4)
                                {
                                    k4 = k4 + 1;
                                    if (k2.Equals(0))
                                    {
                                        SlNo = k1.ToString() + "." + k3.ToString() + "." + k4.ToString();
                                    }
                                    else
                                    {
                                        SlNo = k1.ToString() + "." + k2.ToString() + "." + k3.ToString() + "." + k4.ToString();
                                    }
                                }
                                dr["SlNo"] = SlNo;
                                dr["SlNoAbc"] = getSNoABC(ItemId);
                            }
                            adapter.Update(ds, tableName);
                        }
                    }
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "makeSlNoWoEO");
            }
            return;
        }
        /// <summary>
        /// Builds the SlNoAbc label from the ItemID's dot count, using the L1–L4 fields as running
        /// counters. One dot gives L1 as a number. Two dots give a letter from L2: 3 gives "(c)",
        /// and 27 gives "(aa)" because L2 / 26 is above zero and L2 % 26 is 1. Three and four dots
        /// add numeric parts, and any other count returns "".
        /// </summary>
        string getSNoABC(string ItemId)
        {
            string strSlNo = "";
            string[] arrInfo = ItemId.Split('.');
            int tot = arrInfo.Length - 1;
            if (tot.Equals(1))
            {
                L1 = L1 + 1;
                L2 = 0;
                L3 = 0;
                L4 = 0;
                strSlNo = L1.ToString();
            }
            else if (tot.Equals(2))
            {
                L2 = L2 + 1;
                L3 = 0;
                L4 = 0;
                int rem = L2 / 26;
                int rem2 = L2 % 26;
                if (rem > 0)
                {
                    strSlNo = "(a" + (char)(rem2 + 96) + ")";
                }
                else
                {
                    strSlNo = "(" + (char)(L2 + 96) + ")";
                }
            }
            else if (tot.Equals(3))
            {
                L3 = L3 + 1;
                L4 = 0;
                // Takes L2's letter directly, without the two-letter form. For example, L2 = 2 and
                // L3 = 1 give "(b.1)".
                strSlNo = "(" + (char)(L2 + 96) + "." + L3.ToString() + ")";
            }
            else if (tot.Equals(4))
            {
                L4 = L4 + 1;
                strSlNo = "(" + (char)(L2 + 96) + "." + L3.ToString() + "." + L4.ToString() + ")";
            }
            return strSlNo;
        }
        /// <summary>
        /// Turns a zero-based count into a parenthesised letter label. 0 gives "(a)", 25 gives
        /// "(z)", 26 gives "(aa)", 27 gives "(ab)" and 52 gives "(ba)".
        /// </summary>
        string getSNoABCOil(int SlNo)
        {
            string strSlNo = "";
            int rem = SlNo / 26;
            int rem2 = SlNo % 26;
            rem2 = rem2 + 1;
            if (rem > 0)
            {
                // Above 26 full cycles a third letter is used. For example, 702 gives rem 27,
                // which splits into 1 and 1 with rem2 1, so the label is "(aaa)". Exactly 26
                // cycles, 676, still takes the two-letter branch and gives "(za)".
                if (rem > 26)
                {
                    int rem3 = rem / 26;
                    int rem4 = rem % 26;
                    strSlNo = "(" + (char)(rem3 + 96) + (char)(rem4 + 96) + (char)(rem2 + 96) + ")";
                }
                else
                {
                    strSlNo = "(" + (char)(rem + 96) + (char)(rem2 + 96) + ")";
                }
            }
            else
            {
                strSlNo = "(" + (char)(rem2 + 96) + ")";
            }
            return strSlNo;
        }
        /// <summary>
        /// Renumbers Occurs for EstItems rows from sub-estimate subID with GorI 5 and LeadType
        /// above 0. Within each run of equal SortID the count restarts at 1; for example, SortIDs
        /// X, X, Y get 1, 2, 1. Ordering by Occurs first keeps the existing order inside each run.
        /// </summary>
        void makeOccursInEstItems(int subID)
        {
            try
            {
                string strSQL = "Select * From EstItems WHERE (FromSubID = " + subID.ToString() + " And GorI = 5 And LeadType > 0) Order By SortID, Occurs";
                System.Data.DataSet ds = new System.Data.DataSet();
                using (System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter(strSQL, GlobalClass.cnEstCurrent))
                {
                    using (System.Data.SqlServerCe.SqlCeCommandBuilder cb = new System.Data.SqlServerCe.SqlCeCommandBuilder(adapter))
                    {
                        adapter.Fill(ds, "EstItems");
                        int k1 = 0;
                        string SortId = "";
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            // Rows arrive sorted by SortID, so comparing each row with the
                            // previous one is enough to find where a run starts.
                            if (dr["sortID"].ToString() == SortId)
                            {
                                k1 = k1 + 1;
                            }
                            else
                            {
                                k1 = 1;
                            }
                            dr["Occurs"] = k1;
                            SortId = dr["sortID"].ToString();
                        }
                        adapter.Update(ds, "EstItems");
                    }
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "makeOccursInEstItems");
            }
            return;
        }
    }
}
