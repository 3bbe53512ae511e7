/*
 * Reads and writes bill records in a SQL Server Compact database: bill headers in Bills, their
 * items in BillsItems and item measurements in EstItemsQM. Most methods act on the bill whose
 * number is in GlobalClass.subID, so callers must set it first. A bill starts with makeFirstBill
 * or makeNextBill; makeNextBill rolls the previous bill's totals and items forward. copyItem2Bill
 * then adds items, with their parent heads, from the table named in srcTable. Quantity edits call
 * updateBillAmount, which refills the shared dsDest and lets updateBillAmount1 recompute the
 * amounts before writing them back, and calcBillDedns derives deductions from the header totals.
 * Most methods report errors in a message box and return an empty or zero result instead of
 * throwing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cBill
    {
        /// <summary>
        /// Holds the discounted agreement total last computed by getAgreementAmt. calcBillDedns
        /// calls that method just before reading it, and it keeps 0 or its previous value if the
        /// computation fails.
        /// </summary>
        private double AgreementAmt;

        //  Lists bill IDs for all bills for selected sub estimate
        public DataTable getBillIDList()
        {
            DataSet ds = new DataSet();
            try
            {
                // Reads every row of Bills with no filter on the estimate; ordering by BillNo
                // gives callers the bills in sequence.
                string sqlSt = "SELECT BillID FROM Bills Order By BillNo";
                using (SqlCeDataAdapter adapt = new SqlCeDataAdapter(sqlSt, GlobalClass.cnEstCurrent))
                {
                    adapt.Fill(ds);
                }
            }
            catch (Exception er)
            {
                // Errors are shown in a message box titled with the method name and are not
                // rethrown, so callers get the fallback result below.
                MessageBox.Show(er.Message, "getBillIDList");
            }
            // After a failed query the DataSet has no table, so an empty DataTable is returned
            // instead of null and callers can test Rows.Count without a null check.
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        //  Lists all bills with their dates and final flag
        public DataTable getBillList()
        {
            DataSet ds = new DataSet();
            try
            {
                string sqlSt = "SELECT BillNo, BillDate, Final, CommDate, ComplDate FROM Bills Order By BillNo";
                using (SqlCeDataAdapter adapt = new SqlCeDataAdapter(sqlSt, GlobalClass.cnEstCurrent))
                {
                    adapt.Fill(ds);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "getBillList");
            }
            // Uses the same fallback as getBillIDList: after an error this returns an empty
            // DataTable, so a failed read looks like a list with no bills.
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        // Check for final bill
        public bool finalBill()
        {
            bool fin = false;
            try
            {
                string sqlSt = "SELECT BillNo FROM Bills Where Final=1";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        // The loop only records that at least one row has Final=1 and never reads
                        // the row contents, so two final bills give the same true as one. On a
                        // query error the message box appears and false is returned.
                        while (dr.Read())
                        {
                            fin = true;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "finalBill");
            }
            return fin;
        }
        
        // Find the Bill No of the final bill
        public int finalBillNo()
        {
            object result;
            int newID = 0;
            try
            {
                string sqlSt = "SELECT BillNo FROM Bills Where Final=1";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    // ExecuteScalar returns the BillNo of the first matching row, or null when no
                    // bill is flagged final, which leaves the result at 0. The query has no ORDER
                    // BY, so it does not fix which row is chosen when several are flagged.
                    result = cmd.ExecuteScalar();
                    if (result != null)
                    {
                        // Convert.ToInt16 caps the value at 32767. A larger BillNo throws
                        // OverflowException, which lands in the catch, and 0 is returned.
                        newID = Convert.ToInt16(result.ToString());
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "finalBill");
            }
            return newID;
        }

        /// <summary>
        /// Returns one more than the highest BillNo in Bills, or 1 when the table has no rows. For
        /// example, bills 1 to 4 give 5.
        /// </summary>
        public int newBillNo()
        {
            object result;
            int newID = 1;
            try
            {
                string sqlSt = "SELECT Max(BillNo) LastID FROM Bills";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    result = cmd.ExecuteScalar();
                }
                // Max over an empty table yields DBNull rather than null, so this check keeps the
                // default of 1 for the first bill.
                if (result != DBNull.Value)
                {
                    newID = Convert.ToInt16(result) + 1;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "newBillNo");
            }
            return newID;
        }


        // delete bill
        public void deleteBill(long BillNo)
        {
            try
            {
                string sqlSt = "";
                // The command is built with empty text and then reused. The BillNo parameter is
                // added once and serves all three statements as CommandText changes.
                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", BillNo);
                    sqlSt = "Delete Bills WHERE BillNo = @BillNo";
                    cmd.CommandText = sqlSt;

                    // The header is deleted first. No transaction is opened, so each statement
                    // takes effect on its own, and an error in a later one leaves the earlier
                    // deletions in place.
                    cmd.ExecuteNonQuery();

                    // Items link to their bill through BillID, which holds the same bill number as
                    // BillNo.
                    sqlSt = "Delete BillsItems WHERE BillID = @BillNo";
                    cmd.CommandText = sqlSt;

                    cmd.ExecuteNonQuery();

                    //Measurements in exceution page delete
                    sqlSt = "Delete EstItemsQM WHERE SubID = @BillNo And ItemIn = 4 ";
                    cmd.CommandText = sqlSt;

                    // The bill's measurement rows sit in EstItemsQM with SubID equal to the bill
                    // number and ItemIn 4. copyLastBillDet uses the same key when it carries them
                    // to the next bill.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "deleteBill");
            }
        }

        // Create first bill
        public void makeFirstBill()
        {
            try
            {
                string sqlSt = "";
                // The insert-select adds one bill row per Forms row. An empty Forms table
                // therefore creates no bill, and several Forms rows create several bills with the
                // same number.
                sqlSt += "Insert Into Bills (BillNo, SD_P, ST_P, IT_P, SCIT_P, EDCess_P, OtherDed1_P, OtherDed2_P, OtherDed3_P, OtherDed4_P, OtherDed5_P, EMD) ";
                sqlSt += "(Select ";
                // The current subID is written into the SQL text as the new BillNo. It is an int,
                // so ToString yields only digits.
                sqlSt += GlobalClass.subID.ToString() + " , ";
                // Maps the Forms rate columns onto the bill percentages by position: SDDeduc to
                // SD_P, TaxVAT to ST_P, TaxIT to IT_P, TaxSCIT to SCIT_P and TaxCess to EDCess_P.
                // The five BillDedn percentages go to OtherDed1_P through OtherDed5_P, and EMD
                // goes to EMD.
                sqlSt += "SDDeduc, TaxVAT, TaxIT, TaxSCIT, TaxCess, BillDedn1Perc, BillDedn2Perc, BillDedn3Perc, BillDedn4Perc, BillDedn5Perc, EMD ";
                sqlSt += "FROM Forms) ";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "makeFirstBill");
            }
        }

        // Copy Bill deductions Percentages
        public void copyBillDednsRates()
        {
            try
            {
                string sqlSt = "";
                // Unlike makeFirstBill, this does not read SDDeduc, so the bill's SD_P keeps the
                // value it got when the bill was created.
                sqlSt += "Select EMD, TaxVAT, TaxIT, TaxSCIT, TaxCess, BillDedn1Perc, BillDedn2Perc, BillDedn3Perc, ";
                sqlSt += "BillDedn4Perc, BillDedn5Perc ";
                sqlSt += "FROM Forms";

                DataSet ds = new DataSet();
                // The read goes through GlobalClass.cnsEstCurrent, while the update below uses
                // GlobalClass.cnEstCurrent.
                using (SqlCeDataAdapter adapt = new SqlCeDataAdapter(sqlSt, GlobalClass.cnsEstCurrent))
                {
                    adapt.Fill(ds, "Forms");
                }

                // Fill creates the Forms table even when no row comes back, so Tables[0] exists
                // and the row count alone decides between updating and showing the message.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only the first Forms row is used; any further rows are ignored.
                    DataRow dataRow = ds.Tables[0].Rows[0];
                    sqlSt = "";
                    sqlSt += "Update Bills Set EMD = @EMD, ST_P = @ST_P, IT_P = @IT_P, SCIT_P = @SCIT_P, EDCess_P = @EDCess_P, ";
                    sqlSt += "OtherDed1_P = @OtherDed1_P, OtherDed2_P = @OtherDed2_P, OtherDed3_P = @OtherDed3_P, ";
                    sqlSt += "OtherDed4_P = @OtherDed4_P, OtherDed5_P = @OtherDed5_P ";
                    sqlSt += "Where BillNo = @BillNo";

                    using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                    {
                        // The row updated is the current bill, identified by GlobalClass.subID.
                        cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                        cmd.Parameters.AddWithValue("EMD", dataRow["EMD"]);
                        cmd.Parameters.AddWithValue("ST_P", dataRow["TaxVAT"]);
                        cmd.Parameters.AddWithValue("IT_P", dataRow["TaxIT"]);
                        cmd.Parameters.AddWithValue("SCIT_P", dataRow["TaxSCIT"]);
                        cmd.Parameters.AddWithValue("EDCess_P", dataRow["TaxCess"]);
                        cmd.Parameters.AddWithValue("OtherDed1_P", dataRow["BillDedn1Perc"]);
                        cmd.Parameters.AddWithValue("OtherDed2_P", dataRow["BillDedn2Perc"]);
                        cmd.Parameters.AddWithValue("OtherDed3_P", dataRow["BillDedn3Perc"]);
                        cmd.Parameters.AddWithValue("OtherDed4_P", dataRow["BillDedn4Perc"]);
                        cmd.Parameters.AddWithValue("OtherDed5_P", dataRow["BillDedn5Perc"]);

                        cmd.ExecuteNonQuery();
                    }
                }
                else
                {
                    // Reached when Forms has no row; the bill is left unchanged.
                    MessageBox.Show("Update failed!", "Update Constants", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "copyBillDednsRates");
            }
        }
        // Update Bill Header info
        public void UpdateBillHeader(string billDate, bool final, string commDate, string complDate, string bookNo, string pageNo, string measDate, string prepBy, string AfterSay, double AfterSayAmt, string KeepBack, double KeepBackAmt)
        {
            try
            {
                string sqlSt = "";
                // Writes only the descriptive header fields of the current bill. Amounts and
                // deductions are not touched here; calcBillDedns and makeNextBill set them. The
                // dates arrive as strings, so the database does their conversion.
                sqlSt += "Update Bills Set BillDate = @BillDate, Final = @Final, CommDate = @commDate, ComplDate= @complDate, ";
                sqlSt += "bookNo= @bookNo, pageNo= @pageNo, measDate= @measDate, PrepBy = @prepBy, ";
                sqlSt += "AfterSay= @AfterSay, AfterSayAmt= @AfterSayAmt, KeepBack= @KeepBack, KeepBackAmt= @KeepBackAmt ";
                sqlSt += "Where BillNo = @BillNo";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("BillDate", billDate);
                    // The Final value saved here is the flag that finalBill and finalBillNo search
                    // for.
                    cmd.Parameters.AddWithValue("Final", final);
                    cmd.Parameters.AddWithValue("CommDate", commDate);
                    cmd.Parameters.AddWithValue("ComplDate", complDate);
                    cmd.Parameters.AddWithValue("bookNo", bookNo);
                    cmd.Parameters.AddWithValue("pageNo", pageNo);
                    cmd.Parameters.AddWithValue("measDate", measDate);
                    cmd.Parameters.AddWithValue("PrepBy", prepBy);
                    cmd.Parameters.AddWithValue("AfterSay", AfterSay);
                    // calcBillDedns later reads AfterSayAmt and removes it from the up-to-date
                    // amount before it computes the security deposit and the other percentage
                    // deductions.
                    cmd.Parameters.AddWithValue("AfterSayAmt", AfterSayAmt);
                    cmd.Parameters.AddWithValue("KeepBack", KeepBack);
                    cmd.Parameters.AddWithValue("KeepBackAmt", KeepBackAmt);

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "UpdateBill");
            }
        }

        // Update Latest Bill No in EstNames
        public void UpdateLatestBillNo()
        {
            try
            {
                // There is no WHERE clause, so every row of EstNames gets the current subID as
                // LastBillNo. GetLatestBillNo reads it back.
                string sqlSt = "Update EstNames Set LastBillNo = @BillNo";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "UpdateLastBillNo");
            }
        }

        // Update Agreed Rates for Final bill
        public void PutAgreedRate4FinalBill()
        {
            try
            {
                // Copies each item's AgrPrice into AgreedPrice for the current bill. The amounts
                // derived from AgreedPrice are not recomputed here; updateBillAmountAll does that
                // for GorI 5 rows.
                string sqlSt = "Update BillsItems Set AgreedPrice = AgrPrice Where [BillID] = @BillNo";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "UpdateLastBillNo");
            }
        }

        // Return current Bill No in EstNames
        public int GetLatestBillNo()
        {
            object result;
            int newID = 0;
            try
            {
                string sqlSt = "Select LastBillNo From EstNames ";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    // ExecuteScalar returns null when EstNames has no row. Calling Equals on that
                    // null throws, which lands in the catch, so 0 is returned after the message
                    // box.
                    result = cmd.ExecuteScalar();
                }
                // A DBNull LastBillNo also keeps the result at 0.
                if (!result.Equals(DBNull.Value))
                {
                    newID = (Convert.ToInt16(result.ToString()));
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "GetLatestBillNo");
            }
            return newID;
        }

        // Get Bill Items
        public DataTable getBillItems()
        {
            DataTable dt = new DataTable();
            try
            {
                string sqlSt = "";
                // When GlobalClass.Abc is set, the alternative numbering column SLNoAbc is aliased
                // to SLNo, so callers read the same column name in both modes.
                if (GlobalClass.Abc)
                {
                    sqlSt += "SELECT SLNoAbc SLNo, ";
                }
                else
                {
                    sqlSt += "SELECT SLNo, ";
                }
                // Src turns ItemIn 1, 2 and 3 into E, X and U. Any other ItemIn matches no branch
                // and yields NULL.
                sqlSt += "EstSlNo, EFDescr, AgrPrice, Qty, AgreedPrice, AgreedAmount, NetAmount, NUnit, EUnit, GorI, ID, Case ItemIn When 1 Then 'E' When 2 Then 'X' When 3 Then 'U' End Src, Lead, LeadUnit, ItemId, MeasurYN, Occurs ";
                sqlSt += "FROM BillsItems ";
                sqlSt += "Where BillID = @BillNo ";
                // Rows with GorI 1 are dropped when shead is set or the order mode is O; otherwise
                // every GorI level is returned.
                if (GlobalClass.shead || GlobalClass.Order.Equals("O"))
                {
                    sqlSt += " And GorI > 1 ";
                }

                // Order mode P sorts by SortId within ItemNo, O by the row ID, and any other value
                // by SortID then Occurs, so repeated copies of one item come out in copy order.
                // Special leads every variant, so rows are grouped by their Special value first.
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlSt += " ORDER BY Special, ItemNo, SortId";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlSt += " ORDER BY Special, ItemIn, ItemNo, ID  ";
                }
                else
                {
                    sqlSt += " ORDER BY Special, ItemIn, ItemNo, SortID, Occurs ";
                }

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    // Every returned row belongs to the current bill, GlobalClass.subID.
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    using (SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(cmd))
                    {
                        SQLAdap.Fill(dt);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "getBillItems");
            }
            // After an error, dt is still the empty table created at the start.
            return dt;
        }

        // Get Bill Items Certificate
        public DataTable getBillItemsC(bool billSchd)
        {
            DataTable dt = new DataTable();
            try
            {
                string sqlSt = "";
                if (GlobalClass.Abc)
                {
                    // In Abc mode, GorI 1 rows get an empty serial and other rows join the two
                    // serials with " / ", so SLNo 5 and EstSLNo 12 read "5 / 12". Without Abc,
                    // GorI 1 rows are not blanked.
                    sqlSt += "SELECT Case GorI When 1 Then '' Else SLNoAbc  + ' / ' + EstSLNoAbc End AS BSLNo, ";
                }
                else
                {
                    sqlSt += "SELECT SLNo + ' / ' + EstSLNo AS BSLNo, ";
                }

                // Qty, and QtyAgr below, are cast to nvarchar, so callers receive them as text.
                sqlSt += "BillID, EFDescr AS Descr, Cast(Qty As nVarChar) Qty, ";
                sqlSt += "AgreedAmount, NUnit, GorI, AgreedPrice, EUnit, NetAmount, AgrPrice, SortId, Special,  Cast(QtyAgr As nVarChar) QtyAgr, AmtAgr, Excess, Savings, ItemIn, Case ItemIn When 1 Then 'E' When 2 Then 'X' When 3 Then 'U' End Src, AmountP, DevLimit NetDev, PQtySP, PQtyLB, AmountSP, SLNo ";
                // DiffQty is QtyAgr minus Qty, and DiffAmt prices it at AgrPrice per NUnit. For
                // example, QtyAgr 10, Qty 12, AgrPrice 240 and NUnit 10 give DiffQty -2, DiffAmt
                // -48 and QtyAgrAmt 288. A zero NUnit makes the division fail, the catch runs and
                // an empty table comes back.
                sqlSt += ", QtyAgr-Qty As DiffQty, ((QtyAgr-Qty) * AgrPrice / NUnit) As DiffAmt, (Qty * AgrPrice) / NUnit As QtyAgrAmt ";

                sqlSt += "FROM BillsItems ";
                sqlSt += "Where BillID = @BillNo ";
                if (GlobalClass.shead || GlobalClass.Order.Equals("O"))
                {
                    sqlSt += " And GorI > 1 ";
                }

                // With billSchd false, only rows with Special = 0 are kept.
                if (!billSchd)
                {
                    sqlSt += " And Special = 0 ";
                }

                if (GlobalClass.Order.Equals("P"))
                {
                    sqlSt += " ORDER BY Special, ItemIn, ItemNo, SortId ";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlSt += " ORDER BY Special, ItemIn, ItemNo, ID  ";
                }
                else
                {
                    sqlSt += " ORDER BY Special, ItemIn, ItemNo, SortID, Occurs ";
                }

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    using (SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(cmd))
                    {
                        SQLAdap.Fill(dt);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "getBillItemsC");
            }
            return dt;
        }

        // Get Bill Items Revision Estimate for Max/Min
        public DataTable getPercRevEst()
        {
            DataTable dt = new DataTable();
            try
            {
                string sqlSt = "";
                if (GlobalClass.Abc)
                {
                    sqlSt += "SELECT Case GorI When 1 Then '' Else SLNoAbc  + ' / ' + EstSLNoAbc End AS BSLNo, ";
                }
                else
                {
                    sqlSt += "SELECT SLNo + ' / ' + EstSLNo AS BSLNo, ";
                }

                sqlSt += "BillID, EFDescr AS Descr, Cast(Qty As nVarChar) Qty, ";
                sqlSt += "AgreedAmount, NUnit, GorI, AgreedPrice, EUnit, NetAmount, AgrPrice, SortId, Special,  Cast(QtyAgr As nVarChar) QtyAgr, AmtAgr, Excess, Savings, ItemIn, Case ItemIn When 1 Then 'E' When 2 Then 'X' When 3 Then 'U' End Src, AmountP, DevLimit NetDev, PQtySP, PQtyLB, AmountSP, SLNo ";
                sqlSt += ", QtyAgr-Qty As DiffQty, ((QtyAgr-Qty) * AgrPrice / NUnit) As DiffAmt, (Qty * AgrPrice) / NUnit As QtyAgrAmt ";

                sqlSt += "FROM BillsItems ";
                sqlSt += "Where BillID = @BillNo ";
                // GorI is bounded on both sides here: 2 to 71 when shead or order mode O is set,
                // otherwise 1 to 71, so rows with GorI above 71 never appear. This query has no
                // Special filter.
                if (GlobalClass.shead || GlobalClass.Order.Equals("O"))
                {
                    sqlSt += " And GorI Between 2 And 71 ";
                }
                else
                {
                    sqlSt += " And GorI Between 1 And 71 ";
                }

                // For order mode P this query, like getBillItems, sorts without ItemIn.
                if (GlobalClass.Order.Equals("P"))
                {
                    sqlSt += " ORDER BY Special, ItemNo, SortId";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlSt += " ORDER BY Special, ItemIn, ItemNo, ID  ";
                }
                else
                {
                    sqlSt += " ORDER BY Special, ItemIn, ItemNo, SortID, Occurs ";
                }

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    using (SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(cmd))
                    {
                        SQLAdap.Fill(dt);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "getBillItemsC");
            }
            return dt;
        }

        // Get Bill Items Certificate with calculated Excess and Savings
        public DataTable getBillItemsCMibetro(bool billSchd)
        {
            DataTable dt = new DataTable();
            try
            {

                string sqlSt = "";
                if (GlobalClass.Abc)
                {
                    sqlSt += "SELECT Case GorI When 1 Then '' Else SLNoAbc  + ' / ' + EstSLNoAbc End AS BSLNo, ";
                }
                else
                {
                    sqlSt += "SELECT SLNo + ' / ' + EstSLNo AS BSLNo, ";
                }

                sqlSt += "BillID, EFDescr AS Descr, Cast(Qty As nVarChar) Qty, ";
                sqlSt += "AgreedAmount, NUnit, GorI, AgreedPrice, EUnit, NetAmount, AgrPrice, SortId, Special,  Cast(QtyAgr As nVarChar) QtyAgr, AmtAgr, ";
                // Excess and Savings are computed here from the current Qty instead of being read
                // from the stored columns, and at most one of them is nonzero. For example, Qty
                // 12, QtyAgr 10, AgrPrice 240, NUnit 10 and AmtAgr 240 give an executed amount of
                // 288, Excess 48 and Savings 0. When Qty equals QtyAgr, both are 0.
                sqlSt += "Case When (Qty>QtyAgr) Then ((Qty * AgrPrice) / NUnit)-AmtAgr Else 0 End As Excess, ";
                sqlSt += "Case When (Qty<QtyAgr) Then AmtAgr-((Qty * AgrPrice) / NUnit) Else 0 End As Savings, ";
                sqlSt += " ItemIn, Case ItemIn When 1 Then 'E' When 2 Then 'X' When 3 Then 'U' End Src, AmountP, DevLimit NetDev, PQtySP, PQtyLB, AmountSP, SLNo, ";
                sqlSt += "QtyAgr-Qty As DiffQty, ((QtyAgr-Qty) * AgrPrice / NUnit) As DiffAmt, (Qty * AgrPrice) / NUnit As QtyAgrAmt ";

                sqlSt += "FROM BillsItems ";
                sqlSt += "Where BillID = @BillNo ";
                if (GlobalClass.shead || GlobalClass.Order.Equals("O"))
                {
                    sqlSt += " And GorI > 1 ";
                }

                if (!billSchd)
                {
                    sqlSt += " And Special = 0 ";
                }

                if (GlobalClass.Order.Equals("P"))
                {
                    sqlSt += " ORDER BY Special, ItemIn, ItemNo, SortId";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlSt += " ORDER BY Special, ItemIn, ItemNo, ID  ";
                }
                else
                {
                    sqlSt += " ORDER BY Special, ItemIn, ItemNo, SortID, Occurs ";
                }

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    using (SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(cmd))
                    {
                        SQLAdap.Fill(dt);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "getBillItemsC");
            }
            return dt;
        }

        // Get Bill Items Certificate devaiation
        public  DataTable getBillItemsDev(bool billSchd)
        {
            DataTable dt = new DataTable();
            try
            {
                string sqlSt = "";
                if (GlobalClass.Abc)
                {
                    sqlSt += "SELECT Case GorI When 1 Then '' Else SLNoAbc  + ' / ' + EstSLNoAbc End AS BSLNo, ";
                }
                else
                {
                    sqlSt += "SELECT SLNo + ' / ' + EstSLNo AS BSLNo, ";
                }

                sqlSt += "BillID, EFDescr AS Descr, Cast(Qty As nVarChar) Qty, ";
                sqlSt += "AgreedAmount, NUnit, GorI, AgreedPrice, EUnit, NetAmount, AgrPrice, SortId, Special, ";
                sqlSt += "Cast(QtyAgr As nVarChar) QtyAgr, ";
                // Excess and Savings here are the stored values that updateBillAmount1 writes.
                // ItemId is returned as well.
                sqlSt += "AmtAgr, Excess, Savings, ItemIn,  ";
                sqlSt += "Case ItemIn When 1 Then 'E' When 2 Then 'X' When 3 Then 'U' End Src, AmountP, DevLimit NetDev, ItemId  ";

                sqlSt += "FROM BillsItems ";
                sqlSt += "Where BillID = @BillNo ";
                if (GlobalClass.shead || GlobalClass.Order.Equals("O"))
                {
                    sqlSt += " And GorI > 1 ";
                }

                if (!billSchd)
                {
                    sqlSt += " And Special = 0 ";
                }

                if (GlobalClass.Order.Equals("P"))
                {
                    sqlSt += " ORDER BY Special, ItemIn, ItemNo, SortId";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    sqlSt += " ORDER BY Special, ItemIn, ItemNo, ID  ";
                }
                else
                {
                    sqlSt += " ORDER BY Special, ItemIn, ItemNo, SortID, Occurs ";
                }

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    using (SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(cmd))
                    {
                        SQLAdap.Fill(dt);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "getBillItemsC");
            }
            return dt;
        }

        // Get Bill Items Certificate deviation for cement items
        public DataTable getBillItemsDevMibetro()
        {
            DataTable dt = new DataTable();
            try
            {
                string sqlSt = "";
                if (GlobalClass.Abc)
                {
                    sqlSt += "SELECT Case GorI When 1 Then '' Else SLNoAbc  + ' / ' + EstSLNoAbc End AS BSLNo, ";
                }
                else
                {
                    sqlSt += "SELECT SLNo + ' / ' + EstSLNo AS BSLNo, ";
                }

                sqlSt += "BillID, EFDescr AS Descr, Cast(Qty As nVarChar) Qty, ";
                sqlSt += "AgreedAmount, NUnit, GorI, AgreedPrice, EUnit, NetAmount, AgrPrice, SortId, Special, ";
                sqlSt += "Cast(QtyAgr As nVarChar) QtyAgr, ";
                // DiffQty here is Qty minus QtyAgr, the opposite sign from getBillItemsC. With Qty
                // 12 and QtyAgr 10 it is 2, and DiffAmt is 48 at AgrPrice 240 per NUnit 10.
                sqlSt += "Qty-QtyAgr As DiffQty, ((Qty-QtyAgr) * AgrPrice / NUnit) As DiffAmt, (Qty * AgrPrice) / NUnit As QtyAgrAmt, ";
                // Excess and Savings are each other's negative, with no CASE around them, so one
                // is negative unless the two amounts match. For example, an executed 288 against
                // AmtAgr 240 gives Excess 48 and Savings -48.
                sqlSt += "AmtAgr, ((Qty * AgrPrice) / NUnit)-AmtAgr As Excess, AmtAgr-((Qty * AgrPrice) / NUnit) Savings, ItemIn,  ";
                sqlSt += "Case ItemIn When 1 Then 'E' When 2 Then 'X' When 3 Then 'U' End Src, AmountP, DevLimit NetDev  ";

                sqlSt += "FROM BillsItems ";
                // Returns only the cement items of the current bill, with no billSchd or Special
                // filter. Rows are ordered by ItemIn, ItemNo and SourceRow, the source row ID
                // stored when the item was copied.
                sqlSt += "Where BillID = @BillNo And CementItem = 1 ";
                if (GlobalClass.shead || GlobalClass.Order.Equals("O"))
                {
                    sqlSt += " And GorI > 1 ";
                }
                sqlSt += "ORDER BY ItemIn, ItemNo, SourceRow ";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    using (SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(cmd))
                    {
                        SQLAdap.Fill(dt);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "getBillItemsC");
            }
            return dt;
        }

        // Get Bill Items Cement
        public DataTable getBillCement()
        {
            DataTable dt = new DataTable();
            try
            {
                string sqlSt = "";
                if (GlobalClass.Abc)
                {
                    sqlSt += "SELECT SLNoAbc SLNo, ";
                }
                else
                {
                    sqlSt += "SELECT SLNo, ";
                }

                sqlSt += "BillID, EFDescr Descr, NUnit, EUnit, HFDescr, Cast(Qty As nVarChar) Qty, ";
                // Cement quantities scale with Qty: cQty is Qty times Cement and WcQty is Qty
                // times wCement, so Qty 12 with Cement 0.5 gives 6. All of these come back as
                // nvarchar text.
                sqlSt += "Cast(Cement As nVarChar) Cement, Cast((Qty * Cement) As nVarChar) As cQty, Cast(wCement As nVarChar) Wcement, Cast((Qty * wCement) As nVarChar) As WcQty, SortId, Special, GorI ";

                sqlSt += "FROM BillsItems AS I ";
                // CementItem = 1 selects the cement items. No GorI filter is applied, and the Abc
                // alias keeps the SLNo column name.
                sqlSt += "Where BillID = @BillNo And (CementItem = 1) ";
                sqlSt += "ORDER BY SortId, Special ";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    using (SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(cmd))
                    {
                        SQLAdap.Fill(dt);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "getBillCement");
            }
            return dt;
        }

        // Get Bill Header Items Certificate
        public DataTable getBillHeadC()
        {
            DataTable dt = new DataTable();
            try
            {
                string sqlSt = "";

                // BillNo is returned twice, once under the alias BillID, so the header can be
                // linked to item rows whose BillID holds the bill number.
                sqlSt += "SELECT B.EstID, B.BillNo BillID, B.BillNo, B.BillDate, B.BillType, B.SDAmt, B.STAmt, B.ITAmt, B.SCAmt, B.CessAmt, B.OtherDed1, B.OtherDed2, B.OtherDed3, B.OtherDed4, ";
                sqlSt += "B.OtherDed5, B.TotDed, B.LastBillAmt, B.SinceLastBillAmt, B.UptoDateAmt, B.LastBillAmtD, B.SinceLastBillAmtD, B.UptoDateAmtD, B.LastBillAmtAD, ";
                // EMDDeducted is negated so it reads as a credit against the deductions.
                sqlSt += "B.SinceLastBillAmtAD, B.UptoDateAmtAD, B.TotNet, B.BillTotal, B.Final, -B.EMDDeducted EMDDeducted, B.SD_P, B.ST_P, B.IT_P, B.SCIT_P, B.EDCess_P, B.OtherDed1_P, ";
                sqlSt += "B.OtherDed2_P, B.OtherDed3_P, B.OtherDed4_P, B.OtherDed5_P, F.BillDedn1Des, F.BillDedn2Des, F.BillDedn3Des, F.BillDedn4Des, F.BillDedn5Des, E.EstName, ";
                // Payable is the up-to-date amount less the deductions and the previous amounts.
                // For example, UptoDateAmt 300000, TotDed 20000, SinceLastBillAmt 150000 and
                // SinceLastBillAmtD 10000 give 120000.
                sqlSt += "E.EstDesc, E.Tenderer, E.DiscPerc, E.AgreeNo, (B.UptoDateAmt-TotDed-SinceLastBillAmt-SinceLastBillAmtD) Payable, F.Misc1Text1, B.CommDate, B.ComplDate, B.BookNo, B.PageNo, B.MeasDate, B.PrepBy, B.KeepBack, B.KeepBackAmt ";
                
                // Inner joins on EstID mean a bill with no matching EstNames or Forms row returns
                // no header row, and several Forms rows for one EstID repeat the header.
                sqlSt += "FROM Bills AS B INNER JOIN ";
                sqlSt += "EstNames AS E ON B.EstID = E.EstID INNER JOIN ";
                sqlSt += "Forms AS F ON B.EstID = F.EstID ";
                sqlSt += "Where BillNo = @BillNo ";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    using (SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(cmd))
                    {
                        SQLAdap.Fill(dt);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "getBillHeadC");
            }
            return dt;
        }

        // Get Bill Header Items to edit
        public DataTable getBillHead4Edit()
        {
            DataTable dt = new DataTable();
            try
            {
                // Returns every column of the current bill, including the percentages and running
                // totals that calcBillDedns and makeNextBill maintain.
                string sqlSt = "SELECT * FROM Bills Where BillNo = @BillNo";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    using (SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(cmd))
                    {
                        SQLAdap.Fill(dt);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "getBillHead4Edit");
            }
            return dt;
        }

        // Get UptoDateAmt for further calculations
        public double getUptoDateAmt()
        {
            double ret = 0;
            try
            {
                object result;
                string sqlSt = "SELECT UptoDateAmt FROM Bills Where BillNo = @BillNo";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    result = cmd.ExecuteScalar();
                }
                ret = Convert.ToDouble(result);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "getBillTotal");
            }
            return ret;
        }

        // Get Deductions of last bills
        public DataRow getLastBillDedns(int lastBillNo)
        {
            DataTable dt = new DataTable();
            try
            {
                string sqlSt = "";
                sqlSt += "SELECT SDAmt, EMDDeducted, STAmt, ITAmt, SCAmt, CessAmt, OtherDed1, OtherDed2, OtherDed3, OtherDed4, OtherDed5 FROM Bills ";
                sqlSt += "Where BillNo = @BillNo ";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    // The bill is chosen by the lastBillNo argument, not by GlobalClass.subID.
                    cmd.Parameters.AddWithValue("BillNo", lastBillNo);
                    using (SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(cmd))
                    {
                        SQLAdap.Fill(dt);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "getLastBillDedns");
            }
            // Rows[0] is read outside the try block. When no bill matches or the query failed, the
            // exception reaches the caller instead of a message box.
            return dt.Rows[0];
        }

        #region Update Bills Items
        // update Sub Items
        public void updateBillSubItem(long rID, double Qty, double agreedPrice)
        {
            try
            {
                string sqlSt = "UPDATE BillsItems SET Qty = @Qty, AgreedPrice = @agreedPrice WHERE (ID = @ID) ";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID);
                    cmd.Parameters.AddWithValue("Qty", Qty);
                    cmd.Parameters.AddWithValue("AgreedPrice", agreedPrice);
                    cmd.ExecuteNonQuery();
                }
                // The recalculation runs after the update, so updateBillAmount reads the new Qty
                // and AgreedPrice: Qty 12 at AgreedPrice 250 per NUnit 10 becomes an AgreedAmount
                // of 300. If the update throws, the catch skips the recalculation.
                updateBillAmount(rID);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "updateBillSubItem");
            }
        }

        // update Qty in Meas + Qty
        public void updateBillMeasQty(long rID, string MeasQ, string MeasQR)
        {
            try
            {
                // MeasQ and MeasQR are stored as text, and Qty is not changed here. The
                // recalculation that follows works on the row's existing numeric fields.
                string sqlSt = "Update BillsItems Set MeasQ = @MeasQ, MeasQR = @MeasQR WHERE (ID = @ID)";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID); 
                    cmd.Parameters.AddWithValue("MeasQ", MeasQ);
                    cmd.Parameters.AddWithValue("MeasQR", MeasQR);
                    cmd.ExecuteNonQuery();
                }
                updateBillAmount(rID);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "updateQty");
            }
        }

        // update Qty in BillsItems Subitem + Qty
        public void updateBillSubItemQty(long rID, double Qty)
        {
            try
            {
                string sqlSt = "UPDATE BillsItems SET Qty = @Qty WHERE (ID = @ID) ";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID);
                    cmd.Parameters.AddWithValue("Qty", Qty);
                    cmd.ExecuteNonQuery();
                }
                // Recomputes the derived amounts of this one row from the new Qty and the stored
                // AgreedPrice.
                updateBillAmount(rID);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "updateBillSubItemQty");
            }
        }
        #endregion

        /// <summary>
        /// Adds row rID of srcTable to the current bill. It first adds the parent heads implied by
        /// the item ID, then the item itself with an Occurs count one past what getOccurs reports
        /// for its SortID, so repeated copies of the same item stay distinct and, in the default
        /// ordering, sort in copy order.
        /// </summary>
        public void copyItem2Bill(byte itemIn, int FromSubId, string EstSlNo, long rID, string ItemID)
        {
            try
            {
                // Heads are added before the item, and addSubHead2Bill1 skips any head the bill
                // already has.
                addSubHead2Bill(ItemID, itemIn);      // Add the subheads required for item

                clsSortID csort = new clsSortID();
                // The SortID is derived from the item ID by clsSortID and is used here only to
                // count earlier copies.
                string SortID = csort.SortID(ItemID);

                cdCopyItem sqlCopy = new cdCopyItem();
                int Occurs = sqlCopy.getOccurs(SortID, "BillsItems");
                Occurs += 1;

                copyThisItem2Bill(rID, Occurs);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "copyItem2Bill");
            }
        }

        // Copy one item to BillsItems
        private void copyThisItem2Bill(long rID, int Occurs)
        {
            try
            {
                string sqlSt = "";
                // The insert column list and the select list below are matched by position.
                sqlSt += "Insert Into BillsItems (BillID, SubID, ";
                sqlSt += "ItemId, EBDescr, EFDescr, EUnit, NUnit, GroupId, GorI, Special, SortId, Cement, Wcement, Bitumen, LeadUnit, LeadType, Qty, PQty, AgreedPrice, AgreedAmount, GroupNo, GroupSLNo, EstSLNo, Lead, CementItem, EstRate, EstAmount, AgrPrice, ";
                sqlSt += "ItemIn, FromSubID, QtyAgr, AmtAgr, EstSLNoAbc, ItemNo, SourceRow, NetAmount, AmountSP, PQtySP, SRItem, Occurs) ";

                int Subid = GlobalClass.subID; Subid.ToString();
                // BillID and SubID both receive the current bill number as literals in the SQL
                // text; only the source row ID is a parameter.
                sqlSt += "Select " + GlobalClass.subID + " BillID, " + GlobalClass.subID + " SubID, ";
                // The source's SLNo goes to EstSLNo, OriginalPrice and OriginalAmount go to
                // EstRate and EstAmount, and AgreedPrice fills both AgreedPrice and AgrPrice.
                sqlSt += "ItemId, EBDescr, EFDescr, EUnit, NUnit, GroupId, GorI, Special, SortId, Cement, Wcement, Bitumen, LeadUnit, LeadType, Qty, PQty, AgreedPrice, AgreedAmount, GroupNo, GroupSLNo, SLNo, Lead, CementItem, OriginalPrice, OriginalAmount, AgreedPrice, ";
                // The source Qty and AgreedAmount are also stored as QtyAgr and AmtAgr, which
                // fixes the agreed quantity and amount at copy time. The source ID becomes
                // SourceRow and its SubID becomes FromSubID. AgreedAmount seeds NetAmount and
                // AmountSP, and Qty seeds PQtySP.
                sqlSt += "ItemIn, SubID,     Qty, AgreedAmount, SLNoAbc, ItemNo, ID, AgreedAmount, AgreedAmount, Qty, SRItem, " + Occurs.ToString() + " ";

                // srcTable is concatenated into the SQL text, so it must name the source table
                // before this runs.
                sqlSt += "From " + srcTable;
                sqlSt += " Where ID = @ID";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", rID);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "copyThisItem2Bill");
            }
        }

        // Addsubheads 
        private void addSubHead2Bill(string ItemID, byte ItemIn)
        {
            try
            {
                string subHead = "";
                // Builds each proper prefix of the dotted item ID, leaving out the last piece:
                // "3.2.5" gives "3" and then "3.2", and each is passed to addSubHead2Bill1. An ID
                // without a dot produces no heads.
                string[] pieces = ItemID.Split('.');
                for (int i = 0; i <= pieces.Length - 2; i++)
                {
                    if (i > 0)
                    {
                        subHead += ".";
                    }
                    subHead += pieces[i];
                    // Each prefix is checked against the current bill, GlobalClass.subID, using
                    // the same ItemIn as the item.
                    addSubHead2Bill1(GlobalClass.subID, subHead, ItemIn);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "addSubHead2Bill");
            }
        }

        /// <summary>
        /// Adds a head only when the bill has no BillsItems row with this ItemID and ItemIn, so
        /// calling it for every copied item does not duplicate heads.
        /// </summary>
        private void addSubHead2Bill1(long BillNo, string ItemID, byte ItemIn)
        {
            try
            {
                bool Exits = false;

                string sqlSt = "Select Count(*) Cnt From BillsItems Where BillID = @BillNo And ItemID = @ItemID And ItemIn = @ItemIn";

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", BillNo);
                    cmd.Parameters.AddWithValue("ItemID", ItemID);
                    cmd.Parameters.AddWithValue("ItemIn", ItemIn);
                    object result = cmd.ExecuteScalar();
                    cmd.Dispose();
                    // Count(*) always returns one row, so result holds a number here.
                    int intForm = int.Parse(result.ToString());
                    if (intForm > 0) { Exits = true; }
                    // The existence check is per ItemIn, but addSubHead1 copies every srcTable row
                    // with this ItemID regardless of ItemIn.
                    if (!Exits) { addSubHead1(BillNo, ItemID); }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "addSubHead2Bill1");
            }
        }

        /// <summary>
        /// Copies the srcTable rows whose ItemID equals the given value into BillsItems as heads of
        /// the bill, with Occurs 1 and no quantities or prices.
        /// </summary>
        private void addSubHead1(long BillNo, string SortID)
        {
            try
            {
                string sqlSt = "Select * From BillsItems";

                using (SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(sqlSt, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeCommandBuilder sqlBuild = new SqlCeCommandBuilder(SQLAdap))
                    {
                        DataSet ds = new DataSet();
                        // The whole BillsItems table is loaded to get a DataTable with the right
                        // schema. The loaded rows stay unchanged, so the Update below inserts only
                        // the rows added in the loop.
                        SQLAdap.Fill(ds, "BillsItems");

                        //# Get the fields to be updated from the source table
                        sqlSt = "Select * From " + srcTable + " Where ItemID = @ItemID";

                        using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                        {
                            // The SortID argument carries the item ID prefix built by
                            // addSubHead2Bill and is matched against ItemID.
                            cmd.Parameters.AddWithValue("ItemID", SortID);
                            using (SqlCeDataReader dr = cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    DataRow newRow = ds.Tables[0].NewRow();
                                    newRow["BillID"] = BillNo;
                                    newRow["SubID"] = BillNo;
                                    newRow["ItemNo"] = dr["ItemNo"];
                                    newRow["ItemIn"] = dr["ItemIn"];
                                    // SourceRow keeps the ID of the source row, the same link
                                    // copyThisItem2Bill stores for items.
                                    newRow["SourceRow"] = dr["ID"];
                                    newRow["EstSLNo"] = dr["SLNo"];
                                    newRow["EstSLNoAbc"] = dr["SLNoAbc"];
                                    newRow["ItemId"] = dr["ItemId"];
                                    newRow["EBDescr"] = dr["EBDescr"];
                                    newRow["EFDescr"] = dr["EFDescr"];
                                    newRow["EUnit"] = dr["EUnit"];
                                    newRow["HBDescr"] = dr["HBDescr"];
                                    newRow["HFDescr"] = dr["HFDescr"];
                                    newRow["HUnit"] = dr["HUnit"];
                                    newRow["NUnit"] = dr["NUnit"];
                                    newRow["GroupId"] = dr["GroupId"];
                                    newRow["GorI"] = dr["GorI"];
                                    newRow["Special"] = dr["Special"];
                                    newRow["SortId"] = dr["SortId"];
                                    newRow["LeadUnit"] = dr["LeadUnit"];
                                    newRow["LeadType"] = dr["LeadType"];
                                    newRow["Occurs"] = 1;
                                    ds.Tables[0].Rows.Add(newRow);
                                }
                            }
                        }
                        // Writes the added rows through the insert command that the command
                        // builder generates.
                        SQLAdap.Update(ds, "BillsItems");
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "addSubHead1");
            }
        }

        // Update amount for all Meas Rates in the BillItem Table
        public void updateBillAmountAll()
        {
            try
            {
                // Only the GorI 5 rows of the current bill are recomputed; all other rows keep
                // their stored amounts.
                string sqlSt = "Select * From BillsItems Where BillID = @BillNo And GorI = 5";
                SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent);
                cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(cmd);
                SqlCeCommandBuilder sqlBuild = new SqlCeCommandBuilder(SQLAdap);

                // dsDest is shared with updateBillAmount, so it is cleared before filling. The
                // order Clear, Fill, updateBillAmount1, Update must hold, because
                // updateBillAmount1 works on whatever dsDest contains.
                dsDest.Clear();
                SQLAdap.Fill(dsDest, "BillsItems");
                updateBillAmount1();
                // updateBillAmount1 changes only the DataRows; this Update writes them back.
                SQLAdap.Update(dsDest, "BillsItems");

                dsDest.Dispose();
                sqlBuild.Dispose();
                SQLAdap.Dispose();
                cmd.Dispose();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "updateBillAmountAll");
            }
        }

        // Update amount in the BillItem Table
        private void updateBillAmount(long rID)
        {
            try
            {
                string sqlSt = "Select * From BillsItems WHERE ID = @ID";
                SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent);
                cmd.Parameters.AddWithValue("ID", rID);
                SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(cmd);
                SqlCeCommandBuilder sqlBuild = new SqlCeCommandBuilder(SQLAdap);

                // dsDest is a field shared with updateBillAmountAll. It is cleared first, so only
                // this item's row is recalculated.
                dsDest.Clear();
                SQLAdap.Fill(dsDest, "BillsItems");
                updateBillAmount1();
                // The recomputed values reach the database only through this Update;
                // updateBillAmount1 itself writes nothing.
                SQLAdap.Update(dsDest, "BillsItems");
                cmd.Dispose();
                SQLAdap.Dispose();
                sqlBuild.Dispose();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "updateBillAmount");
            }
        }

        // Common routine to update amount fields in both BillsItems
        private void updateBillAmount1()
        {
            try
            {

                clsRoundAmt roundAmt = new clsRoundAmt();
                double Qty, QtyAgr, AgreedPrice, AgreedRate, NetAmount;
                double Total, Ag, estr, esta, AmtAgr;
                double AmountP = 0;
                double A;
                double B;
                double NUnit;
                byte ItemIn;

                // Works on every row of dsDest's first table. The callers fill that table
                // beforehand with either one row or all the bill's GorI 5 rows.
                foreach (DataRow dRow in dsDest.Tables[0].Rows)
                {
                    ItemIn = Convert.ToByte(dRow["ItemIn"]);
                    // A NULL in any of these numeric columns counts as 0, so a row with no
                    // quantity yields zero amounts instead of an error.
                    Qty = dRow["Qty"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dRow["Qty"]);
                    QtyAgr = dRow["QtyAgr"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dRow["QtyAgr"]);
                    AgreedPrice = dRow["AgreedPrice"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dRow["AgreedPrice"]);
                    AgreedRate = dRow["AgrPrice"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dRow["AgrPrice"]);
                    AmountP = dRow["AmountP"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dRow["AmountP"]);
                    A = dRow["A"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dRow["A"]);
                    B = dRow["B"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dRow["B"]);
                    esta = dRow["EstRate"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dRow["EstRate"]);
                    // A zero NUnit is treated as 1 so the divisions below cannot divide by zero.
                    // With NUnit 10, prices are per ten units.
                    NUnit = Convert.ToDouble(dRow["NUnit"]); if (NUnit == 0) NUnit = 1;
                    // Only ItemIn 1 rows carry an agreed amount: AgrPrice times QtyAgr per NUnit,
                    // for example 240 * 10 / 10 = 240, passed through RoundedToRupees. Every other
                    // row gets 0.
                    if (ItemIn.Equals(1))
                    {
                        AmtAgr = AgreedRate * QtyAgr / NUnit;
                        AmtAgr = roundAmt.RoundedToRupees(AmtAgr);

                    }
                    else
                    {
                        AmtAgr = 0;
                    }

                    // Total is the executed amount at AgreedPrice, for example 250 * 12 / 10 =
                    // 300. estr prices the same quantity at EstRate.
                    Total = AgreedPrice * Qty / NUnit;
                    estr = esta * Qty / NUnit;
                    // NetAmount removes AmountP, which copyLastBillDet fills with the previous
                    // bill's AgreedAmount. For example, Total 450 with AmountP 300 leaves 150 for
                    // this bill.
                    NetAmount = Total - AmountP;
                    // Ag compares the agreement with the execution. With AmtAgr 240 and Total 300,
                    // Ag is -60, so Savings is 0 and Excess and DevLimit are 60. A non-negative Ag
                    // goes into Savings and DevLimit, so DevLimit always holds the size of the
                    // deviation.
                    Ag = AmtAgr - Total;
                    if (Ag >= 0)
                    {
                        dRow["Savings"] = Ag;
                        dRow["Excess"] = 0;
                        dRow["DevLimit"] = Ag;
                    }
                    else
                    {
                        dRow["Savings"] = 0;
                        dRow["Excess"] = -Ag;
                        dRow["DevLimit"] = -Ag;
                    }

                    roundAmt = new clsRoundAmt();
                    dRow["NetAmount"] = NetAmount; dRow["AgreedAmount"] = Total; dRow["EstAmount"] = estr;
                    dRow["AmtAgr"] = AmtAgr;
                    // For bill 1 the cumulative fields equal this bill's own values. Later bills
                    // add A and B, the cumulative amount and quantity set by updateBillQtyAmtCumm;
                    // for example, A 500 with Total 300 gives AmountSP 800.
                    if (GlobalClass.subID.Equals(1))
                    {
                        dRow["AmountSP"] = Total;
                        dRow["PQtySP"] = Qty;
                    }
                    else
                    {
                        dRow["AmountSP"] = Total + A;
                        dRow["PQtySP"] = Qty + B;
                    }


                    // For items outside ItemIn 1, QtyAgr and AmtAgr are cleared in the row too, so
                    // each recalculation zeroes their stored agreement values.
                    if (!ItemIn.Equals(1))
                    {
                        dRow["AmtAgr"] = 0;
                        dRow["QtyAgr"] = 0;
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "updateBillAmount1");
            }
        }

        #region Deductions in the Bill
        // Calculate Deductions for this Bill
        public void calcBillDedns()
        {
            try
            {

                double SDPerc = 0;
                double STPerc = 0;
                double ITPerc = 0;
                double SCITPerc = 0;
                double EDCess_P = 0;
                double OtherDed1_P = 0;
                double OtherDed2_P = 0;
                double OtherDed3_P = 0;
                double OtherDed4_P = 0;
                double OtherDed5_P = 0;
                double EMD = 0;
                double UptoDateAmt = 0;
                double SDAmt = 0;
                double EMDDeducted = 0;
                double STAmt = 0;
                double ITAmt = 0;
                double SCITAmt = 0;
                double EDCessAmt = 0;
                double OtherDed1 = 0;
                double OtherDed2 = 0;
                double OtherDed3 = 0;
                double OtherDed4 = 0;
                double OtherDed5 = 0;
                double TotDed = 0;
                double SinceLastBillAmt;
                bool SDOnBillAmt;
                double AfterSayAmt;
                double KeepBackAmt;
                double PreBillAmtA;
                // Works on the current bill's header row. Every percentage comes from the bill
                // itself, as set by makeFirstBill or copyBillDednsRates.
                string sqlSt = "SELECT * FROM Bills Where BillNo = @BillNo";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    using (SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(cmd))
                    {
                        using (SqlCeCommandBuilder sqlBuild = new SqlCeCommandBuilder(SQLAdap))
                        {
                            DataSet ds = new DataSet();
                            SQLAdap.Fill(ds, "Bills");
                            // Rows[0] requires the bill to exist; if it does not, the exception is
                            // caught and nothing is written.
                            DataRow dataRow = ds.Tables[0].Rows[0];
                            // A NULL percentage or EMD counts as 0, so that deduction comes out as
                            // 0.
                            if (!dataRow["SD_P"].Equals(DBNull.Value))
                            {
                                SDPerc = Convert.ToDouble(dataRow["SD_P"].ToString());
                            }
                            if (!dataRow["ST_P"].Equals(DBNull.Value))
                            {
                                STPerc = Convert.ToDouble(dataRow["ST_P"].ToString());
                            }
                            if (!dataRow["IT_P"].Equals(DBNull.Value))
                            {
                                ITPerc = Convert.ToDouble(dataRow["IT_P"].ToString());
                            }
                            if (!dataRow["SCIT_P"].Equals(DBNull.Value))
                            {
                                SCITPerc = Convert.ToDouble(dataRow["SCIT_P"].ToString());
                            }
                            if (!dataRow["EDCess_P"].Equals(DBNull.Value))
                            {
                                EDCess_P = Convert.ToDouble(dataRow["EDCess_P"].ToString());
                            }
                            if (!dataRow["OtherDed1_P"].Equals(DBNull.Value))
                            {
                                OtherDed1_P = Convert.ToDouble(dataRow["OtherDed1_P"].ToString());
                            }

                            if (!dataRow["OtherDed2_P"].Equals(DBNull.Value))
                            {
                                OtherDed2_P = Convert.ToDouble(dataRow["OtherDed2_P"].ToString());
                            }
                            if (!dataRow["OtherDed3_P"].Equals(DBNull.Value))
                            {
                                OtherDed3_P = Convert.ToDouble(dataRow["OtherDed3_P"].ToString());
                            }
                            if (!dataRow["OtherDed4_P"].Equals(DBNull.Value))
                            {
                                OtherDed4_P = Convert.ToDouble(dataRow["OtherDed4_P"].ToString());
                            }
                            if (!dataRow["OtherDed5_P"].Equals(DBNull.Value))
                            {
                                OtherDed5_P = Convert.ToDouble(dataRow["OtherDed5_P"].ToString());
                            }
                            if (!dataRow["EMD"].Equals(DBNull.Value))
                            {
                                EMD = Convert.ToDouble(dataRow["EMD"].ToString());
                            }

                            if (!dataRow["UptoDateAmt"].Equals(DBNull.Value))
                            {
                                UptoDateAmt = Convert.ToDouble(dataRow["UptoDateAmt"].ToString());
                            }
                            // These four columns are converted without a DBNull check. A NULL in
                            // any of them throws, and the catch leaves the bill unchanged.
                            AfterSayAmt = Convert.ToDouble(dataRow["AfterSayAmt"]);
                            KeepBackAmt = Convert.ToDouble(dataRow["KeepBackAmt"]);
                            SinceLastBillAmt = Convert.ToDouble(dataRow["SinceLastBillAmt"]);
                            SDOnBillAmt = Convert.ToBoolean(dataRow["SDOnBillAmt"]);
                            // The security deposit and the other percentage deductions work on the
                            // amount net of AfterSayAmt, while ST and IT add it back below.
                            UptoDateAmt = UptoDateAmt - AfterSayAmt;
                            PreBillAmtA = 0;
                            UptoDateAmt += PreBillAmtA;
                            // Refreshes the AgreementAmt field just before it is compared.
                            getAgreementAmt();
                            // The security deposit is charged on the larger of the agreement
                            // amount and the up-to-date amount: AgreementAmt 500000, UptoDateAmt
                            // 200000 and SD_P 5 give 25000. When SDOnBillAmt is set, the
                            // up-to-date basis is forced, giving 10000.
                            if (AgreementAmt > UptoDateAmt)
                            {
                                SDAmt = AgreementAmt * SDPerc * 0.01;
                            }
                            else
                            {
                                SDAmt = UptoDateAmt * SDPerc * 0.01;
                            }
                            //--- SDOnBillAmt on
                            if (SDOnBillAmt)
                            { SDAmt = UptoDateAmt * SDPerc * 0.01; }

                            // Math.Round with no mode argument rounds halves to the nearest even
                            // number, so 12.5 becomes 12 and 13.5 becomes 14. The same applies to
                            // every rounded deduction below.
                            SDAmt = Math.Round(SDAmt, 0);
                            // EMDDeducted is the smaller of SD and EMD: SD 25000 against EMD 10000
                            // gives 10000, while SD 8000 gives 8000.
                            if (SDAmt > EMD)
                            {
                                EMDDeducted = EMD;
                            }
                            else
                            {
                                EMDDeducted = SDAmt;
                            }

                            // ST and IT are taken on the full amount including AfterSayAmt. For
                            // example, 200000 + 10000 at IT_P 2 gives 4200.
                            STAmt = (UptoDateAmt + AfterSayAmt) * STPerc * 0.01;
                            STAmt = Math.Round(STAmt, 0);
                            ITAmt = (UptoDateAmt + AfterSayAmt) * ITPerc * 0.01;
                            ITAmt = Math.Round(ITAmt, 0);
                            OtherDed1 = UptoDateAmt * OtherDed1_P * 0.01;
                            OtherDed1 = Math.Round(OtherDed1, 0);
                            OtherDed2 = UptoDateAmt * OtherDed2_P * 0.01;
                            OtherDed2 = Math.Round(OtherDed2, 0);
                            OtherDed3 = UptoDateAmt * OtherDed3_P * 0.01;
                            OtherDed3 = Math.Round(OtherDed3, 0);
                            OtherDed4 = UptoDateAmt * OtherDed4_P * 0.01;
                            OtherDed4 = Math.Round(OtherDed4, 0);
                            OtherDed5 = UptoDateAmt * OtherDed5_P * 0.01;
                            OtherDed5 = Math.Round(OtherDed5, 0);

                            // SCIT is a percentage of the IT amount, and cess is a percentage of
                            // IT plus SCIT: IT 4000 with SCIT_P 10 gives 400, and cess at 3
                            // percent of 4400 gives 132.
                            SCITAmt = ITAmt * SCITPerc * 0.01;
                            SCITAmt = Math.Round(SCITAmt, 0);
                            EDCessAmt = (ITAmt + SCITAmt) * EDCess_P * 0.01;
                            EDCessAmt = Math.Round(EDCessAmt, 0);
                            // TotDed adds every deduction and subtracts EMDDeducted. For example,
                            // SD 25000, EMD 10000, IT 4000, SCIT 400 and cess 132 give 19532.
                            TotDed = -EMDDeducted + SDAmt + STAmt + ITAmt + SCITAmt + EDCessAmt + OtherDed1 + OtherDed2 + OtherDed3 + OtherDed4 + OtherDed5;
                            dataRow["SDAmt"] = SDAmt;
                            dataRow["EMDDeducted"] = EMDDeducted;
                            dataRow["STAmt"] = STAmt; dataRow["ITAmt"] = ITAmt;
                            dataRow["OtherDed1"] = OtherDed1;
                            dataRow["OtherDed2"] = OtherDed2;
                            dataRow["OtherDed3"] = OtherDed3;
                            dataRow["OtherDed4"] = OtherDed4;
                            dataRow["OtherDed5"] = OtherDed5;
                            dataRow["SCAmt"] = SCITAmt; dataRow["ITAmt"] = ITAmt;
                            dataRow["CessAmt"] = EDCessAmt;
                            dataRow["TotDed"] = TotDed;
                            // Writes the changed header through the command builder; AfterSayAmt,
                            // UptoDateAmt and the percentages keep the values that were read.
                            SQLAdap.Update(ds, "Bills");
                        }
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "calcBillDedns");
            }
        }
        #endregion

        /// <summary>
        /// Creates the header of bill GlobalClass.subID from bill lastBillNo, then copies its items
        /// and measurements and rolls the cumulative item figures forward. subID must hold the new
        /// number before the call.
        /// </summary>
        public void makeNextBill(long lastBillNo)
        {
            try
            {
                string sqlSt = "Select * From Bills";

                using (SqlCeDataAdapter SQLAdap = new SqlCeDataAdapter(sqlSt, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeCommandBuilder sqlBuild = new SqlCeCommandBuilder(SQLAdap))
                    {
                        DataSet ds = new DataSet();
                        // The whole Bills table is loaded only to provide a DataTable with the
                        // right schema for the new row.
                        SQLAdap.Fill(ds, "Bills");

                        sqlSt = "Select * From Bills Where BillNo = @lastBillNo";
                        using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                        {
                            cmd.Parameters.AddWithValue("lastBillNo", lastBillNo);
                            using (SqlCeDataReader dr = cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    DataRow newRow = ds.Tables[0].NewRow();
                                    int i = 0;
                                    // Columns are copied by position. This works because both the
                                    // table and the reader come from Select * on Bills, so their
                                    // column order matches.
                                    foreach (DataColumn myRow in ds.Tables[0].Columns)
                                    {
                                        newRow[i] = dr[i]; i++;
                                    }
                                    newRow["BillNo"] = GlobalClass.subID;
                                    // The previous bill's BillTotal becomes LastBillAmt, and its
                                    // UptoDateAmt becomes SinceLastBillAmt. UptoDateAmt starts at
                                    // the previous BillTotal minus the previous LastBillAmt, for
                                    // example 450000 - 300000 = 150000.
                                    newRow["LastBillAmt"] = dr["BillTotal"];
                                    newRow["SinceLastBillAmt"] = Convert.ToDouble(dr["UptoDateAmt"]);
                                    newRow["UptoDateAmt"] = Convert.ToDouble(dr["BillTotal"]) - Convert.ToDouble(dr["LastBillAmt"]);
                                    newRow["EMDDeducted"] = dr["EMDDeducted"];
                                    // Deduction totals roll forward the same way: with a previous
                                    // TotDed of 20000 and UptoDateAmtD of 15000, LastBillAmtD is
                                    // 20000, UptoDateAmtD 35000 and SinceLastBillAmtD 15000.
                                    // EMDDeducted carries over unchanged.
                                    newRow["LastBillAmtD"] = dr["TotDed"];
                                    newRow["UptoDateAmtD"] = Convert.ToDouble(dr["TotDed"]) + Convert.ToDouble(dr["UptoDateAmtD"]);
                                    newRow["SinceLastBillAmtD"] = dr["UptoDateAmtD"];
                                    ds.Tables[0].Rows.Add(newRow);
                                }
                            }
                        }
                        SQLAdap.Update(ds, "Bills");
                    }
                }
                // Items are copied before the cumulative update so that updateBillQtyAmtCumm finds
                // the new bill's rows. Both helpers catch their own errors, so the second still
                // runs if the first fails.
                copyLastBillDet(lastBillNo);
                updateBillQtyAmtCumm();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "makeNextBill");
            }
        }

        // Copy current bill details for next bill Exec Qty will be zero
        private void copyLastBillDet(long lastBillID)
        {
            try
            {
                string sqlSt = "";
                sqlSt = "";
                // The insert column list and the select list are matched by position.
                sqlSt += "Insert Into BillsItems (BillID, SubID, ItemIn, Source, ItemId, SortId, EBDescr, EFDescr, EUnit, HBDescr, HFDescr, HUnit, NUnit, Cement, Wcement, Bitumen, EstRate, EstAmount, QtyAgr, AmtAgr, Qty, PQty, PQtyLB, PQtySP, AgrPrice, AgreedPrice, AgreedAmount, AmountP, ";
                sqlSt += "GroupId, GorI, Special, GroupNo, GroupSLNo, SLNo, Final, EstSLNo, DevLimit, DevLimitQty, DevLimitAmt, ExcesDevLim, MktRate, ExcesAmtMkt, ";
                sqlSt += "ExcesAmtAgr, ExtraImpl, TotalExecAmt, Excess, Savings, CementItem, LeadUnit, Lead, LeadType, NetAmount, SourceRow, FromSubID, EstSLNoAbc, AmountSP, SRItem) ";

                int Subid = GlobalClass.subID; string b = Subid.ToString();
                sqlSt += "Select " + b + " BillID, " + b + " SubID, ";
                // Compared with the insert list, the previous Qty fills both Qty and PQtyLB, and
                // the previous AgreedAmount fills both AgreedAmount and AmountP, which
                // updateBillAmount1 later subtracts to get NetAmount.
                sqlSt += "                                       ItemIn, Source, ItemId, SortId, EBDescr, EFDescr, EUnit, HBDescr, HFDescr, HUnit, NUnit, Cement, Wcement, Bitumen, EstRate, EstAmount, QtyAgr, AmtAgr, Qty, PQty, Qty,    PQtySP, AgrPrice, AgreedPrice, AgreedAmount, AgreedAmount, ";
                sqlSt += "GroupId, GorI, Special, GroupNo, GroupSLNo, SLNo, Final, EstSLNo, DevLimit, DevLimitQty, DevLimitAmt, ExcesDevLim, MktRate, ExcesAmtMkt, ";
                // NetAmount becomes 0 for GorI 4 rows and NULL for all others. Occurs is not in
                // the insert list.
                sqlSt += "ExcesAmtAgr, ExtraImpl, TotalExecAmt, Excess, Savings, CementItem, LeadUnit, Lead, LeadType, Case Gori When 4 Then 0 Else null End As A, SourceRow, FromSubID, EstSLNoAbc, AmountSP, SRItem ";
                sqlSt += "FROM BillsItems ";
                // lastBillID and the new bill number enter the SQL text as literals from long and
                // int values.
                sqlSt += "Where BillID = " + lastBillID.ToString();

                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }

                sqlSt = "";
                sqlSt += "Insert Into EstItemsQM(SubID, ItemIN, ItemID, Descr, Num, L, B, H, Qty, W, NumDet, SNo, DT) ";
                // Copies the previous bill's ItemIN 4 measurement rows under the new bill number;
                // these are the rows deleteBill removes for a bill.
                sqlSt += "Select " + b + " SubID , ItemIN, ItemID, Descr, Num, L, B, H, Qty, W, NumDet, SNo, DT From EstItemsQM ";
                sqlSt += "Where SubID = " + lastBillID.ToString() + " And ItemIN = 4";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }

                // Zero quantity in measurements when making next bill
                cdEstItemsM sqlMeas = new cdEstItemsM();
                sqlMeas.doMultQtyInMeas((byte)4, 1);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "copyLastBillDet");
            }
        }

        /// <summary>
        /// Rolls the cumulative figures of the new bill's GorI 5 rows forward. PQtySP and AmountSP
        /// gain the copied Qty and AgreedAmount, and A and B take AmountSP and PQtySP, which
        /// updateBillAmount1 later adds to the bill's own Total and Qty.
        /// </summary>
        private void updateBillQtyAmtCumm()
        {
            try
            {
                string sBillNo = GlobalClass.subID.ToString();
                string sqlSt = "UPDATE BillsItems SET PQtySP = PQtySP + Qty, AmountSP = AmountSP + AgreedAmount, A = AmountSP, B = PQtySP WHERE (BillID = @billno And GorI = '5') ";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    // The bill number is passed as a string and GorI is compared with '5', leaving
                    // the type conversion to the database.
                    cmd.Parameters.AddWithValue("billno", sBillNo);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "updateBillSubItemQty");
            }
        }

        /// <summary>
        /// Sets AgreementAmt to the agreed total plus DiscPerc percent of it, with that percentage
        /// rounded to two decimals.
        /// </summary>
        private void getAgreementAmt()
        {
            try
            {
                double DiscPerc = 0;
                double Discount = 0;
                double TotalAmt = 0;
                cTenderers Tenderer = new cTenderers();
                // Rows[0] needs at least one agreement row; without one, the catch runs and
                // AgreementAmt keeps its previous value.
                DataTable dt = Tenderer.getAgreement();
                DataRow dr = dt.Rows[0];
                if (dr["DiscPerc"] != DBNull.Value)
                {
                    DiscPerc = Convert.ToDouble(dr["DiscPerc"]);
                }
                DataTable dtTotal = new DataTable();
                // itemRate chooses between getAgreedTotalI and getAgreedTotalP as the source of
                // the total.
                if (GlobalClass.itemRate)
                {
                    dtTotal = Tenderer.getAgreedTotalI();
                }
                else
                {
                    dtTotal = Tenderer.getAgreedTotalP();
                }
                DataRow drTotal = dtTotal.Rows[0];
                TotalAmt = Convert.ToDouble(drTotal["AgreedAmount"]);
                // The discount is added, so its sign follows DiscPerc: on a total of 100000,
                // DiscPerc -5 gives 95000 and DiscPerc 5 gives 105000. A NULL DiscPerc counts as
                // 0.
                Discount = TotalAmt * DiscPerc * 0.01;
                Discount = Math.Round(Discount, 2);
                AgreementAmt = TotalAmt + Discount;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "getAgreementAmt");
            }
        }

        // create Bill No formatted text for heading
        public string doBillNoHead(int billNo)
        {
            string sResult = "";
            string suffix = "";
            int iBillNo = billNo;
            // Numbers above 20 are reduced modulo 20 before the suffix is chosen, so 21 gets "st"
            // and 22 gets "nd", while 11, 12 and 13 are not reduced and take "th".
            if (billNo > 20)
            {
                iBillNo = billNo % 20;
            }
            if (iBillNo == 1)
            {
                suffix = "st";
            }
            else if (iBillNo == 2)
            {
                suffix = "nd";
            }
             else if (iBillNo == 3)
            {
                suffix = "rd";
            }
            else
            {
                suffix = "th";
            }

            // GlobalClass.FinalBill decides the wording: bill 3 reads "3rd and Final Bill" when it
            // is set and "3rd R/A Bill" otherwise. The number shown is always the unreduced
            // billNo.
            if (GlobalClass.FinalBill)
            {
                sResult = billNo.ToString() + suffix + " and Final Bill";
            }
            else
            {
                sResult = billNo.ToString() + suffix + " R/A Bill";
            }

            return sResult;
        }

        /// <summary>
        /// Names the table that copyThisItem2Bill and addSubHead1 read from. It is concatenated
        /// into their SQL, so callers must set it before calling copyItem2Bill.
        /// </summary>
        public string srcTable = "";
        /// <summary>
        /// Scratch DataSet shared by updateBillAmount and updateBillAmountAll and read by
        /// updateBillAmount1. Each caller clears and refills it, so these calls must not overlap.
        /// </summary>
        DataSet dsDest = new DataSet();
    }
}
