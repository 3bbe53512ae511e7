/*
 * Copies item rows from a source table into a target table on the current estimate connection,
 * giving each copy a sort key and an occurrence number. The source table is read through a
 * caller-supplied connection. The public add methods derive the sort key from the item id and
 * decide whether to copy and with which occurrence number, then hand off to addSubHead1.
 * addSubHead1 reads the matching source rows and appends converted rows through a data adapter.
 * ItemFound and getOccurs count existing target rows under GlobalClass.subID to support those
 * decisions. srcTable must be set before any add call.
 */
using System;
using System.Linq;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    class cdCopyItem
    {
        /// <summary>
        /// Name of the table copied from. It is spliced into the source SELECT and compared with
        /// "EstItems" to decide whether quantities, amounts, lead and original price are carried
        /// over.
        /// </summary>
        public string srcTable; /*   Source Table from where the item need to be copied   */

        /// <summary>
        /// Copies only when the target has no row for this sort key with occurrence 1 under
        /// GlobalClass.subID, so a repeated call adds nothing. The SubID argument only sets the new
        /// row's SubID and plays no part in the check.
        /// </summary>
        public void addSubHead(string toTable, long SubID, string ItemID, SqlCeConnection conMast) /* Add Sub Head */
        {
            try
            {
                clsSortID ocs = new clsSortID();
                string SortID = ocs.SortID(ItemID);
                bool found = ItemFound(SortID, toTable, "1");
                int occurs = 1;
                if ( ! found ) /*   If not found in the new table   */
                {
                    addSubHead1(toTable, SubID, ItemID, occurs, conMast, SortID);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addSubHead");
            }
        }

        /// <summary>
        /// Same check as addSubHead, but the caller's Occurs value is used for the lookup. A copy
        /// made here is still written with occurrence 1.
        /// </summary>
        public void addItem(string toTable, long SubID, string ItemID, byte leadType, SqlCeConnection conMast, string Occurs) /* Add Items*/
        {
            try
            {
                clsSortID ocs = new clsSortID();
                string SortID = ocs.SortID(ItemID);
                bool found = ItemFound(SortID, toTable, Occurs);
                int occurs = 1;

                if (!found) /*   If not found in the new table   */
                {
                    addSubHead1(toTable, SubID, ItemID, occurs, conMast, SortID);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addItem");
            }
        }

        /// <summary>
        /// Always adds a copy, with no duplicate check. The occurrence number is one more than the
        /// count of rows already holding this sort key under GlobalClass.subID, so with two
        /// existing rows the new copy gets 3. If the count fails, getOccurs returns 0 and the copy
        /// gets 1.
        /// </summary>
        public void addLeadItem(string toTable, long SubID, string ItemID, byte leadType, SqlCeConnection conMast) /* Add Items*/
        {
            try
            {
                clsSortID ocs = new clsSortID();
                string SortID = ocs.SortID(ItemID);

                int occurs = getOccurs(SortID, toTable);
                occurs++;
                addSubHead1(toTable, SubID, ItemID, occurs, conMast, SortID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addItem");
            }
        }

        /// <summary>
        /// Adds one target row per source row whose ItemId matches; no match adds nothing. Fill
        /// gives the DataSet the target's columns, and Update then sends only the rows added here,
        /// because the loaded rows stay unchanged.
        /// </summary>
        private void addSubHead1(string toTable, long SubID, string ItemID, int occurs, SqlCeConnection conMast, string SortID) /* Add Items*/
        {
            try
            {
                    /*   Fill Target Table */
                    string strSelMast = "Select * From " + toTable;
                    // The target is read and written on GlobalClass.cnEstCurrent, while the source
                    // is read on conMast.
                    using (SqlCeDataAdapter adap = new SqlCeDataAdapter(strSelMast, GlobalClass.cnEstCurrent))
                    {
                        // The builder supplies the INSERT command that adap.Update uses for the
                        // new rows, so it must exist before Update is called.
                        SqlCeCommandBuilder commandBuilder = new SqlCeCommandBuilder(adap);
                        DataSet setMaster = new DataSet();
                        adap.Fill(setMaster, toTable);
                        strSelMast = "Select * From " + srcTable + " Where ItemId = @ItemId";
                        using (SqlCeCommand cmdSelect = new SqlCeCommand(strSelMast, conMast))
                        {
                            cmdSelect.Parameters.AddWithValue("ItemId", ItemID);
                            using (SqlCeDataReader readRate = cmdSelect.ExecuteReader())
                            {
                                while (readRate.Read())
                                {
                                    DataRow rowMast = setMaster.Tables[0].NewRow();
                                    rowMast["SubID"] = SubID;
                                    rowMast["ItemId"] = readRate["ItemId"];
                                    rowMast["EBDescr"] = readRate["EBDescr"];
                                    rowMast["EFDescr"] = readRate["EFDescr"];
                                    rowMast["EUnit"] = readRate["EUnit"];
                                    rowMast["HBDescr"] = readRate["HBDescr"];
                                    rowMast["HFDescr"] = readRate["HFDescr"];
                                    rowMast["HUnit"] = readRate["HUnit"];
                                    rowMast["NUnit"] = readRate["NUnit"];
                                    rowMast["NAUnit"] = readRate["NAUnit"];
                                    rowMast["Price"] = readRate["Price"];
                                    // With the KERALA setting the three price columns start empty;
                                    // otherwise they start at the source Price. The GorI 5 and
                                    // srcTable blocks below may overwrite them, so this order
                                    // matters.
                                    if (GlobalClass.AAESNO.Equals("KERALA"))
                                    {
                                        rowMast["OriginalPrice"] = DBNull.Value;
                                        rowMast["JustPrice"] = DBNull.Value;
                                        rowMast["AgreedPrice"] = DBNull.Value;
                                    }
                                    else
                                    {
                                        rowMast["OriginalPrice"] = readRate["Price"];
                                        rowMast["JustPrice"] = readRate["Price"];
                                        rowMast["AgreedPrice"] = readRate["Price"];
                                    }
                                    rowMast["Analysis"] = readRate["Analysis"];
                                    rowMast["GroupId"] = readRate["GroupId"];
                                    rowMast["GorI"] = readRate["GorI"];
                                    rowMast["Special"] = 0;
                                    rowMast["SortId"] = SortID;
                                    rowMast["SRItem"] = readRate["SRItem"];
                                    // For GorI 5 rows, OrgAmtText is SR or MR depending on SRItem,
                                    // and a Special source row makes it DR and forces SRItem to 1.
                                    // LeadType 1 sets Lead 5 and takes prices from R5; LeadType 2
                                    // sets Lead 50 and takes prices from R500. Other lead types
                                    // keep the earlier prices.
                                    if ( readRate["GorI"].ToString().Equals("5"))
                                    {
                                        if (Convert.ToBoolean(readRate["SRItem"])) rowMast["OrgAmtText"] = "SR";
                                        else rowMast["OrgAmtText"] = "MR";
                                        if (Convert.ToBoolean(readRate["Special"]))
                                        {
                                            rowMast["SRItem"] = 1;
                                            rowMast["OrgAmtText"] = "DR";
                                        }
                                        if ( Convert.ToByte(readRate["LeadType"]).Equals( (byte)1) )
                                        {
                                            rowMast["Lead"] = 5;
                                            rowMast["OriginalPrice"] = readRate["R5"];
                                            rowMast["JustPrice"] = readRate["R5"];
                                            rowMast["AgreedPrice"] = readRate["R5"];
                                        }
                                        else if (Convert.ToByte(readRate["LeadType"]).Equals( (byte)2) )
                                        {
                                            rowMast["Lead"] = 50;
                                            rowMast["OriginalPrice"] = readRate["R500"];
                                            rowMast["JustPrice"] = readRate["R500"];
                                            rowMast["AgreedPrice"] = readRate["R500"];
                                        }
                                    }
                                    rowMast["Cement"] = readRate["Cement"];
                                    rowMast["Wcement"] = readRate["Wcement"];
                                    rowMast["Bitumen"] = readRate["Bitumen"];
                                    rowMast["LeadUnit"] = readRate["LeadUnit"];
                                    rowMast["LeadType"] = readRate["LeadType"];
                                    rowMast["R1"] = readRate["R1"];
                                    rowMast["R2"] = readRate["R2"];
                                    rowMast["R3"] = readRate["R3"];
                                    rowMast["R4"] = readRate["R4"];
                                    rowMast["R5"] = readRate["R5"];
                                    rowMast["R10"] = readRate["R10"];
                                    rowMast["R20"] = readRate["R20"];
                                    rowMast["R21"] = readRate["R21"];
                                    rowMast["R500"] = readRate["R500"];
                                    rowMast["R550"] = readRate["R550"];
                                    rowMast["CementItem"] = readRate["CementItem"];
                                    rowMast["Occurs"] = occurs;
                                    // Copying from EstItems replaces the Lead and OriginalPrice
                                    // set above, while JustPrice and AgreedPrice keep their
                                    // earlier values. For example, a GorI 5 row with LeadType 1
                                    // keeps JustPrice from R5 but takes OriginalPrice and Lead
                                    // from the source row.
                                    if (srcTable == "EstItems")
                                    {
                                        rowMast["Qty"] = readRate["Qty"];
                                        rowMast["Lead"] = readRate["Lead"];
                                        rowMast["OriginalPrice"] = readRate["OriginalPrice"];
                                        rowMast["OriginalAmount"] = readRate["OriginalAmount"];
                                        rowMast["JustAmount"] = readRate["JustAmount"];
                                        rowMast["AgreedAmount"] = readRate["AgreedAmount"];
                                        rowMast["MeasurYN"] = readRate["MeasurYN"];
                                    }
                                    // Copies into EstItems record the current GlobalClass.subID as
                                    // their origin and mark GorI 5 rows with Just = 1.
                                    if (toTable == "EstItems")
                                    {
                                        rowMast["FromSubID"] = GlobalClass.subID;
                                        if (readRate["GorI"].ToString().Equals("5"))
                                        {
                                            rowMast["Just"] = 1;
                                        }
                                    }
                                    setMaster.Tables[0].Rows.Add(rowMast);
                                }
                            }
                        }
                        // All added rows are inserted in one Update. A failure here or earlier
                        // shows a message box and the method returns normally.
                        adap.Update(setMaster, toTable);
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addSubHead1");
            }
        }

        /// <summary>
        /// Counts target rows under GlobalClass.subID with this sort key and occurrence, and
        /// returns true for one or more. On a query error it shows a message and returns false,
        /// which the add methods treat as not found.
        /// </summary>
        public bool ItemFound(string SortID, string tab, string Occurs)
        {
            object obj;
            bool found = false;
            
            try
            {
                string strSelect = "Select Count(*) Cnt From " + tab + " Where SubID = @SubID And SortID = @SortID And Occurs = @Occurs";
                using (SqlCeCommand cmdSelect = new SqlCeCommand(strSelect, GlobalClass.cnEstCurrent))
                {
                    cmdSelect.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    cmdSelect.Parameters.AddWithValue("SortID", SortID );
                    cmdSelect.Parameters.AddWithValue("Occurs", Occurs);
                    obj = cmdSelect.ExecuteScalar();
                }
                    
                int cnt = int.Parse(obj.ToString());
                if (cnt > 0)
                {
                    found = true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ItemFound");
            }
            return found;
        }

        /// <summary>
        /// Returns the number of rows under GlobalClass.subID holding this sort key, whatever their
        /// occurrence; addLeadItem adds one to it. On error it shows a message and returns 0.
        /// </summary>
        public int getOccurs(string SortID, string tab)
        {
            int occurs = 0;
            try
            {
                object obj;
                string strSelect = "Select Count(*) Cnt From " + tab + " Where SubID = @SubID And SortID = @SortID";
                using (SqlCeCommand cmdSelect = new SqlCeCommand(strSelect, GlobalClass.cnEstCurrent))
                {
                    cmdSelect.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    cmdSelect.Parameters.AddWithValue("SortID", SortID);
                    obj = cmdSelect.ExecuteScalar();
                }
                occurs = int.Parse(obj.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ItemFound");
            }
            return occurs;
        }
    }
}
