/*
 * Reads and writes measurement rows in the EstItemsQM table, always for the sub-estimate in
 * GlobalClass.subID and mostly on GlobalClass.cnEstCurrent, and keeps the quantity and MeasurYN
 * flag of the matching rows in the items table named by GlobalClass.tableEstItems in step with
 * those rows. Measurement rows are keyed by ItemIN, ItemId and Occurs and ordered within that key
 * by SNo, which getEstMeasSNO hands out as the current maximum plus one. The copy methods read
 * rows from another connection, append them to the current one, then sum quantities, round them by
 * GlobalClass.roundMeas and write the total back to the item. doMultQtyInMeas chains three steps
 * in a fixed order: clear every item flag, rescale each row's Num and Qty, then sum per item and
 * set the flag and quantity again. Most methods catch their own errors, show the message in a
 * message box and return an empty or zero result, while the flag-reset and summing steps rethrow
 * to their caller.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data;

namespace Esta14
{
    /// <summary>
    /// Stateless data-access class: every method builds its own commands, and all state comes from
    /// GlobalClass and the database, so a fresh instance can be made for each call.
    /// </summary>
    class cdEstItemsM
    {
        /// <summary>
        /// Copies all measurement rows of one item and occurrence from the connection cnAnother
        /// onto an item in the current estimate, appending them after the rows already there. The
        /// source rows are also filtered by destItemIN, so the source and destination share the
        /// same ItemIN value.
        /// </summary>
        public void doCopyMeasOfAnother(string fromItemID, string toItemID, string fromOccurs, string toOccurs,
                            byte destItemIN, SqlCeConnection cnAnother, long estRID)
        {
            // totqty starts as the sum of the rows already on the destination, so that the final
            // item quantity covers old and copied rows alike.
            double qty, totqty = 0;
            // The first copied row takes the destination's highest SNo plus one, or 1 when it has
            // no rows, and each later row counts up from there.
            int sno = getEstMeasSNO(destItemIN, toItemID, toOccurs); // Gets sno;
            // A NULL Qty counts as 0. For example, existing quantities 4 and NULL give a starting
            // total of 4.
            foreach (DataRow drOld in getEstMeas(destItemIN, toItemID, GlobalClass.cnEstCurrent, toOccurs).Rows)
                totqty += (drOld["Qty"].Equals(DBNull.Value)) ? 0 : Convert.ToDouble(drOld["Qty"]);

            // Source rows arrive ordered by SNo, so the copies keep their relative order.
            DataTable dt = getEstMeas(destItemIN, fromItemID, cnAnother, fromOccurs);

            string sqlMeasto = "Select * From EstItemsQM";
            // The adapter over the whole table supplies the schema for NewRow, and the command
            // builder turns the added rows into INSERTs. Update sends only rows whose state is
            // Added, so the rows loaded by Fill are left as they are.
            using (SqlCeDataAdapter daMeasto = new SqlCeDataAdapter(sqlMeasto, GlobalClass.cnEstCurrent))
            {
                using (SqlCeCommandBuilder cmdBldrMeasto = new SqlCeCommandBuilder(daMeasto))
                {
                    DataSet dsMeasto = new DataSet();
                    daMeasto.Fill(dsMeasto, "EstItemsQM");
                    DataRow drMeasto;

                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only the descriptive and dimension columns are copied. SubID, ItemIn,
                        // ItemId and Occurs are taken from the destination, and a new SNo is
                        // given, so the source's own keys are not carried over.
                        drMeasto = dsMeasto.Tables[0].NewRow();
                        drMeasto["ItemIn"] = destItemIN;
                        drMeasto["SubID"] = GlobalClass.subID;
                        drMeasto["ItemId"] = toItemID;
                        drMeasto["Descr"] = dr["Descr"];
                        drMeasto["NumDet"] = dr["NumDet"];
                        drMeasto["Num"] = dr["Num"];
                        drMeasto["L"] = dr["L"];
                        drMeasto["B"] = dr["B"];
                        drMeasto["H"] = dr["H"];
                        drMeasto["W"] = dr["W"];
                        drMeasto["Qty"] = dr["Qty"];
                        drMeasto["SNo"] = sno++;
                        drMeasto["Occurs"] = toOccurs;
                        dsMeasto.Tables[0].Rows.Add(drMeasto);
                        // The copied Qty column keeps a NULL, but the total counts it as 0.
                        // Continuing the example, source rows of 2.5 and 3 bring the total to 9.5.
                        qty = (dr["Qty"].Equals(DBNull.Value)) ? 0 : Convert.ToDouble(dr["Qty"]);
                        totqty += qty;
                    }
                    daMeasto.Update(dsMeasto, "EstItemsQM");
                }
            }
                
            // When the source has no rows, nothing is inserted and the item's flag and quantity
            // stay as they were.
            if (dt.Rows.Count > 0)
            {
                // estRID is the item row's ID in the items table. This marks it as having
                // measurements.
                updateMeasinEst(estRID, 1);
                cdEstItems cdInt = new cdEstItems();
                clsRoundAmt util = new clsRoundAmt();
                // A negative GlobalClass.roundMeas is passed to clsRoundAmt.doMinusRnd. Otherwise
                // Math.Round keeps that many decimals, and its default rounds a midpoint to the
                // even digit, so 9.125 rounded to 2 decimals gives 9.12.
                if (GlobalClass.roundMeas < 0)
                    totqty = util.doMinusRnd(totqty, GlobalClass.roundMeas);
                else
                    totqty = Math.Round(totqty, GlobalClass.roundMeas);
                // The item quantity is set to the rounded sum of the copied rows and the
                // measurements the destination already had.
                cdInt.updateQty(estRID, totqty, destItemIN);
            }
        }

        /// <summary>
        /// Works like doCopyMeasOfAnother, but copies only the single source row whose ID is RID
        /// instead of every row of the source item.
        /// </summary>
        public void doCopyMeasOfAno_Sel(string fromItemID, string toItemID, string fromOccurs, string toOccurs,
                                    byte destItemIN, SqlCeConnection cnAnother, long estRID, long RID)
        {
            double qty, totqty = 0;
            // The new row takes the next free SNo after the destination's current maximum.
            int sno = getEstMeasSNO(destItemIN, toItemID, toOccurs); // Gets sno;
            // The existing destination rows are summed first, with NULL Qty counted as 0, so the
            // updated item quantity includes them.
            foreach (DataRow drOld in getEstMeas(destItemIN, toItemID, GlobalClass.cnEstCurrent, toOccurs).Rows)
                totqty += (drOld["Qty"].Equals(DBNull.Value)) ? 0 : Convert.ToDouble(drOld["Qty"]);

            // The source row must also match destItemIN, fromItemID and fromOccurs. If any of
            // these differ from the row with ID RID, dt is empty and nothing is copied.
            DataTable dt = getEstMeas_Sel(destItemIN, fromItemID, cnAnother, fromOccurs, RID);

            string sqlMeasto = "Select * From EstItemsQM";
            // Loading the whole table gives the command builder its schema. Only the newly added
            // row is inserted on Update.
            using (SqlCeDataAdapter daMeasto = new SqlCeDataAdapter(sqlMeasto, GlobalClass.cnEstCurrent))
            {
                using (SqlCeCommandBuilder cmdBldrMeasto = new SqlCeCommandBuilder(daMeasto))
                {
                    DataSet dsMeasto = new DataSet();
                    daMeasto.Fill(dsMeasto, "EstItemsQM");
                    DataRow drMeasto;

                    foreach (DataRow dr in dt.Rows)
                    {
                        // The key columns come from the destination arguments and the dimensions
                        // come from the source row, so the copy belongs to toItemID and toOccurs.
                        drMeasto = dsMeasto.Tables[0].NewRow();
                        drMeasto["ItemIn"] = destItemIN;
                        drMeasto["SubID"] = GlobalClass.subID;
                        drMeasto["ItemId"] = toItemID;
                        drMeasto["Descr"] = dr["Descr"];
                        drMeasto["NumDet"] = dr["NumDet"];
                        drMeasto["Num"] = dr["Num"];
                        drMeasto["L"] = dr["L"];
                        drMeasto["B"] = dr["B"];
                        drMeasto["H"] = dr["H"];
                        drMeasto["W"] = dr["W"];
                        drMeasto["Qty"] = dr["Qty"];
                        drMeasto["SNo"] = sno++;
                        drMeasto["Occurs"] = toOccurs;
                        dsMeasto.Tables[0].Rows.Add(drMeasto);
                        qty = (dr["Qty"].Equals(DBNull.Value)) ? 0 : Convert.ToDouble(dr["Qty"]);
                        totqty += qty;
                    }
                    daMeasto.Update(dsMeasto, "EstItemsQM");
                }
            }

            // With no matching source row, the item's flag and quantity stay unchanged.
            if (dt.Rows.Count > 0)
            {
                updateMeasinEst(estRID, 1);
                cdEstItems cdInt = new cdEstItems();
                clsRoundAmt util = new clsRoundAmt();
                // Rounding follows the same roundMeas rule as the full copy: negative values go to
                // doMinusRnd, and other values are decimal places for Math.Round.
                if (GlobalClass.roundMeas < 0)
                    totqty = util.doMinusRnd(totqty, GlobalClass.roundMeas);
                else
                    totqty = Math.Round(totqty, GlobalClass.roundMeas);
                // The item quantity becomes the sum of all rows on the destination, this copied
                // row included.
                cdInt.updateQty(estRID, totqty, destItemIN);
            }
        }
        /// <summary>
        /// Same query as getEstMeas, narrowed further by the row ID, so it returns only the row
        /// whose ID equals RID within that item and occurrence. On any error it shows the message
        /// and returns the empty table.
        /// </summary>
        public DataTable getEstMeas_Sel(byte ItemIN, string ItemId, SqlCeConnection conn, string Occurs, long RID)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = "";
                // FDT is a constant empty-string column added to the result. The column list
                // matches getEstMeas, so callers can handle both tables the same way.
                sql += "SELECT ID, Descr, Num, L, B, H, Qty, W, SNo, NumDet, DT, '' FDT, LDet, BDet, HDet, WDet FROM EstItemsQM ";
                sql += "WHERE [SubID] = @SubEstID And ItemIN = @ItemIN And ItemId = @ItemId And Occurs = @Occurs And ID = @ID ";
                sql += "ORDER BY SNo";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemIN", ItemIN);
                    cmd.Parameters.AddWithValue("ItemId", ItemId);
                    cmd.Parameters.AddWithValue("Occurs", Occurs);
                    cmd.Parameters.AddWithValue("ID", RID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstMeas_Sel");
            }
            return dt;
        }

        /// <summary>
        /// Builds the data set with table name DataTable1: one row per measurement line of every
        /// measured, non-special item of the current sub-estimate with the given ItemIN, together
        /// with its estimate name and item details.
        /// </summary>
        public DataSet GetMeasure4XL(byte ItemIN)
        {
            DataSet dsEstList = new DataSet();
            try
            {
                int EstID = GlobalClass.EstID;
                string sql = "";
                // Both branches alias their column as SLNo, so consumers read one column name
                // whichever numbering GlobalClass.Abc selects.
                if (GlobalClass.Abc)
                    sql += "SELECT I.SLNoAbc SLNo, ";
                else
                    sql += "SELECT I.SLNo, ";
                sql += "I.ItemNo DBID, N.EstID, N.EstName, N.EstDesc, I.ItemId, I.Occurs, I.HFDescr AS Descr, I.NUnit, I.EUnit, I.Qty, I.Lead, I.LeadUnit, ";
                if (GlobalClass.Order.Equals("O"))
                    sql += "I.SortId, ";
                else
                    sql += "I.SortId, ";
                // The measurement numbers are cast to nvarchar, and the row's Qty is aliased Qty1
                // so it does not clash with the item's own Qty column.
                sql += "I.Special, I.GorI, M.Descr, Cast(M.Num As nVarChar) Num, Cast(M.L As nVarChar) L, Cast(M.B As nVarChar) B, Cast(M.H As nVarChar) H, Cast(M.W As nVarChar) W, Cast(M.Qty As nVarChar) Qty1, I.ItemIN, M.DT, M.SNO, M.NumDet ";
                // The items are joined to measurements on ItemID, Occurs and SubID. The WHERE
                // clause then tests M.ItemIN, so an item with no measurement row produces no
                // output row.
                sql += "FROM " + GlobalClass.tableEstItems + " AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID left JOIN EstItemsQM As M On I.ItemID = M.ItemID And I.Occurs = M.Occurs And I.SubID = M.SubID ";
                sql += "WHERE I.SubID = @SubID And M.ItemIN = @ItemIN And ";
                sql += " I.MeasurYN = 1 And Special = 0 ";
                // Rows are grouped first by measurement date, then by item number, sort id and
                // occurrence, and within an item by SNo.
                sql += " ORDER BY M.DT, I.ItemNo, I.SortID, I.Occurs, M.SNo";
                using (SqlCeDataAdapter daItems = new SqlCeDataAdapter(sql, GlobalClass.cnEstCurrent))
                {
                    daItems.SelectCommand.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    daItems.SelectCommand.Parameters.AddWithValue("ItemIN", ItemIN);
                    daItems.Fill(dsEstList, "DataTable1");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GetMeasure");
            }
            return dsEstList;
        }

        /// <summary>
        /// Rewrites HFDescr for every row with GorI = 5 in tableName for the given SubID. The new
        /// value stacks the EFDescr of each ancestor item, found by trimming the dotted ItemID,
        /// above the row's own EFDescr, one per line and optionally prefixed by the ItemID.
        /// </summary>
        public void doMakeFullDesc4Meas(string tableName, long SubID, byte ItemIn, bool addItemIDInFullDesc)
        {
            try
            {
                string sql = "";
                // tableName is joined into the SQL text directly, so it must be a real table name
                // in the current database.
                sql += "Select ID, ItemID, EFDescr, HFDescr From " + tableName;
                sql += " WHERE [SubID] = @SubID And GorI = 5 ";
                DataSet dsItems = new DataSet();
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", SubID);
                    cmd.Parameters.AddWithValue("ItemIn", ItemIn);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                    {
                        using (SqlCeCommandBuilder cmdBldr = new SqlCeCommandBuilder(da))
                        {
                            // The filled rows are edited in place, and the command builder sends
                            // their changed HFDescr back on Update.
                            da.Fill(dsItems, tableName);
                            string sp, cp, HFDescr;
                            foreach (DataRow dr in dsItems.Tables[0].Rows)
                            {
                                cp = dr["ItemID"].ToString();
                                HFDescr = dr["EFDescr"].ToString();
                                var itemids = cp.Split('.');
                                sp = itemids[0];
                                string newDesc = "";

                                for (int i=1; i<=(itemids.Length-2); i++)
                                {
                                    sp = sp + "." + itemids[i];
                                    // Each ancestor level adds one line. If getFullDesc4Meas
                                    // fails, it adds nothing and that level is left out.
                                    newDesc += getFullDesc4Meas(tableName, SubID, sp, addItemIDInFullDesc);
                                }                                
                                // The row's own line uses its full ItemID cp as the prefix and,
                                // like the ancestor lines, ends with CR LF.
                                if (addItemIDInFullDesc)
                                    newDesc = newDesc + cp + " " + HFDescr + "\r\n";
                                else
                                    newDesc = newDesc + HFDescr + "\r\n";
                                dr["HFDescr"] = newDesc;

                            }
                            da.Update(dsItems, tableName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doMakeFullDesc4Meas");
            }
        }
        /// <summary>
        /// Returns the EFDescr of the row with this ItemID in tableName, followed by CR LF, and
        /// prefixed with the ItemID and a space when withItemId is true.
        /// </summary>
        private string getFullDesc4Meas(string tableName, long SubID, string ItemID, bool withItemId)
        {
            string ret = "";
            try
            {
                string sql = "Select EFDescr From " + tableName + " WHERE [SubID] = @SubID And ItemID = @ItemID";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", SubID);
                    cmd.Parameters.AddWithValue("ItemID", ItemID);
                    // When no row matches, ExecuteScalar returns null and ToString throws. The
                    // catch shows the message and the method returns an empty string. A NULL
                    // EFDescr becomes an empty string, because DBNull.ToString gives one.
                    ret = cmd.ExecuteScalar().ToString();
                    if (withItemId)
                        ret = ItemID + " " + ret + "\r\n";
                    else
                        ret = ret + "\r\n";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getFullDesc4Meas");
            }
            return ret;
        }
        
        /// <summary>
        /// Lists the GorI = 5 items of the current sub-estimate that already have measurements
        /// (MeasurYN = 1), read through the given connection, so it can point at another estimate
        /// file.
        /// </summary>
        public DataTable getEstItemsWMeas(SqlCeConnection conn)
        {
            DataTable dt = new DataTable();

            try
            {
                string sql = "";

                sql += "SELECT SLNo, ItemId, Occurs, ID, EFDescr ";
                sql += "FROM  " + GlobalClass.tableEstItems;

                sql += " WHERE [SubID] = @SubEstID And GorI = 5  And MeasurYN = 1";

                // Order "P" sorts by ItemNo and SortId, "O" sorts by ItemNo and Id, and any other
                // value also adds Occurs after SortId.
                if (GlobalClass.Order.Equals("P"))
                    sql += " ORDER BY ItemNo, SortId";
                else if (GlobalClass.Order.Equals("O"))
                    sql += " ORDER BY ItemNo, Id";
                else
                    sql += " ORDER BY ItemNo, SortId, Occurs";

                using (SqlCeCommand cmd = new SqlCeCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstItemsWMeas");
            }
            return dt;
        }

        /// <summary>
        /// Returns every measurement row of one item occurrence, ordered by SNo, from the given
        /// connection. The copy methods use it both on the current estimate and on cnAnother. On
        /// error the table comes back empty.
        /// </summary>
        public DataTable getEstMeas(byte ItemIN, string ItemId, SqlCeConnection conn, string Occurs)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = "";
                sql += "SELECT ID, Descr, Num, L, B, H, Qty, W, SNo, NumDet, DT, '' FDT, LDet, BDet, HDet, WDet FROM EstItemsQM ";
                sql += "WHERE [SubID] = @SubEstID And ItemIN = @ItemIN And ItemId = @ItemId And Occurs = @Occurs ";
                sql += "ORDER BY SNo";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemIN", ItemIN);
                    cmd.Parameters.AddWithValue("ItemId", ItemId);
                    cmd.Parameters.AddWithValue("Occurs", Occurs);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstMeas");
            }
            return dt;
        }
        /// <summary>
        /// Gives the SNo that a new row for this item occurrence should take: the highest existing
        /// SNo plus one, or 1 when there are no rows. For example, rows numbered 1, 2 and 5 give 6.
        /// </summary>
        private int getEstMeasSNO(byte ItemIN, string ItemId, string Occurs)
        {
            int cmax = 0;
            DataTable dt = new DataTable();
            try
            {
                string sql = "SELECT Max(SNo) LSNo FROM EstItemsQM ";
                sql += "WHERE [SubID] = @SubEstID And ItemIN = @ItemIN And ItemId = @ItemId And Occurs = @Occurs ";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemIN", ItemIN);
                    cmd.Parameters.AddWithValue("ItemId", ItemId);
                    cmd.Parameters.AddWithValue("Occurs", Occurs);
                    Object oval = cmd.ExecuteScalar();
                    // MAX over no rows returns one row holding NULL, which is the case that leaves
                    // cmax at 0 before the increment.
                    if (!oval.Equals(DBNull.Value))
                        cmax = Convert.ToInt16(oval.ToString());
                    else
                        cmax = 0;
                    // If the query throws before this line, the catch leaves cmax at 0, so callers
                    // get 0 rather than a usable next number.
                    cmax++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstMeasSNO");
            }
            return cmax;
        }

        /// <summary>
        /// Returns all measurement rows of the current sub-estimate for one ItemIN across every
        /// item, with TK freshly reset to 0, ordered by SNo. With hideDated set, it keeps only rows
        /// whose DT is NULL.
        /// </summary>
        public DataTable getEstMeasAllDT(byte ItemIN, bool hideDated)
        {
            DataTable dt = new DataTable();
            try
            {
                // The reset runs before the select, so every returned row shows TK = 0 whatever
                // earlier work left in that column.
                doInitTK(ItemIN);
                string sql = "";
                sql += "SELECT TK , ItemId, Descr, NumDet, Num, L, B, H, W, Qty, DT, '' FDT, ID, Occurs FROM EstItemsQM ";
                sql += "WHERE [SubID] = @SubEstID And ItemIN = @ItemIN ";
                if (hideDated)
                    sql += "And DT is null ";
                sql += "ORDER BY Sno";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemIN", ItemIN);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstMeasAllDT");
            }
            return dt;
        }
        /// <summary>
        /// Sets TK to 0 on every measurement row of the current sub-estimate and ItemIN.
        /// </summary>
        private void doInitTK(byte ItemIN)
        {
            try
            {
                string sql = "Update EstItemsQM Set TK = 0 WHERE [SubID] = @SubEstID And ItemIN = @ItemIN";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemIN", ItemIN);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doInitTK");
            }
        }
        /// <summary>
        /// Writes DT into the single measurement row with this ID. The row is matched by ID alone,
        /// with no sub-estimate filter.
        /// </summary>
        public void doUpdtDT(long ID, string DT)
        {
            try
            {
                string sql = "Update EstItemsQM Set DT = @DT WHERE [ID] = @ID";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", ID);
                    cmd.Parameters.AddWithValue("DT", DT);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doInitTK");
            }
        }
        /// <summary>
        /// Returns every measurement row for one ItemIN in the current sub-estimate. The sort by
        /// ItemId, Occurs and Sno keeps the rows of each item occurrence together and in sequence.
        /// </summary>
        public DataTable getEstMeasAll(byte ItemIN, SqlCeConnection conn)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = "";
                sql += "SELECT ItemId, Descr, Num, L, B, H, Qty, W, SNo, NumDet, Occurs FROM EstItemsQM ";
                sql += "WHERE [SubID] = @SubEstID And ItemIN = @ItemIN ";
                sql += "ORDER BY ItemId, Occurs, Sno";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemIN", ItemIN);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstMeasAll");
            }
            return dt;
        }
        /// <summary>
        /// Deletes the single measurement row with this ID. Item quantities and MeasurYN flags are
        /// not touched here.
        /// </summary>
        public void delEstMeasRow(long rID)
        {
            try
            {
                string sql = "Delete EstItemsQM WHERE ID = @ID";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "delEstMeasRow");
            }
        }
        /// <summary>
        /// Deletes every measurement row of the current sub-estimate for this ItemIN, across all
        /// items. Item quantities and MeasurYN flags are not touched here.
        /// </summary>
        public void delEstMeasALL(byte ItemIN)
        {
            try
            {
                string sql = "Delete EstItemsQM Where SubID = @SubEstID And ItemIN = @ItemIN";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemIN", ItemIN);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "delEstMeasALL");
            }
        }
        /// <summary>
        /// Deletes all measurement rows of one item occurrence in the current sub-estimate. The
        /// item row itself is not changed here.
        /// </summary>
        public void delEstMeasItemID(byte ItemIN, string ItemId, string Occurs)
        {
            try
            {
                string sql = "Delete EstItemsQM Where SubID = @SubEstID And ItemIn = @ItemIn And ItemId = @ItemId And Occurs = @Occurs";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemIN", ItemIN);
                    cmd.Parameters.AddWithValue("ItemId", ItemId);
                    cmd.Parameters.AddWithValue("Occurs", Occurs);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "delEstMeasItemID");
            }
        }

        /// <summary>
        /// Overwrites the editable columns of one measurement row, found by its ID, with the values
        /// given.
        /// </summary>
        public void updEstMeas(long rID, string desc, double n,
                        double l, double b, double h, double qty, double w, int sNo,
                        string numDet, string LDet, string BDet, string HDet, string WDet)
        {
            try
            {
                string sql = "Update EstItemsQM Set Descr = @Descr, Num = @n, L = @l, B = @b, H = @h, Qty = @qty, W = @w, SNo = @sNo, numDet = @numDet, LDet = @LDet, BDet = @BDet, HDet = @HDet, WDet = @WDet WHERE ID = @ID";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID);
                    cmd.Parameters.AddWithValue("Descr", desc);
                    cmd.Parameters.AddWithValue("numDet", numDet);
                    cmd.Parameters.AddWithValue("LDet", LDet);
                    cmd.Parameters.AddWithValue("BDet", BDet);
                    cmd.Parameters.AddWithValue("HDet", HDet);
                    cmd.Parameters.AddWithValue("WDet", WDet);
                    // A zero Num, L, B, H or W is stored as NULL. uAllRowQtyInMeas reads a NULL
                    // back as 1, so a row saved with l = 0 later multiplies as if L were 1.
                    if (n == 0)
                        cmd.Parameters.AddWithValue("n", DBNull.Value);
                    else
                        cmd.Parameters.AddWithValue("n", n);

                    if (l == 0)
                        cmd.Parameters.AddWithValue("l", DBNull.Value);
                    else
                        cmd.Parameters.AddWithValue("l", l);

                    if (b == 0)
                        cmd.Parameters.AddWithValue("b", DBNull.Value);
                    else
                        cmd.Parameters.AddWithValue("b", b);

                    if (h == 0)
                        cmd.Parameters.AddWithValue("h", DBNull.Value);
                    else
                        cmd.Parameters.AddWithValue("h", h);

                    if (w == 0)
                        cmd.Parameters.AddWithValue("w", DBNull.Value);
                    else
                        cmd.Parameters.AddWithValue("w", w);

                    // Qty is stored as given, zero included, and is not recomputed from the
                    // dimensions here.
                    cmd.Parameters.AddWithValue("qty", qty);

                    cmd.Parameters.AddWithValue("sNo", sNo);

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updEstMeas");
            }
        }
        /// <summary>
        /// Appends a blank measurement row to an item occurrence, with an empty description, Num 1,
        /// the given DT and the next free SNo. Qty is left unset, so it is NULL and counts as 0 in
        /// the copy totals.
        /// </summary>
        public void addEstMeas(byte ItemIN, string ItemId, string DT, string Occurs)
        {
            try
            {
                // If getEstMeasSNO fails, it returns 0, and the new row is inserted with SNo 0.
                int sno = getEstMeasSNO(ItemIN, ItemId, Occurs);
                string sql = "";
                sql += "Insert Into EstItemsQM ";
                sql += "(SubID,      ItemIN,  ItemId,  Descr, Num, SNo, DT, Occurs) ";
                sql += "Values ";
                sql += "(@SubEstID, @ItemIN, @ItemId, '',    1, @SNo, @DT, @Occurs) ";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemIN", ItemIN);
                    cmd.Parameters.AddWithValue("ItemId", ItemId);
                    cmd.Parameters.AddWithValue("Occurs", Occurs);
                    cmd.Parameters.AddWithValue("SNo", sno);
                    cmd.Parameters.AddWithValue("DT", DT);

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addEstMeas");
            }
        }

        /// <summary>
        /// Lists every GorI = 5 item of the current sub-estimate, measured or not, sorted by ItemIn
        /// first and then by the order that GlobalClass.Order selects.
        /// </summary>
        public DataTable getEstItems4Meas()
        {
            DataTable dt = new DataTable();

            try
            {
                string sql = "";

                sql += "SELECT SLNo, ItemId, ID, EFDescr, Occurs ";
                sql += "FROM  " + GlobalClass.tableEstItems;

                sql += " WHERE [SubID] = @SubEstID And GorI = 5 ";

                // These three sort choices follow the same rule as getEstItemsWMeas, with ItemIn
                // placed in front.
                if (GlobalClass.Order.Equals("P"))
                    sql += " ORDER BY ItemIn, ItemNo, SortId";
                else if (GlobalClass.Order.Equals("O"))
                    sql += " ORDER BY ItemIn, ItemNo, Id";
                else
                    sql += " ORDER BY ItemIn, ItemNo, SortId, Occurs";

                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstItems4Meas");
            }
            return dt;
        }

        /// <summary>
        /// Sets MeasurYN on the single items-table row with this ID. The copy methods pass 1 after
        /// adding rows.
        /// </summary>
        public void updateMeasinEst(long rID, byte meas)
        {
            try
            {
                string sql = "";
                sql += "UPDATE " + GlobalClass.tableEstItems + " SET MeasurYN = @meas ";
                sql += "WHERE (ID = @ID) ";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID);
                    cmd.Parameters.AddWithValue("meas", meas);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateMeasinEst");
            }
        }

        /// <summary>
        /// Multiplies every measurement row of this ItemIN by multBy and rebuilds the item
        /// quantities from the new rows. The order matters: flags are cleared first, so after the
        /// last step only items that still have measurement rows carry MeasurYN = 1 and a quantity
        /// from their sum.
        /// </summary>
        public void doMultQtyInMeas(byte ItemIN, double multBy)
        {
            initMeasrYN(ItemIN);
            uAllRowQtyInMeas(ItemIN, multBy);
            updAllMeasQty2Est(ItemIN);
        }
        /// <summary>
        /// Recomputes each measurement row of the current sub-estimate and ItemIN: Num becomes
        /// multBy times Num, and Qty becomes the new Num times L, B, H and W, rounded by
        /// GlobalClass.roundMeas1.
        /// </summary>
        private void uAllRowQtyInMeas(byte ItemIN, double multBy)
        {
            try
            {
                double num, L, b, h, W;
                double rQty, rNum;

                string sqlMeasto = "Select * From EstItemsQM WHERE SubID = @SubEstID And ItemIn = @ItemIn";
                using (SqlCeCommand cmdMeasto = new SqlCeCommand(sqlMeasto, GlobalClass.cnEstCurrent))
                {
                    cmdMeasto.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmdMeasto.Parameters.AddWithValue("ItemIn", ItemIN);
                    using (SqlCeDataAdapter daMeasto = new SqlCeDataAdapter(cmdMeasto))
                    {
                        using (SqlCeCommandBuilder cmdBldrMeasto = new SqlCeCommandBuilder(daMeasto))
                        {
                            DataSet dsMeasto = new DataSet();
                            daMeasto.Fill(dsMeasto, "EstItemsQM");

                            foreach (DataRow dr in dsMeasto.Tables[0].Rows)
                            {
                                // A NULL factor counts as 1. For example, Num 2, L 3 with B, H and
                                // W NULL, and multBy 1.5 give Num 3 and Qty 3 × 3 = 9.
                                num = (dr["Num"].Equals(DBNull.Value)) ? 1 : Convert.ToDouble(dr["Num"]);
                                L = (dr["L"].Equals(DBNull.Value)) ? 1 : Convert.ToDouble(dr["L"]);
                                b = (dr["B"].Equals(DBNull.Value)) ? 1 : Convert.ToDouble(dr["B"]);
                                h = (dr["H"].Equals(DBNull.Value)) ? 1 : Convert.ToDouble(dr["H"]);
                                W = (dr["W"].Equals(DBNull.Value)) ? 1 : Convert.ToDouble(dr["W"]);
                                rNum = multBy * num;
                                // Qty is rebuilt from the dimensions, so a Qty entered by hand
                                // that did not match them is replaced.
                                rQty = rNum * L * b * h * W;
                                clsRoundAmt util = new clsRoundAmt();
                                // A negative roundMeas1 goes to doMinusRnd. Otherwise it is the
                                // number of decimals passed to Math.Round.
                                if (GlobalClass.roundMeas1 < 0)
                                    rQty = util.doMinusRnd(rQty, GlobalClass.roundMeas1);
                                else
                                    rQty = Math.Round(rQty, GlobalClass.roundMeas1);
                                dr["Num"] = rNum;
                                dr["Qty"] = rQty;
                            }
                            daMeasto.Update(dsMeasto, "EstItemsQM");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "makeItemNoMainItem");
            }
        }
        /// <summary>
        /// Clears MeasurYN on every row in the items table for the current sub-estimate. The filter
        /// uses only SubID, so rows of every ItemIN are cleared. Errors are passed on to the caller
        /// instead of being shown.
        /// </summary>
        public void initMeasrYN(byte ItemIN)
        {
            try
            {
                string sql = "Update " + GlobalClass.tableEstItems + " Set MeasurYN = 0 Where SubID = @SubEstID ";
                using (SqlCeCommand cmdu1 = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmdu1.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmdu1.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Clears MeasurYN for one item occurrence in the current sub-estimate, matched by ItemID
        /// and Occurs regardless of ItemIN. Errors are rethrown to the caller.
        /// </summary>
        public void initMeasrYNItemID(byte ItemIN, string ItemID, string Occurs)
        {
            try
            {
                string sql = "Update " + GlobalClass.tableEstItems + " Set MeasurYN = 0 ";
                sql += " Where SubID = @SubEstID And ItemID = @ItemID And Occurs = @Occurs";
                using (SqlCeCommand cmdu = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmdu.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmdu.Parameters.AddWithValue("ItemID", ItemID);
                    cmdu.Parameters.AddWithValue("Occurs", Occurs);
                    cmdu.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sums Qty over the measurement rows of each item occurrence with this ItemIN, rounds each
        /// sum by GlobalClass.roundMeas and writes it to the matching item rows.
        /// </summary>
        private void updAllMeasQty2Est(byte ItemIN)
        {
            try
            {
                string ItemId, Occurs;
                double totQty;

                string sql = "";
                sql += "Select ItemID, Occurs, Sum(Qty) TotQty From EstItemsQM ";
                sql += "Where SubID = @SubEstID And ItemIn = @ItemIn ";
                sql += "Group By ItemID, Occurs ";
                using (SqlCeCommand cmdMeasto = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmdMeasto.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmdMeasto.Parameters.AddWithValue("ItemIN", ItemIN);
                    using (SqlCeDataReader drMeasto = cmdMeasto.ExecuteReader())
                    {
                        while (drMeasto.Read())
                        {
                            ItemId = drMeasto["ItemID"].ToString();
                            Occurs = drMeasto["Occurs"].ToString();
                            totQty = Convert.ToDouble(drMeasto["TotQty"]);
                            clsRoundAmt util = new clsRoundAmt();
                            // The totals use roundMeas, while the row quantities in
                            // uAllRowQtyInMeas use roundMeas1.
                            if (GlobalClass.roundMeas < 0)
                                totQty = util.doMinusRnd(totQty, GlobalClass.roundMeas);
                            else
                                totQty = Math.Round(totQty, GlobalClass.roundMeas);
                            // The item update runs once for each group, while this reader is still
                            // open.
                            updAllMeasQty2Est1(ItemIN, ItemId, Occurs, totQty);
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
        /// Sets the item rows matched by SubID, ItemId and Occurs as measured, and writes the same
        /// total into Qty, MeasQ and MeasQR.
        /// </summary>
        private void updAllMeasQty2Est1(byte ItemIN, string ItemId, string Occurs, double qty)
        {
            try
            {
                string sql = "";
                sql += "Update " + GlobalClass.tableEstItems + " Set MeasurYN = 1, Qty = @qty, MeasQ = @measQ, MeasQR = @measQR ";
                // The item rows are matched without ItemIN, so every row of that ItemId and Occurs
                // in the sub-estimate is updated.
                sql += "WHERE SubID = @SubEstID And ItemId = @ItemId And Occurs = @Occurs";
                using (SqlCeCommand cmdu1 = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmdu1.Parameters.AddWithValue("qty", qty);
                    cmdu1.Parameters.AddWithValue("measQ", qty);
                    cmdu1.Parameters.AddWithValue("measQR", qty);
                    cmdu1.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    cmdu1.Parameters.AddWithValue("ItemId", ItemId);
                    cmdu1.Parameters.AddWithValue("Occurs", Occurs);
                    cmdu1.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updAllMeasQty2Est1");
            }
        }
    }
}
