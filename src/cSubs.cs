/*
 * Reads and updates substitute items in the current estimate database through
 * GlobalClass.cnEstCurrent. Rows of EstItems2 and SubsItems are paired by SubID, EstItemID and
 * GorI. The two readers return those pairs joined for a grid or a report. The update methods
 * change quantities, leads and prices, and updateLeadPriceAmount reprices lead-based rows and
 * passes their total to cExtra. Several methods take the substitute set from GlobalClass.subID
 * rather than a parameter, so that value must be set first. The connection is never opened or
 * closed here, yet ExecuteScalar and ExecuteNonQuery need it open.
 */
using System;


using System.Data;
using System.Data.SqlServerCe;

namespace Esta14
{
    internal class cSubs
    {

        public DataTable getSubsList()
        {
            DataSet ds = new DataSet();
            string sqlstmt;
            // With no ORDER BY, the order of the distinct SubID values is left to the database.
            sqlstmt = "SELECT Distinct SubID FROM SubsItems";

            using (SqlCeDataAdapter da = new SqlCeDataAdapter(sqlstmt, GlobalClass.cnEstCurrent))
            {
                da.Fill(ds);
            }
            return ds.Tables[0];
        }

        public int newSubID()
        {
            object objVal;
            int recID;
            // The next SubID is the current maximum plus one; for example, a maximum of 7 gives 8.
            string stmt = "SELECT Max(SubID) LastID FROM SubsItems";
            using (SqlCeCommand cmd = new SqlCeCommand(stmt, GlobalClass.cnEstCurrent))
            {
                objVal = cmd.ExecuteScalar(); // execute query
            }

            // An empty table makes MAX return DBNull, so the first set gets 1. The value is only
            // computed and not reserved, so insert it before asking again.
            recID = 1;
            if (!objVal.Equals(System.DBNull.Value))
                recID = Convert.ToInt32(objVal) + 1;

            return recID;
        }


        public DataTable getSubsItems(long SubEstID)
        {

            DataTable tbl = new DataTable();


            string selStmt;

            selStmt = "";

            selStmt += "SELECT E.pQty, E.ID EID, E.SLNo, E.EFDescr, E.Qty, E.AgreedPrice, E.NUnit, E.EUnit AS Unit, E.AgreedAmount, E.ItemId, ";
            // The S-prefixed aliases keep same-named columns from the two tables apart. S.ID comes
            // back as ID, the SubsItems key that updateSubsSubItem expects, and E.ID comes back as
            // EID, the EstItems2 key for updateSubsEstItem.
            selStmt += "S.EFDescr SEFDescr, S.Qty AS SQty, S.OriginalPrice SOriginalPrice, S.JustPrice SJustPrice, S.AgreedPrice AS SAgreedPrice, S.NUnit AS SNUnit, S.EUnit AS SUnit, S.AgreedAmount AS SAgreedAmount, S.ItemId AS SItemId, S.GorI SGorI, S.LeadType SLeadType, S.Lead SLead, S.LeadUnit SLeadUnit, S.ID ID, E.EstItemId EstItemId, S.SubID SubID, S.SLNo SSLNo, S.HBDescr SHBDescr ";
            // The LEFT OUTER JOIN keeps estimate rows that have no substitute, and their S columns
            // come back null.
            selStmt += "FROM EstItems2 AS E LEFT OUTER JOIN SubsItems AS S ON E.SubID = S.SubID AND E.EstID = S.EstID AND E.EstItemID = S.EstItemID And E.GOrI = S.GorI ";
            // Under SQL null logic, an estimate row with ItemID '-' and no matching substitute is
            // also dropped, because NOT of an unknown is not true.
            selStmt += "WHERE E.SubID = @SubEstID And Not(E.ItemID = '-' And S.ItemID = '-')";
            selStmt += "ORDER BY E.EstItemId, E.GorI";


            using (SqlCeCommand cmd = new SqlCeCommand(selStmt, GlobalClass.cnEstCurrent))
            {
                cmd.Parameters.AddWithValue("SubEstID", SubEstID);
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
            }

            return tbl;
        }

        /// <summary>
        /// This report variant reads the set from GlobalClass.subID. It joins without the EstID
        /// condition and without the '-' filter, and it also returns E.EstID.
        /// </summary>
        public DataTable getSubsItemsCry()
        {

            DataTable tbl = new DataTable();


            string selStmt;

            selStmt = "";

            selStmt += "SELECT E.EstID, E.pQty, E.SLNo, E.EFDescr, E.Qty, E.AgreedPrice, E.NUnit, E.EUnit AS Unit, E.AgreedAmount, E.ItemId, ";
            selStmt += "S.EFDescr SEFDescr, S.Qty AS SQty, S.OriginalPrice SOriginalPrice, S.JustPrice SJustPrice, S.AgreedPrice AS SAgreedPrice, S.NUnit AS SNUnit, S.EUnit AS SUnit, S.AgreedAmount AS SAgreedAmount, S.ItemId AS SItemId, S.SubID, S.GorI, S.HBDescr SHBDescr ";
            selStmt += "FROM EstItems2 AS E LEFT OUTER JOIN SubsItems AS S ON E.SubID = S.SubID And E.EstItemID = S.EstItemID And E.GOrI = S.GorI ";
            selStmt += "WHERE E.SubID = @SubEstID ";
            selStmt += "ORDER BY E.EstItemId, E.GorI";


            using (SqlCeCommand cmd = new SqlCeCommand(selStmt, GlobalClass.cnEstCurrent))
            {
                cmd.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                {
                    da.Fill(tbl);
                }
            }

            return tbl;
        }

        /// <summary>
        /// The constructor text is replaced before each run; the one SubID parameter serves both
        /// deletes. They run as separate statements, so if the second fails, the SubsItems rows are
        /// already gone.
        /// </summary>
        public void delSubsItemStmt(long SubID)
        {
            string stmt = "Delete SubsItems WHERE SubID = @SubID";

            using (SqlCeCommand cmd = new SqlCeCommand(stmt, GlobalClass.cnEstCurrent))
            {
                cmd.Parameters.AddWithValue("SubID", SubID);

                cmd.CommandText = "Delete SubsItems WHERE SubID = @SubID";
                cmd.ExecuteNonQuery(); // execute query

                cmd.CommandText = "Delete EstItems2 WHERE SubID = @SubID";
                cmd.ExecuteNonQuery(); // execute query
            }


        }

        public void updateSubsSubItem(long rID, double Lead, double Qty, double agreedPrice, string rem)
        {
            // Only the SubsItems row with this ID changes; rem is stored in HBDescr. AgreedAmount
            // is left as it was.
            string upStmt = "UPDATE SubsItems SET Lead = @Lead, Qty = @Qty, AgreedPrice = @agreedPrice, HBDescr = @HBDescr WHERE (ID = @ID) ";

            using (SqlCeCommand cmd = new SqlCeCommand(upStmt, GlobalClass.cnEstCurrent))
            {
                cmd.Parameters.AddWithValue("ID", rID);
                cmd.Parameters.AddWithValue("Lead", Lead);
                cmd.Parameters.AddWithValue("Qty", Qty);
                cmd.Parameters.AddWithValue("AgreedPrice", agreedPrice);
                cmd.Parameters.AddWithValue("HBDescr", rem);
                cmd.ExecuteNonQuery(); // execute query
            }

        }

        public void updateSubsEstItem(long rID, double Qty)
        {
            // The amount is recomputed in the same statement from the row's stored price. For
            // example, AgreedPrice 250, Qty 3 and NUnit 10 give Round(75, 0) = 75. An NUnit of 0
            // makes the division fail in the database.
            string upStmt = "UPDATE EstItems2 SET Qty = @Qty, AgreedAmount = Round(((AgreedPrice * @Qty)/NUnit), 0) WHERE (ID = @ID) ";

            using (SqlCeCommand cmd = new SqlCeCommand(upStmt, GlobalClass.cnEstCurrent))
            {
                cmd.Parameters.AddWithValue("ID", rID);
                cmd.Parameters.AddWithValue("Qty", Qty);
                cmd.ExecuteNonQuery(); // execute query
            }

        }

        /// <summary>
        /// Loads the GorI 5 rows of the set and recomputes AgreedPrice from the lead and rate
        /// columns. It sets AgreedAmount from that price and writes all rows back in one adapter
        /// update. The command builder needs SubsItems to have a primary key to generate that
        /// update.
        /// </summary>
        public void updateLeadPriceAmount(long SubEstID)
        {
            double TSAItem;

            TSAItem = 0.00;

            string selstmt = "Select * From SubsItems WHERE [SubID] = @SubEstID And GorI = 5 ";


            DataSet ds = new DataSet();
            using (SqlCeCommand cmd = new SqlCeCommand(selstmt, GlobalClass.cnEstCurrent))
            {
                cmd.Parameters.AddWithValue("SubEstID", SubEstID);
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da))
                {
                    double c1, d1, d2, lead, n1, x1, x2, x3, x4, x5, x6, rem;

                    da.Fill(ds, "SubsItems");

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        c1 = 0.00;


                        // For LeadType 2, R500 covers the first 50 units and each further started
                        // block of 50 adds R550. For example, lead 120 gives rem 70, n1 20 and one
                        // full block, so c1 = R500 + R550 + R550. Lead 100 gives exactly one
                        // block: R500 + R550.
                        if (dr["LeadType"].ToString() == "2")
                        {
                            lead = Convert.ToDouble(dr["Lead"]);
                            d1 = Convert.ToDouble(dr["R500"]);
                            d2 = Convert.ToDouble(dr["R550"]);

                            if (lead <= 50)
                            {
                                //0 - 50
                                c1 = d1;
                            }
                            else
                            {
                                //greater than 50
                                rem = lead - 50;
                                n1 = rem % 50;
                                rem = rem - n1;
                                rem = rem / 50;
                                c1 = d1 + (rem * d2);
                                if (n1 > 0)
                                {
                                    c1 = c1 + d2;
                                }
                            }

                        }
                        else
                            if (dr["LeadType"].ToString() == "1")
                            {

                                lead = Convert.ToDouble(dr["Lead"]);
                                d1 = Convert.ToDouble(dr["R5"]);
                                d2 = Convert.ToDouble(dr["R10"]);
                                x1 = Convert.ToDouble(dr["R20"]);
                                x2 = Convert.ToDouble(dr["R21"]);
                                // Leads that match no branch, such as fractional values below 5,
                                // leave the price at 0.
                                c1 = 0;
                                if (lead == 1)
                                {
                                    c1 = Convert.ToDouble(dr["R1"]);
                                }
                                else if (lead == 2)
                                {
                                    c1 = Convert.ToDouble(dr["R2"]);
                                }
                                else if (lead == 3)
                                {
                                    c1 = Convert.ToDouble(dr["R3"]);
                                }
                                else if (lead == 4)
                                {
                                    c1 = Convert.ToDouble(dr["R4"]);
                                }
                                else if (lead == 5)
                                {
                                    c1 = Convert.ToDouble(dr["R5"]);
                                }
                                else if (lead > 5 && lead <= 10)
                                {
                                    // Above 5, each unit is charged at R10 up to 10, at R20 up to
                                    // 20 and at R21 beyond that. For example, lead 25 gives R5 +
                                    // 5·R10 + 10·R20 + 5·R21.
                                    x3 = lead - 5;
                                    c1 = d1 + (x3 * d2);
                                }
                                else if (lead > 10 && lead <= 20)
                                {
                                    x5 = lead - 10;
                                    c1 = d1 + (5 * d2) + (x5 * x1);
                                }
                                else if (lead > 20)
                                {
                                    x6 = lead - 20;
                                    c1 = d1 + (d2 * 5) + (x1 * 10) + (x2 * x6);
                                }
                            }
                            else
                            {
                                // Any other LeadType keeps the stored price, but its amount is
                                // still recomputed below.
                                c1 = Convert.ToDouble(dr["AgreedPrice"]);
                            }
                        dr["AgreedPrice"] = c1;
                        //SA = (SAgreedPrice * SQty) / SNUnit
                        x3 = Convert.ToDouble(dr["Qty"]);
                        x4 = Convert.ToDouble(dr["NUnit"]);
                        // Math.Round uses banker's rounding by default. For example, price 12.5
                        // with Qty 1 and NUnit 5 gives 2.5, which rounds to 2. An NUnit of 0
                        // yields infinity, not an exception.
                        x5 = c1 * x3 / x4;
                        x5 = Math.Round(x5, 0);
                        // The running total holds only the rounded amounts of these GorI 5 rows.
                        TSAItem = TSAItem + x5;
                        dr["AgreedAmount"] = x5;

                    }

                    da.Update(ds, "SubsItems");


                }
            }

            cExtra clE = new cExtra();
            // This receives GlobalClass.subID rather than the SubEstID parameter, so both must
            // name the same set. It runs only after da.Update succeeds, because exceptions are not
            // caught here.
            clE.updateExtra(TSAItem, GlobalClass.subID);
        }

        /// <summary>
        /// Both updates touch only the rows of the current substitute set, GlobalClass.subID, that
        /// are not yet paired.
        /// </summary>
        public void updateEstItemIDSubs(string EstItemId, string SubsItemID)
        {

            string stmt = "";
            // The command starts empty, and all three parameters are bound once for reuse by both
            // statements.
            using (SqlCeCommand cmd = new SqlCeCommand(stmt, GlobalClass.cnEstCurrent))
            {
                cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                cmd.Parameters.AddWithValue("EstItemId", EstItemId);
                cmd.Parameters.AddWithValue("SubsItemID", SubsItemID);



                // The pairing crosses over: SubsItems rows receive EstItemId and EstItems2 rows
                // receive SubsItemID. Since both statements touch only rows whose EstItemID is
                // still null, a repeated call changes nothing.
                stmt = "UPDATE SubsItems SET EstItemID = @EstItemId WHERE SubID = @SubID And EstItemID Is Null ";
                cmd.CommandText = stmt;
                cmd.ExecuteNonQuery(); // execute query


                stmt = "UPDATE EstItems2 SET EstItemID = @SubsItemID WHERE SubID = @SubID And EstItemID Is Null ";
                cmd.CommandText = stmt;
                cmd.ExecuteNonQuery(); // execute query
            }
        }

        public void delSubsItem(string EstItemId)
        {

            string stmt = "";
            using (SqlCeCommand cmd = new SqlCeCommand(stmt, GlobalClass.cnEstCurrent))
            {
                // Both deletes share these parameters and remove only the rows of the current set
                // carrying this EstItemId.
                cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                cmd.Parameters.AddWithValue("EstItemId", EstItemId);

                stmt = "Delete SubsItems WHERE SubID = @SubID And EstItemId = @EstItemId";
                cmd.CommandText = stmt;
                cmd.ExecuteNonQuery(); // execute query

                stmt = "Delete EstItems2 WHERE SubID = @SubID And EstItemId = @EstItemId ";
                cmd.CommandText = stmt;
                cmd.ExecuteNonQuery(); // execute query
            }
        }



        public DataTable getEstDet()
        {
            DataTable tbl = new DataTable();

            // Every column and row of EstNames is returned, with no filter.
            string selStmt = "SELECT * FROM EstNames";
            using (SqlCeDataAdapter da = new SqlCeDataAdapter(selStmt, GlobalClass.cnEstCurrent))
            {
                da.Fill(tbl);
            }

            return tbl;
        }
    }
}
