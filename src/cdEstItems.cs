/*
 * Reads and edits estimate item rows in a SQL Server Compact database through the shared
 * connection GlobalClass.cnEstCurrent, apart from getAnotherEstItems, which opens its own
 * connection to another database file. Most queries target the table named in
 * GlobalClass.tableEstItems, while some name EstItems or EstItems1 directly, and flags such as
 * GlobalClass.Abc, shead, subest, Order and subID shape the SQL text and parameters. Price,
 * quantity and measurement setters write their column and then call updateAmount, which rereads
 * the row and rewrites the stored amounts, so amounts follow the latest values. Every method
 * catches its own exceptions, shows the message in a MessageBox and returns its default result
 * instead of throwing.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Holds no fields of its own. All state comes from GlobalClass, so results depend on which
    /// connection, table name and flags are set when a method is called. The methods that call
    /// ExecuteScalar, ExecuteReader or ExecuteNonQuery directly need cnEstCurrent to be open
    /// already, because those calls do not open it the way DataAdapter.Fill does.
    /// </summary>
    class cdEstItems
    {

        /// <summary>
        /// Returns the distinct SubID values below 89000, newest first, as a one-column table. If
        /// the query fails, the caller gets the empty table created at the start, not null.
        /// </summary>
        public DataTable getEstList()
        {
            DataTable dtbl = new DataTable();
            try
            {
                DataSet ds = new DataSet();
                // The trailing spaces on each fragment keep the appended clauses from running
                // together.
                string mySql = "SELECT Distinct SubID FROM EstItems1 ";

                mySql += "Where SubId < 89000 ";
                mySql += "Order By SubID Desc";

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(mySql, GlobalClass.cnEstCurrent))
                {
                    da.Fill(ds);
                    dtbl = ds.Tables[0];
                }
            }
        	catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "getEstList");
            }
            return dtbl;
        }

        /// <summary>
        /// Returns one more than the largest SubID below 89000, so the next statement number
        /// continues the same range that getEstList lists. For example, if the largest such SubID
        /// is 12, the result is 13.
        /// </summary>
        public Int32 newSubID()
        {
            // Stays at 1 when the table has no qualifying rows and also when the query throws.
            Int32 lastSubID = 1;

            try
            {
                object maxSubID;

                string mySql1 = "SELECT Max(SubID) LastID FROM EstItems1 ";
                mySql1 += "Where SubId < 89000 ";
                using (SqlCeCommand cmd = new SqlCeCommand(mySql1, GlobalClass.cnEstCurrent))
                {
                    maxSubID = cmd.ExecuteScalar();
                }

                // MAX over no rows gives a single DBNull row, not an empty result, so the check
                // for DBNull is what sends an empty table to the default of 1.
                if (!maxSubID.Equals(DBNull.Value))
                {
                    lastSubID = Convert.ToInt32(maxSubID) + 1;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "newSubID");
            }

            return lastSubID;
        }

        /// <summary>
        /// Loads the Special = 0 rows from the EstItems table of a different estimate database,
        /// whose file lies at sPath plus EstName and which opens with the password pw.
        /// </summary>
        public DataTable getAnotherEstItems(string sPath, string EstName, string pw)
        {
            // The file path is formed from the folder, a backslash and the file name, so sPath
            // should not end in a backslash.
            string strConnect = "Data Source=" + sPath + "\\" + EstName + ";Persist Security Info=False; Password =" + pw;
            DataTable dtbl = new DataTable();
            try
            {
                DataSet ds = new DataSet();
                string mySql = "";

                mySql += "SELECT SLNo, ItemId, EFDescr, Lead, LeadUnit, NUnit, EUnit, Qty, OriginalPrice, OriginalAmount, Special, GorI, LeadType, ID, SubId, ItemIn, SortID, GroupID, MeasurYN, Occurs ";
                mySql += "FROM EstItems Where Special = 0 ";
                mySql += "ORDER BY ItemNo, SortID, Occurs";
                // The using blocks close this separate connection when the block ends. The filled
                // DataTable is disconnected and stays usable after that.
                using (SqlCeConnection srcConnection = new SqlCeConnection(strConnect))
                {
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(mySql, srcConnection))
                    {
                        srcConnection.Open();
                        da.Fill(ds);
                    }
                }
                dtbl = ds.Tables[0];
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "getAnotherEstItems");
            }
            return dtbl;
        }

        /// <summary>
        /// Loads the non-special EstItems rows (Special = 0) from the current database, ordered by
        /// ItemNo and then SortID.
        /// </summary>
        public DataTable getEstItems4Subs()
        {
            DataTable dtbl = new DataTable();
            try
            {
                string mySql = "";

                // When Abc is set, the SLNoAbc column is read but given the alias SLNo, so callers
                // always find the serial number under the same column name.
                if (GlobalClass.Abc)
                {
                    mySql += "SELECT SLNoAbc SLNo, ";
                }
                else
                {
                    mySql += "SELECT SLNo, ";
                }
                mySql += " ItemId, EFDescr, Lead, LeadUnit, NUnit, EUnit, Qty, OriginalPrice, OriginalAmount, Special, GorI, LeadType, ID, SubId, ItemIn, SortID, GroupID ";
                mySql += "FROM EstItems Where Special = 0 ";
                mySql += "ORDER BY ItemNo, SortID";
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(mySql, GlobalClass.cnEstCurrent))
                {
                    da.Fill(dtbl);
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "getEstItems");
            }
            return dtbl;
        }

        /// <summary>
        /// Loads rows with their agreed price and amount. The GorI filter and the sort order are
        /// both chosen from global settings.
        /// </summary>
        public DataTable getAgreedRates()
        {
            DataTable dtbl = new DataTable();
            try
            {
                string mySql = "";

                if (GlobalClass.Abc)
                {
                    mySql += "SELECT SLNoAbc SLNo, ";
                }
                else
                {
                    mySql += "SELECT SLNo, ";
                }
                mySql += "ItemId, EFDescr, Lead, LeadUnit, NUnit, EUnit, Qty, AgreedPrice, AgreedAmount, Special, GorI, LeadType, ID, SubId, ItemIn, SortID, GroupID ";
                mySql += "FROM EstItems ";
                // With shead set, GorI codes 0 and 1 are left out and only 2 to 5 and 70 are kept.
                // Otherwise 0 and 1 are included as well.
                if (GlobalClass.shead)
                {
                    mySql += " Where GorI IN (2,3,4,5,70) ";
                }
                else
                {
                    mySql += " Where GorI IN (0,1,2,3,4,5,70) ";
                }
                // Order "P" sorts by SortId and "O" sorts by ID. Any other value, including an
                // empty string, uses SortID followed by Occurs. Order must not be null, because
                // Equals is called on it.
                if (GlobalClass.Order.Equals("P"))
                {
                    mySql += " ORDER BY ItemNo, SortId";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    mySql += "ORDER BY ItemNo, ID";
                }
                else
                {
                    mySql += "ORDER BY ItemNo, SortID, Occurs";
                }
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(mySql, GlobalClass.cnEstCurrent))
                {
                    da.Fill(dtbl);
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "getEstItems");
            }
            return dtbl;
        }

        /// <summary>
        /// Loads the full set of item columns from the current items table. It filters either to
        /// one sub-estimate or to the rows flagged inEst, and the sort follows the Order setting.
        /// </summary>
        public DataTable getEstItems1()
        {
            DataTable dtbl = new DataTable();
            try
            {
                DataSet ds = new DataSet();
                string mySql = "";

                if (GlobalClass.Abc)
                {
                    mySql += "SELECT SLNoAbc SLNo, ";
                }
                else
                {
                    mySql += "SELECT SLNo, ";
                }
                mySql += " ItemId, EFDescr, Lead, LeadUnit, NUnit, EUnit, Qty, OriginalPrice, OriginalAmount, Special, GorI, LeadType, ID, SubId, ItemIn, SortID, GroupID, MeasurYN, Analysis, SRItem, Occurs, OrgAmtText, PlusMinus, ItemNo ";

                mySql += "FROM  " + GlobalClass.tableEstItems;

                // Either flag selects the single sub-estimate GlobalClass.subID. Otherwise every
                // row with inEst = 1 is returned, whatever its SubID.
                if (GlobalClass.subest || GlobalClass.AAESNO.Equals("KERALA"))
                {
                    mySql += " WHERE [SubID] = @SubEstID ";

                    // Within a sub-estimate, shead or the "O" order keeps only rows whose GorI is
                    // above 1.
                    if (GlobalClass.shead || GlobalClass.Order.Equals("O"))
                    {
                        mySql += " And GorI > 1 ";
                    }
                }
                else
                {
                    mySql += " WHERE inEst = 1 ";
                }

                // Special is the last sort key in every branch. Rows that tie on the earlier keys
                // are therefore ordered by their Special value.
                if (GlobalClass.Order.Equals("P"))
                {
                    mySql += " ORDER BY ItemNo, SortId, Special ";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    mySql += " ORDER BY ItemNo, ID, Special ";
                }
                else
                {
                    mySql += " ORDER BY ItemNo, SortID, Occurs, Special ";
                }
                using (SqlCeCommand com = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    // The parameter is added in every case, but only the sub-estimate WHERE clause
                    // refers to @SubEstID.
                    com.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(com))
                    {
                        da.Fill(ds);
                    }
                }
                dtbl = ds.Tables[0];
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "getEstItems1");
            }
            return dtbl;
        }

        /// <summary>
        /// Returns the description, amount and cType of rows whose GorI code is above 70, in ItemNo
        /// and SortID order.
        /// </summary>
        public DataTable getCIRows()
        {
            DataTable dtbl = new DataTable();
            try
            {
                DataSet ds = new DataSet();
                string mySql = "";

                mySql += "SELECT EFDescr, OriginalAmount, cType FROM  " + GlobalClass.tableEstItems;

                mySql += " WHERE GorI > 70 ";

                mySql += " ORDER BY ItemNo, SortID ";
                using (SqlCeCommand com = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    com.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(com))
                    {
                        da.Fill(ds);
                    }
                }
                dtbl = ds.Tables[0];
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "getCIRows()");
            }
            return dtbl;
        }

        /// <summary>
        /// Deletes EstItems rows that came from the current sub-estimate (FromSubID equal to
        /// GlobalClass.subID) and that match both the item id and the Occurs value given.
        /// </summary>
        public void delMainLeadEstItem(string itemid, string Occurs)
        {
            try
            {
                string mySql = "Delete EstItems WHERE FromSubID = @SubID And ItemId = @ItemId And Occurs = @Occurs";
                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemId", itemid);
                    cmd.Parameters.AddWithValue("Occurs", Occurs);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "delMainLeadEstItem");
            }
        }

        /// <summary>
        /// Deletes every EstItems row whose itemid no longer appears in EstItems1, which keeps the
        /// main list in step with the statements.
        /// </summary>
        public void delMainEstItem()
        {
            try
            {
                string mySql = "";

                mySql += "delete from estitems where itemid not in ";
                // The "is not null" filter is needed because NOT IN against a list that holds a
                // NULL is never true, so a single null itemid in EstItems1 would stop every row
                // from being deleted. EstItems rows whose own itemid is null are not deleted
                // either, for the same reason.
                mySql += "(select distinct itemid from estitems1 where itemid is not null)";
                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "delMainEstItem");
            }
        }

        /// <summary>
        /// Deletes a single row by its ID. When delAnalAlso is true, it then asks cCopyAnalysis to
        /// remove the analysis for itemid, after the row delete has already run.
        /// </summary>
        public void delEstItemGorI5(long rID, string itemid, bool delAnalAlso)
        {
            try
            {
                string mySql = "Delete " + GlobalClass.tableEstItems + " WHERE ID = @ID";

                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID);
                    cmd.ExecuteNonQuery();
                }
                if (delAnalAlso)
                {
                    cCopyAnalysis c = new cCopyAnalysis();
                    c.deleteAnalysis(itemid);
                }
            }
           	catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "delEstItemGorI5");
            }
        }

        /// <summary>
        /// Deletes every row in the current sub-estimate whose SortID begins with the given value.
        /// </summary>
        public void delEstItem(string SortID, bool delAnalAlso)
        {
            try
            {
                string mySql = "Delete " + GlobalClass.tableEstItems + " WHERE SubID = @SubID And SortID Like @SortID";

                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    // The appended % turns the match into a prefix test. For example, "12" removes
                    // "12", "12.1" and "120", so a parent and all of its children go together.
                    cmd.Parameters.AddWithValue("SortID", SortID + "%");
                    cmd.ExecuteNonQuery();
                }
                if (delAnalAlso)
                {
                    cCopyAnalysis c = new cCopyAnalysis();
                    // The analysis cleanup is given the SortID argument, not an item id.
                    c.deleteAnalysis(SortID);
                }
            }
           	catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "delEstItem");
            }
        }

        /// <summary>
        /// Deletes every EstItems1 row for the given SubID, which removes a whole statement in one
        /// call.
        /// </summary>
        public void delEstStmt(long SubID)
        {
            try
            {
                string mySql = "Delete EstItems1 WHERE SubID = @SubID";
                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", SubID);
                    cmd.ExecuteNonQuery();
                }
            }
        	catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "delEstStmt");
            }
        }

        /// <summary>
        /// Recalculates a row's rate from its lead type and lead distance, then stores the lead and
        /// writes the new rate to OriginalPrice, JustPrice and AgreedPrice. The amount columns are
        /// left as they were.
        /// </summary>
        public void updateLeadPrice(long rID, string leadType, double Lead)
        {
            try
            {
                double Price = 0;
                string mySql = "Select * From " + GlobalClass.tableEstItems + " WHERE (ID = @ID)";
                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID);
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        // ID selects one row. If the ID matched nothing, Price would stay 0 and
                        // the Rows[0] access below would throw into the catch block.
                        while (dr.Read())
                        {
                            Price = calcLeadPrice(dr, leadType, Lead);
                        }
                    }

                    DataSet ds = new DataSet();
                    using (SqlCeCommand com = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                    {
                        com.Parameters.AddWithValue("ID", rID);
                        using (SqlCeDataAdapter da = new SqlCeDataAdapter(com))
                        {
                            // The command builder generates the UPDATE statement from the SELECT
                            // *, which lets da.Update write back the edited DataRow.
                            using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da))
                            {
                                da.Fill(ds, GlobalClass.tableEstItems);

                                DataRow dr1 = ds.Tables[0].Rows[0];
                                dr1["Lead"] = Lead;
                                dr1["OriginalPrice"] = Price;
                                dr1["JustPrice"] = Price;
                                dr1["AgreedPrice"] = Price;


                                da.Update(ds, GlobalClass.tableEstItems);
                            }
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "updateEstSubItem");
            }
        }

        /// <summary>
        /// Computes a lead charge from the rate columns of the row the reader is on. Any leadType
        /// other than "1" or "2" returns 0, and a failed conversion shows a message and also
        /// returns 0.
        /// </summary>
        private double calcLeadPrice(SqlCeDataReader dr, string leadType, double lead)
        {
            double Price = 0;
            try
            {
                // Type "2" charges R500 for the first 50 units and R550 for each further 50 or
                // part of 50.
                if (leadType == "2")
                {
                    double R0_500 = Convert.ToDouble(dr["R500"]);
                    double R51_100 = Convert.ToDouble(dr["R550"]);

                    if (lead <= 50)
                    {
                        Price = R0_500;
                    }
                    else
                    {
                        double remLead;
                        double fiftys;

                        // For lead 120: remLead is 70, fiftys is 20, 70 minus 20 is 50, and 50
                        // divided by 50 is 1 whole step. That gives R500 + R550, and because the
                        // remainder of 20 is above 0 another R550 is added, for R500 + 2×R550. For
                        // lead 100 there is no remainder, so the price is R500 + R550.
                        remLead = lead - 50;
                        fiftys = remLead % 50;
                        remLead = remLead - fiftys;
                        remLead = remLead / 50;

                        Price = R0_500 + remLead * R51_100;
                        if (fiftys > 0)
                        {
                            Price = Price + R51_100;
                        }
                    }
                }

                else if (leadType == "1")
                {
                    // All four slab rates are read before any branch is taken. A null in any of
                    // these columns therefore fails the whole calculation, even when the lead
                    // falls in another slab.
                    double R0_005 = Convert.ToDouble(dr["R5"]);
                    double R06_1o = Convert.ToDouble(dr["R10"]);
                    double R11_2o = Convert.ToDouble(dr["R20"]);
                    double R21_abo = Convert.ToDouble(dr["R21"]);
                    Price = 0;

                    // Whole leads from 1 to 5 take their rate straight from the matching column,
                    // R1 to R5. A lead of 0 or less, or a fraction below 5 such as 2.5, matches no
                    // branch and leaves Price at 0.
                    if (lead == 1)
                    {
                        Price = Convert.ToDouble(dr["R1"]);
                    }
                    else if (lead == 2)
                    {
                        Price = Convert.ToDouble(dr["R2"]);
                    }
                    else if (lead == 3)
                    {
                        Price = Convert.ToDouble(dr["R3"]);
                    }
                    else if (lead == 4)
                    {
                        Price = Convert.ToDouble(dr["R4"]);
                    }
                    else if (lead == 5)
                    {
                        Price = Convert.ToDouble(dr["R5"]);
                    }
                    else if (lead > 5 && lead <= 10)
                    {
                        double remLead;
                        remLead = lead - 5;
                        // For lead 7, the price is R5 + 2×R10.
                        Price = R0_005 + (remLead * R06_1o);
                    }
                    else if (lead > 10 && lead <= 20)
                    {
                        double remLead;
                        remLead = lead - 10;

                        // For lead 15, the price is R5 + 5×R10 + 5×R20. The full first two slabs
                        // are added, then the part that falls inside this slab.
                        Price = R0_005 + (5 * R06_1o) + (remLead * R11_2o);
                    }
                    else if (lead > 20)
                    {
                        double remLead;
                        remLead = lead - 20;

                        // For lead 25, the price is R5 + 5×R10 + 10×R20 + 5×R21.
                        Price = R0_005 + (5 * R06_1o) + (10 * R11_2o) + (R21_abo * remLead);
                    }
                }
            }
        	catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "getLeadPrice");
            }
            return Price;
        }

        /// <summary>
        /// Sets the description of every row with this ItemID, first in the items table and then in
        /// the analysis table named by GlobalClass.tableAnalItems.
        /// </summary>
        public void updateDescr(string ItemID, string descr)
        {
            try
            {
                string mySql = "Update " + GlobalClass.tableEstItems + " Set EFDescr = @EFDescr WHERE (ItemID = @ItemID)";

                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ItemID", ItemID);
                    cmd.Parameters.AddWithValue("EFDescr", descr);
                    cmd.ExecuteNonQuery();

                    mySql = "Update " + GlobalClass.tableAnalItems + " Set EFDescr = @EFDescr WHERE (ItemID = @ItemID)";
                    // Only the command text is swapped. The parameters already added stay on the
                    // command, so the second update uses the same ItemID and description.
                    cmd.CommandText = mySql;
                    cmd.ExecuteNonQuery();
                }
            }
        	catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "updateDescr");
            }
        }

        /// <summary>
        /// Sets the description on every row whose GorI equals the given code, in the current items
        /// table.
        /// </summary>
        public void updateDescrSpecial(string GorI, string descr)
        {
            try
            {
                string mySql = "Update " + GlobalClass.tableEstItems + " Set EFDescr = @EFDescr WHERE (GorI = @GorI)";

                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("GorI", GorI);
                    cmd.Parameters.AddWithValue("EFDescr", descr);
                    cmd.ExecuteNonQuery();
                }
            }
 	        catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "updateDescrSpecial");
            }
        }


        /// <summary>
        /// Stores the remark in the HBDescr column of every row that has this ItemID.
        /// </summary>
        public void updateRem(string ItemID, string rem)
        {
            try
            {
                string mySql = "Update " + GlobalClass.tableEstItems + " Set HBDescr = @HBDescr WHERE (ItemID = @ItemID)";

                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ItemID", ItemID);
                    cmd.Parameters.AddWithValue("HBDescr", rem);

                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "updateDescr");
            }
        }

        /// <summary>
        /// Stores both measurement strings for one row, then recalculates that row's amounts
        /// through updateAmount.
        /// </summary>
        public void updateMeasQty(long rID, string MeasQ, string MeasQR)
        {
            try
            {
                string mySql = "Update " + GlobalClass.tableEstItems + " Set MeasQ = @MeasQ, MeasQR = @MeasQR WHERE (ID = @ID)";

                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID);
                    cmd.Parameters.AddWithValue("MeasQ", MeasQ);
                    cmd.Parameters.AddWithValue("MeasQR", MeasQR);
                    cmd.ExecuteNonQuery();
                }
                updateAmount(rID);
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "updateQty");
            }
        }

        /// <summary>
        /// Updates the quantity of one row. Its amounts are recomputed only when ItemIN is 1; for
        /// any other value the stored amounts keep their earlier figures.
        /// </summary>
        public void updateQty(long rID, double Qty, byte ItemIN)
        {
            try
            {
                string mySql = "Update " + GlobalClass.tableEstItems + " Set Qty = @Qty WHERE (ID = @ID)";

                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID);
                    cmd.Parameters.AddWithValue("Qty", Qty);
                    cmd.ExecuteNonQuery();
                }
                if (ItemIN.Equals((byte)1))
                {
                    updateAmount(rID);
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "updateQty");
            }
        }

        /// <summary>
        /// Sets the same quantity on every row with this ItemID. This method does not recompute
        /// amounts, so the stored amounts keep their earlier figures until updateAmount runs for
        /// those rows.
        /// </summary>
        public void updateQtyItemID(string ItemID, double Qty)
        {
            try
            {
                string mySql = "Update " + GlobalClass.tableEstItems + " Set Qty = @Qty WHERE (ItemID = @ItemID)";

                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ItemID", ItemID);
                    cmd.Parameters.AddWithValue("Qty", Qty);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "updateQty");
            }
        }

        /// <summary>
        /// Sets the original, just and agreed prices to one value, marks the sign in PlusMinus,
        /// then recomputes the amounts.
        /// </summary>
        public void updateOrigPrice(long rID, double OrigPrice)
        {
            try
            {
                string mySql = "Update "+GlobalClass.tableEstItems+" Set OriginalPrice = @OriginalPrice, ";
                mySql += "JustPrice = @OriginalPrice, ";
                mySql += "AgreedPrice = @OriginalPrice ";

                // A negative price such as -40 stores "-". Zero or any positive price stores an
                // empty string.
                if (OrigPrice < 0)
                {
                    mySql += ", PlusMinus = '-' ";
                }
                else
                {
                    mySql += ", PlusMinus = '' ";
                }
                mySql += "WHERE (ID = @ID)";

                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID);
                    cmd.Parameters.AddWithValue("OriginalPrice", OrigPrice);
                    cmd.ExecuteNonQuery();
                }
                updateAmount(rID);
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "updateQty");
            }
        }

        /// <summary>
        /// Changes only the agreed price. The updateAmount call that follows still rewrites all
        /// three amount columns from the row's current values.
        /// </summary>
        public void updateAgreedPrice(long rID, double AgreedPrice)
        {
            try
            {
                string mySql = "Update "+GlobalClass.tableEstItems+" Set AgreedPrice = @AgreedPrice WHERE (ID = @ID)";

                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID);
                    cmd.Parameters.AddWithValue("AgreedPrice", AgreedPrice);
                    cmd.ExecuteNonQuery();
                }
                updateAmount(rID);
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "updateQty");
            }
        }

        /// <summary>
        /// Rebuilds a row's stored amounts from its price, quantity and NUnit. This is where every
        /// price or quantity setter ends up.
        /// </summary>
        public void updateAmount(long rID)
        {
            try
            {
                double NunitDb = 1;
                double QtyDb = 0;
                double PriceDb = 0;
                double AgreedPriceDb = 0;
                string mySql1 = "Select * From " + GlobalClass.tableEstItems + " WHERE (ID = @ID)";

                using (SqlCeCommand cmd = new SqlCeCommand(mySql1, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID);
                    using (SqlCeDataReader dr1 = cmd.ExecuteReader())
                    {
                        while (dr1.Read())
                        {
                            // Null columns are read as 0. A null or zero NUnit is then changed to
                            // 1 below, so the division never uses zero.
                            NunitDb = dr1["NUnit"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr1["NUnit"]);
                            QtyDb = dr1["Qty"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr1["Qty"]);
                            PriceDb = dr1["OriginalPrice"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr1["OriginalPrice"]);
                            AgreedPriceDb = dr1["AgreedPrice"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr1["AgreedPrice"]);
                        }
                    }
                }

                if (NunitDb.Equals(0d))
                {
                    NunitDb = 1;
                }
 
                clsRoundAmt r = new clsRoundAmt();

                // For example, price 250, quantity 3 and NUnit 10 give 75 before rounding. The
                // figure is then passed through RoundedToRupees, and the agreed amount is worked
                // out the same way from AgreedPrice.
                double doubleAmount = PriceDb * QtyDb / NunitDb;
                doubleAmount = r.RoundedToRupees(doubleAmount);

                double AgreedAmt = AgreedPriceDb * QtyDb / NunitDb;
                AgreedAmt = r.RoundedToRupees(AgreedAmt);

                DataSet ds = new DataSet();

                using (SqlCeCommand com = new SqlCeCommand(mySql1, GlobalClass.cnEstCurrent))
                {
                    com.Parameters.AddWithValue("ID", rID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(com))
                    {
                        using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da))
                        {
                            da.Fill(ds, GlobalClass.tableEstItems);

                            DataRow dr = ds.Tables[0].Rows[0];

                            dr["OriginalAmount"] = doubleAmount;
                            // JustAmount always takes the same value as OriginalAmount, while
                            // AgreedAmount comes from the separate agreed price.
                            dr["JustAmount"] = doubleAmount;
                            dr["AgreedAmount"] = AgreedAmt;

                            // HFDescr is filled with the price converted to words only when the
                            // active table is EstItems, and it is based on the unit price, not on
                            // the amount.
                            if (GlobalClass.tableEstItems == "EstItems")
                            {
                                cNum2Words c = new cNum2Words();
                                string sDescr = c.DoConvert(PriceDb);
                                dr["HFDescr"] = sDescr;
                            }
                            da.Update(ds, GlobalClass.tableEstItems);
                        }
                    }
                }
            }
        	catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "updateAmount");
            }
        }

        /// <summary>
        /// Multiplies the quantity of every GorI = 5 row in the current table by multBy. No amounts
        /// are recomputed.
        /// </summary>
        public void multQtyInEst(double multBy)
        {
            try
            {
                string mySql = "Update " + GlobalClass.tableEstItems + " Set Qty = Qty * @multBy WHERE GorI = 5";
                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("multBy", multBy);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "updateQty");
            }
        }

        /// <summary>
        /// Sets the quantity of every GorI = 5 row to the value passed in, replacing the existing
        /// quantities. Amounts are not recomputed here either.
        /// </summary>
        public void addQtyInEst(double multBy)
        {
            try
            {
                string mySql = "Update " + GlobalClass.tableEstItems + " Set Qty = @multBy WHERE GorI = 5";
                using (SqlCeCommand cmd = new SqlCeCommand(mySql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("multBy", multBy);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "updateQty");
            }
        }

    }
}
