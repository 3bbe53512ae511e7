/*
 * Copies item rows from the table named in srcTable, read through the caller's open conMast
 * connection, into toTable on GlobalClass.cnEstCurrent. Each copy is stamped with a sub-head id, a
 * serial number, a sort id and an occurrence count. The three public add methods get SortID from
 * clsSortID and differ only in that count: addSubHead and addItem pass 1, while addLeadItem passes
 * one more than getOccurs finds. All of them hand over to addSubHead1, which loads toTable into a
 * DataSet, appends one new row per matching source row and writes the new rows back through a
 * command builder. srcTable must be set before any add call.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cdCopyItemEO
    {
        /// <summary>
        /// Name of the table rows are copied from. It is joined into the select in addSubHead1 and
        /// compared with "EstItems" to decide whether quantity, lead and amount columns come along
        /// too.
        /// </summary>
        public string srcTable;

        public void addSubHead(string toTable, long SubID, string ItemID, SqlCeConnection conMast, int NextSLNO)
        {
            try
            {
                clsSortID sortId = new clsSortID();
                string  SortID = sortId.SortID(ItemID);

                int occurs = 1;
                addSubHead1(toTable, SubID, ItemID, occurs, conMast, SortID, NextSLNO);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addSubHead");
            }

        }
        /// <summary>
        /// Makes the same copy as addSubHead, with an occurrence count of 1. Only the caption of
        /// its error message differs.
        /// </summary>
        public void addItem(string toTable, long SubID, string ItemID, byte leadType, SqlCeConnection conMast, string Occurs, int NextSLNO)
        {
            try
            {
                clsSortID sortId = new clsSortID();
                string SortID = sortId.SortID(ItemID);

                int occurs = 1;
                addSubHead1(toTable, SubID, ItemID, occurs, conMast, SortID, NextSLNO);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addItem");
            }

        }
        public void addLeadItem(string toTable, long SubID, string ItemID, byte leadType, SqlCeConnection conMast, int NextSLNO)
        {
            try
            {
                clsSortID sortId = new clsSortID();
                string SortID = sortId.SortID(ItemID);
                // Example: if toTable already holds two rows with this SortID under the current
                // GlobalClass.subID, getOccurs returns 2 and the new copy gets Occurs 3. The count
                // filters by GlobalClass.subID, not by the SubID argument.
                int occurs = this.getOccurs(SortID, toTable);
                occurs++;
                addSubHead1(toTable, SubID, ItemID, occurs, conMast, SortID, NextSLNO);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addItem");
            }

        }
        //Common process for all mode of add
        private void addSubHead1(string toTable, long SubID, string ItemID, int occurs, SqlCeConnection conMast, string SortID, int NextSLNO)
        {
            
            // A failure before Update shows a message captioned addSubHead1 and leaves toTable
            // without any of the new rows.
            try
            {
                string sqlStr;

                // Loading toTable gives the DataSet the schema that NewRow uses. It is also what
                // the command builder uses to generate the insert that Update runs at the end.
                sqlStr = "Select * From " + toTable;
                using (SqlCeDataAdapter daSel = new SqlCeDataAdapter(sqlStr, GlobalClass.cnEstCurrent))
                {
                    SqlCeCommandBuilder cb = new SqlCeCommandBuilder(daSel);
                    DataSet ds = new DataSet();
                    daSel.Fill(ds, toTable);

                    sqlStr = "Select * From " + srcTable + " Where ItemId = @ItemId";
                    using (SqlCeCommand cmd = new SqlCeCommand(sqlStr, conMast))
                    {
                        cmd.Parameters.AddWithValue("ItemId", ItemID);
                        using (SqlCeDataReader dr = cmd.ExecuteReader())
                        {
                            // Each source row with this ItemId becomes one new row. If none match,
                            // nothing is added and Update writes nothing.
                            while (dr.Read())
                            {
                                DataRow drw = ds.Tables[0].NewRow();
                                drw["SubID"] = SubID;
                                // C and ItemNo both take NextSLNO, so every row copied in one call
                                // shares the same serial number.
                                drw["C"] = NextSLNO;
                                drw["ItemNo"] = NextSLNO;
                                drw["ItemId"] = dr["ItemId"];
                                drw["EBDescr"] = dr["EBDescr"];
                                drw["EFDescr"] = dr["EFDescr"];
                                drw["EUnit"] = dr["EUnit"];
                                drw["HBDescr"] = dr["HBDescr"];
                                drw["HFDescr"] = dr["HFDescr"];
                                drw["HUnit"] = dr["HUnit"];
                                drw["NUnit"] = dr["NUnit"];
                                drw["NAUnit"] = dr["NAUnit"];
                                drw["Price"] = dr["Price"];
                                // When GlobalClass.AAESNO is "KERALA", the three price columns
                                // start null; otherwise each starts at the source Price. Either
                                // value can be replaced below, for GorI 5 rows or for an EstItems
                                // source.
                                if (GlobalClass.AAESNO.Equals("KERALA"))
                                {
                                    drw["OriginalPrice"] = DBNull.Value;
                                    drw["JustPrice"] = DBNull.Value;
                                    drw["AgreedPrice"] = DBNull.Value;
                                }
                                else
                                {
                                    drw["OriginalPrice"] = dr["Price"];
                                    drw["JustPrice"] = dr["Price"];
                                    drw["AgreedPrice"] = dr["Price"];

                                }
                                drw["Analysis"] = dr["Analysis"];
                                drw["GroupId"] = dr["GroupId"];
                                drw["GorI"] = dr["GorI"];
                                drw["Special"] = 0;
                                drw["SortId"] = SortID;
                                drw["SRItem"] = dr["SRItem"];
                                // For GorI 5 rows, OrgAmtText is SR when SRItem is true and MR
                                // otherwise. A Special source row overrides this to SRItem 1 and
                                // DR. LeadType 1 sets Lead 5 with prices from R5, LeadType 2 sets
                                // Lead 50 with prices from R500, and any other lead type keeps the
                                // prices set above.
                                if (dr["GorI"].ToString().Equals("5"))
                                {
                                    if (System.Convert.ToBoolean(dr["SRItem"]))
                                    {
                                        drw["OrgAmtText"] = "SR";

                                    }
                                    else
                                    {
                                        drw["OrgAmtText"] = "MR";
                                    }
                                    if (System.Convert.ToBoolean(dr["Special"]))
                                    {
                                        drw["SRItem"] = 1;
                                        drw["OrgAmtText"] = "DR";
                                    }
                                    if (System.Convert.ToByte(dr["LeadType"]).Equals((byte)1))
                                    {
                                        drw["Lead"] = 5;
                                        drw["OriginalPrice"] = dr["R5"];
                                        drw["JustPrice"] = dr["R5"];
                                        drw["AgreedPrice"] = dr["R5"];
                                    }
                                    else if (System.Convert.ToByte(dr["LeadType"]).Equals((byte)2))
                                    {
                                        drw["Lead"] = 50;
                                        drw["OriginalPrice"] = dr["R500"];
                                        drw["JustPrice"] = dr["R500"];
                                        drw["AgreedPrice"] = dr["R500"];
                                    }

                                }

                                drw["Cement"] = dr["Cement"];
                                drw["Wcement"] = dr["Wcement"];
                                drw["Bitumen"] = dr["Bitumen"];
                                drw["LeadUnit"] = dr["LeadUnit"];
                                drw["LeadType"] = dr["LeadType"];
                                drw["R1"] = dr["R1"];
                                drw["R2"] = dr["R2"];
                                drw["R3"] = dr["R3"];
                                drw["R4"] = dr["R4"];
                                drw["R5"] = dr["R5"];
                                drw["R10"] = dr["R10"];
                                drw["R20"] = dr["R20"];
                                drw["R21"] = dr["R21"];
                                drw["R500"] = dr["R500"];
                                drw["R550"] = dr["R550"];
                                drw["CementItem"] = dr["CementItem"];
                                drw["Occurs"] = occurs;
                                // Copying from EstItems carries over quantity, amounts and the
                                // measurement flag. Its Lead and OriginalPrice replace the values
                                // set above, while JustPrice and AgreedPrice keep theirs.
                                if (srcTable == "EstItems")
                                {
                                    drw["Qty"] = dr["Qty"];
                                    drw["Lead"] = dr["Lead"];
                                    drw["OriginalPrice"] = dr["OriginalPrice"];
                                    drw["OriginalAmount"] = dr["OriginalAmount"];
                                    drw["JustAmount"] = dr["JustAmount"];
                                    drw["AgreedAmount"] = dr["AgreedAmount"];
                                    drw["MeasurYN"] = dr["MeasurYN"];
                                }
                                // Rows written into EstItems record GlobalClass.subID as
                                // FromSubID, and GorI 5 rows there are marked Just 1.
                                if (toTable == "EstItems")
                                {
                                    drw["FromSubID"] = GlobalClass.subID;
                                    if (dr["GorI"].ToString().Equals("5"))
                                    {
                                        drw["Just"] = 1;
                                    }
                                }
                                ds.Tables[0].Rows.Add(drw);
                            }
                        }
                    }
                    // Only the rows added above are pending inserts, so Update sends just those;
                    // the rows loaded by Fill are unchanged.
                    daSel.Update(ds, toTable);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addSubHead1");
            }

        }
        /// <summary>
        /// Counts rows in tab that have the current GlobalClass.subID and the given SortID. On any
        /// failure it shows a message and returns 0, which leads addLeadItem to use an occurrence
        /// count of 1.
        /// </summary>
        public int getOccurs(string SortID, string tab)
        {
            int Occurs = 0;
            object val;
            try
            {
                string sqlStr = "Select Count(*) Cnt From " + tab + " Where SubID = @SubID And SortID = @SortID";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlStr, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("SortID", SortID);
                    val = cmd.ExecuteScalar();
                }
                // ExecuteScalar returns the count as an object, so it is parsed from its string
                // form.
                Occurs = Int32.Parse(val.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ItemFound");
            }
            return Occurs;
        }

    }
}
