/*
 * Computes the add-in charges of the current estimate and writes them, with the running totals,
 * into summary rows of EstItems and into EstNames, using the shared GlobalClass connections.
 * getSR_G_Round sums the GorI 5 items into MR, SR and overall totals, adds GST when it is switched
 * on, and reads the rounding setting; doCalcSumInAddIns and updAddIns2Estimate both start from it.
 * doCalcSumInAddIns walks EstAddIns in cType, SNo order and stores each charge and running total
 * back on its row. insAddIns2Estimate creates one or two summary rows per add-in from sort ID
 * 99999971 upward. updAddIns2Estimate copies the stored results into those rows, and then
 * makeGrandTotal writes the rounded totals and their words into EstNames. The totals stored on
 * EstAddIns rows are only as current as the last doCalcSumInAddIns run.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;

namespace Esta14
{
    class clsAddInsUpdEst
    {

        /// <summary>
        /// Command text shared by the methods below; each method overwrites it before using it.
        /// </summary>
        private string strCmd = "";
        /// <summary>
        /// Helper that inserts, updates, tests and deletes the summary rows addressed by sort ID.
        /// </summary>
        clsAddInsInsUpd cInsUpd = new clsAddInsInsUpd();

        /// <summary>
        /// Totals shared between getSR_G_Round, the add-in methods and makeGrandTotal; the gst
        /// fields hold only the 6.33% part, and the WOGst fields keep the totals before that part
        /// is added.
        /// </summary>
        private double gstAllTotal;
        private double SRTotalWOGst;
        private double gstSRTotal;
        private double gstMRTotal;
        private double AllTotal;
        private double AllTotalWOGst;
        private double SRTotal;
        private double MRTotal;
        /// <summary>
        /// Decimal places for the Say total, read from EstNames; a negative value is passed to
        /// clsRoundAmt.doMinusRnd instead of Math.Round.
        /// </summary>
        private int SayRound;

        /// <summary>
        /// Sums AgreedAmount over the GorI 5 items and writes it onto the 99999970 total row; with
        /// no items ExecuteScalar gives DBNull, so 0 is written.
        /// </summary>
        public void doUpdTot4AgreedAmt()
        {
            try
            {
                double dbTot  =  0;
                string strCmd = "";
                strCmd = "Select Sum(AgreedAmount) From EstItems Where GorI=5 ";
                Object objValue;
                       

                    using (SqlCeCommand sCommand = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                    {
                        objValue = sCommand.ExecuteScalar();
                        if (!objValue.Equals(DBNull.Value))
                        {
                            dbTot = Convert.ToDouble(objValue);
                        }
                        // The same command object is reused: its text is swapped and the parameter
                        // is added only after the Select has run, so the Select never sees it.
                        strCmd = "Update EstItems Set AgreedAmount = @AgreedAmount Where SortID = '99999970'";
                        sCommand.Parameters.AddWithValue("@AgreedAmount", dbTot);
                        sCommand.CommandText = strCmd;
                        sCommand.ExecuteNonQuery();
                    }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills MRTotal (SrItem 0), SRTotal (SrItem 1) and AllTotal (every GorI 5 item) from
        /// OriginalAmount, adds GST when GlobalClass.GST18 is set, and reads SayRound. Each total
        /// is reset to 0 first and stays 0 when its Sum returns DBNull because no items match.
        /// </summary>
        private void getSR_G_Round() {
            try
            {
                MRTotal = 0; SRTotal = 0; AllTotal = 0;
                //SR Calculation
                strCmd = "Select Sum(OriginalAmount) From EstItems Where GorI=5 and SrItem = 0 ";
                Object objValue;
                using (SqlCeCommand sCommand = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    objValue = sCommand.ExecuteScalar();
                    if (!objValue.Equals(DBNull.Value))
                    {
                        MRTotal = Convert.ToDouble(objValue);
                    }
                }
                strCmd = "Select Sum(OriginalAmount) From EstItems Where GorI=5 and SrItem = 1 ";
                using (SqlCeCommand sCommand = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    objValue = sCommand.ExecuteScalar();
                    if (!objValue.Equals(DBNull.Value))
                    {
                        SRTotal = Convert.ToDouble(objValue);
                    }
                }
                strCmd = "Select Sum(OriginalAmount) From EstItems Where GorI=5 ";
                using (SqlCeCommand sCommand = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    objValue = sCommand.ExecuteScalar();
                    if (!objValue.Equals(DBNull.Value))
                    {
                        AllTotal = Convert.ToDouble(objValue);
                    }
                }
                // Worked example: AllTotal 100000 and SRTotal 40000 give gstAllTotal 6330 and
                // gstSRTotal 2532; with GST18onSR the overall total becomes 102532, otherwise
                // 106330. The SR and MR totals always get their own GST part.
                if (GlobalClass.GST18) {
                    AllTotalWOGst = AllTotal;
                    SRTotalWOGst = SRTotal;
                    gstAllTotal = Math.Round(AllTotal * 0.0633, 2);
                    gstSRTotal = Math.Round(SRTotal * 0.0633, 2);
                    gstMRTotal = Math.Round(MRTotal * 0.0633, 2);
                    if (GlobalClass.GST18onSR)
                    {
                        AllTotal += gstSRTotal;
                    }
                    else {
                        AllTotal += gstAllTotal;
                    }
                    SRTotal += gstSRTotal;
                    MRTotal += gstMRTotal;
                }
                // ExecuteScalar returns the Round value of the first EstNames row, which
                // Convert.ToInt16 then narrows.
                strCmd = "Select Round From EstNames";
                using (SqlCeCommand sCommand = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    objValue = sCommand.ExecuteScalar();
                    SayRound = Convert.ToInt16(objValue);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Recomputes every add-in in EstAddIns and stores on each row its amount, the base it was
        /// taken on and the running SR and overall totals, then saves the rows through the command
        /// builder. Failures are shown in a message box and are not passed to the caller.
        /// </summary>
        public void doCalcSumInAddIns()
        {
            double dbRate=0;
            double leStAmount=0, leAlAmount=0;
            double dbAmount=0;
            bool isMR = false;
            bool isSR = false;
            int decPl=2;
            int leCType;
            double leOnAmount=0;
            double prvSRTotal = 0;
            double prvAllTotal = 0;
            double pmSRTotal = 0;
            double pmAllTotal = 0;
            try
            {
                // Three bases come from the same starting totals: the pm values stay fixed at the
                // item totals (with any GST), the prv values advance only after cType 0 rows, and
                // SRTotal and AllTotal grow after every row.
                getSR_G_Round();
                prvSRTotal = SRTotal;
                prvAllTotal = AllTotal;
                pmSRTotal = SRTotal;
                pmAllTotal = AllTotal;
                
                // Rows with cType -1 are removed first, so they are neither priced nor saved back.
                strCmd = "Delete EstAddIns Where cType = -1";
                using (SqlCeCommand sCommand = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    sCommand.ExecuteNonQuery();
                }

                strCmd = "Select * From EstAddIns Order By cType, SNo";
                DataSet dsAddIns = new DataSet();
                using (SqlCeDataAdapter daAddIns = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(daAddIns))
                    {
                        // Rows arrive ordered by cType then SNo, so every cType 0 row is processed
                        // before any cType 4 row reads the prv snapshot.
                        daAddIns.Fill(dsAddIns, "EstAddIns");
                        foreach (DataRow row in dsAddIns.Tables[0].Rows)
                        {
                            dbRate = Convert.ToDouble(row["Rate"]);
                            decPl = Convert.ToInt16(row["Round"]);
                            leCType = Convert.ToInt16(row["cType"]);
                            isMR = Convert.ToBoolean(row["OnMR"]);
                            isSR = Convert.ToBoolean(row["OnSR"]);
                            // A zero rate means a fixed charge: the Amount column is used as it
                            // stands and no percentage base is computed.
                            if (dbRate.Equals(0))
                            {
                                //it is the lending amt which is defined before SR Calculations
                                dbAmount = Convert.ToDouble(row["Amount"]);
                            }
                            else
                            {
                                // cType 5 charges are a percentage of the starting item totals and
                                // ignore every add-in before them.
                                if (leCType.Equals(5))
                                {
                                    if (isSR)
                                    {
                                        dbAmount = pmSRTotal * dbRate * 0.01;
                                        leOnAmount = pmSRTotal;
                                    }
                                    else
                                    {
                                        dbAmount = pmAllTotal * dbRate * 0.01;
                                        leOnAmount = pmAllTotal;
                                    }
                                }
                                else if (leCType.Equals(4))
                                {
                                    // cType 4 charges use the totals as they stood after the last
                                    // cType 0 row, so charges of other types added in between do
                                    // not change their base.
                                    if (isSR)
                                    {
                                        dbAmount = prvSRTotal * dbRate * 0.01;
                                        leOnAmount = prvSRTotal;
                                    }
                                    else
                                    {
                                        dbAmount = prvAllTotal * dbRate * 0.01;
                                        leOnAmount = prvAllTotal;
                                    }
                                }
                                else
                                {
                                    // Every other type uses the running totals, so each charge
                                    // compounds on those already added; for example, AllTotal
                                    // 100000 at rate 10 gives 10000, and the next row sees 110000.
                                    if (isSR)
                                    {
                                        dbAmount = SRTotal * dbRate * 0.01;
                                        leOnAmount = SRTotal;
                                    }
                                    else
                                    {
                                        dbAmount = AllTotal * dbRate * 0.01;
                                        leOnAmount = AllTotal;
                                    }
                                    // An MR charge overrides the SR or overall choice just made
                                    // and is priced on the MR total.
                                    if (isMR)
                                    {
                                        dbAmount = MRTotal * dbRate * 0.01;
                                        leOnAmount = SRTotal;
                                    }
                                }
                            }
                            // A cType 1 percentage charge whose base exceeds 10,000,000 is raised
                            // to at least 500,000; for example, a base of 12,000,000 at 3% gives
                            // 360,000, which becomes 500,000.
                            if (leCType.Equals(1) && !dbRate.Equals(0) && leOnAmount > 10000000 && dbAmount < 500000)
                            {
                                dbAmount = 500000;
                            }
                            // Rounding happens before the amount is added, so the stored totals
                            // are sums of rounded amounts; the row's Round column sets the number
                            // of decimals.
                            dbAmount = Math.Round(dbAmount, decPl);

                            // The same amount is added to both running totals, so SRTotal and
                            // AllTotal move by equal steps after the starting totals.
                            leStAmount = dbAmount;
                            leAlAmount = dbAmount;
                            SRTotal += leStAmount;
                            AllTotal += leAlAmount;

                            row["SRAmount"] = leStAmount;
                            row["SRTotal"] = SRTotal;
                            row["AllAmount"] = leAlAmount;
                            row["AllTotal"] = AllTotal;
                            row["OnAmount"] = leOnAmount;
                            // After a cType 0 row the prv snapshot moves up, and later cType 4
                            // rows use that snapshot as their base.
                            if (leCType.Equals(0))
                            {
                                prvSRTotal = SRTotal;
                                prvAllTotal = AllTotal;
                            }
                        }
                        // Writes the changed amount and total columns of every row back to
                        // EstAddIns in one call.
                        daAddIns.Update(dsAddIns, "EstAddIns");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doSumInAddIns");
            }
        }

        /// <summary>
        /// Rebuilds the add-in summary rows: it makes sure the 70 total row and the 95 Say row
        /// exist, deletes the GorI 71 to 90 rows, then inserts fresh rows for the current add-ins.
        /// </summary>
        public void insAddIns2Estimate()
        {
            try
            {
                if (!cInsUpd.sheadExists(GlobalClass.tableEstItems,
                  GlobalClass.subID, "99999970"))
                {
                    cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID,
                            "99", "99999970", 70, 0);
                }

                if (!cInsUpd.sheadExists(GlobalClass.tableEstItems,
                  GlobalClass.subID, "99999995"))
                {
                    cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID,
                            "99", "99999995", 95, 9);
                }

                // Clearing the whole 71 to 90 range first lets the loop recreate its rows without
                // meeting rows left from a longer add-in list, including the old 90 grand total
                // row.
                strCmd = "DELETE " + GlobalClass.tableEstItems + " Where GorI Between 71 And 90";
                using (SqlCeCommand sCommand = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    sCommand.ExecuteNonQuery();
                }

                strCmd = "SELECT * FROM EstAddIns Order By cType, SNo";
                DataSet dsAddIns = new DataSet();
                using (SqlCeDataAdapter daAddIns = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    daAddIns.Fill(dsAddIns, "EstAddIns");
                    System.Data.DataTable tabAddIns;
                    tabAddIns = dsAddIns.Tables[0];
                    long iLoop = tabAddIns.Rows.Count;
                    int cSNo = 0;
                    // For n add-ins iLoop becomes 2n-1, the last sequence number that may still
                    // take a paired total row.
                    iLoop = iLoop + (iLoop - 1);
                    int cSortID = 70;
                    string cSortIDstr = "";
                    int leCType = 0;
                    // Each add-in takes one row for its charge and, except the last, a second row
                    // for the running total. With three add-ins the rows are 71 and 72, then 73
                    // and 74, then 75 alone, because 5 is not below 5.
                    foreach (DataRow dr in tabAddIns.Rows)
                    {
                        cSNo++;
                        cSortID = 70 + cSNo;
                        // The sort ID is built by string concatenation, so 71 becomes 99999971 and
                        // its last two digits match the number passed alongside.
                        cSortIDstr = "999999" + cSortID.ToString();
                        leCType = Convert.ToInt16(dr["cType"]);
                        cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID,
                          "99", cSortIDstr, cSortID, leCType);
                        if (cSNo < iLoop)
                        {
                            cSNo++;
                            cSortID = 70 + cSNo;
                            cSortIDstr = "999999" + cSortID.ToString();
                            cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID,
                              "99", cSortIDstr, cSortID, leCType);
                        }
                    }
                    // The 90 grand total row is added only when there was at least one add-in; an
                    // empty table leaves just rows 70 and 95.
                    if (cSNo > 0)
                    {
                        cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID,
                              "99", "99999990", 90, 9);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "insAddIns2Estimate");
            }
        }

        /// <summary>
        /// Inserts the 70 total row and the 95 Say row without checking whether they already exist,
        /// unlike insAddIns2Estimate.
        /// </summary>
        public void insTotSay2Estimate()
        {
            try
            {
                cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems,
                    GlobalClass.subID, "99", "99999970", 70, 0);
                cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems,
                    GlobalClass.subID, "99", "99999995", 95, 9);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "insAddIns2Estimate");
            }
        }

        /// <summary>
        /// Writes the current totals and the stored add-in results into the summary rows that
        /// insAddIns2Estimate created, then rounds the final total into the 95 Say row and calls
        /// makeGrandTotal. It reads the SRTotal, AllTotal and OnAmount columns saved by
        /// doCalcSumInAddIns, so these values are stale until that method has run.
        /// </summary>
        public void updAddIns2Estimate()
        {
            double gsAmt=0;
            bool gsSROn = false;
            bool gsMROn = false;
            string szAddInDesc;
            double gsAllAmt = 0;
            double gsOnAmount = 0;
            try
            {
                // Fills the shared totals and SayRound; when GST18 is set, AllTotal here already
                // includes GST.
                getSR_G_Round();
                string szTotCInde;

                // With GST18, rows 68 and 69 hold the pre-GST total and the GST addition and are
                // created if absent; without it, both rows are deleted so no GST lines remain.
                if (GlobalClass.GST18)
                {
                    if (!cInsUpd.sheadExists(GlobalClass.tableEstItems,
                                          GlobalClass.subID, "99999968"))
                    {
                        cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID,
                                "99", "99999968", 68, 0);
                    }
                    if (!cInsUpd.sheadExists(GlobalClass.tableEstItems,
                      GlobalClass.subID, "99999969"))
                    {
                        cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID,
                                "99", "99999969", 69, 9);
                    }
                    // Row 68 shows the pre-GST overall total in both branches; only the GST amount
                    // and its wording switch between the SR-only base and the overall base.
                    if (GlobalClass.GST18onSR)
                    {
                        szTotCInde = "Add for revised GST @18% in place of 12% ie 6.33% on SR&DR Total " + SRTotalWOGst.ToString();
                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999968",
                                                AllTotalWOGst, AllTotalWOGst, AllTotalWOGst, AllTotalWOGst, AllTotalWOGst,
                                                68, "Total");
                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999969",
                                                   gstSRTotal, gstSRTotal, gstSRTotal, gstSRTotal, gstSRTotal,
                                                    69, szTotCInde);
                    }
                    else
                    {
                        szTotCInde = "Add for revised GST @18% in place of 12% ie 6.33% on " + AllTotalWOGst.ToString();
                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999968",
                                                AllTotalWOGst, AllTotalWOGst, AllTotalWOGst, AllTotalWOGst, AllTotalWOGst,
                                                68, "Total");
                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999969",
                                                  gstAllTotal, gstAllTotal, gstAllTotal, gstAllTotal, gstAllTotal,
                                                    69, szTotCInde);
                    }
                }
                else
                {
                    cInsUpd.sheadDelete(GlobalClass.tableEstItems,
                      GlobalClass.subID, "99999968");
                    cInsUpd.sheadDelete(GlobalClass.tableEstItems,
                      GlobalClass.subID, "99999969");
                }

                // Row 70 gets the total including any GST, and the same value is passed to
                // updateTotAftCI before any add-in changes it.
                cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999970",
                                        AllTotal, AllTotal, AllTotal, AllTotal, AllTotal,
                                        70, "Total");
                cInsUpd.updateTotAftCI(AllTotal);

                strCmd = "SELECT * FROM EstAddIns Order By cType, SNo";
                DataSet dsAddIns = new DataSet();
                int cSortID = 70;
                string cSortIDstr = "";
                int gsCType = 0;

                using (SqlCeDataAdapter daAddIns = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {

                    daAddIns.Fill(dsAddIns, "EstAddIns");
                    System.Data.DataTable tabAddIns;
                    tabAddIns = dsAddIns.Tables[0];
                    long iLoop = tabAddIns.Rows.Count;
                    int cSNo = 0;
                    // Uses the same 2n-1 limit as insAddIns2Estimate, so this loop addresses
                    // exactly the rows that method created.
                    iLoop = iLoop + (iLoop - 1);
                    foreach (DataRow dr in tabAddIns.Rows)
                    {
                        cSNo++;
                        szAddInDesc = dr["Descr"].ToString();
                        gsAmt = Convert.ToDouble(dr["Rate"]);
                        gsSROn = Convert.ToBoolean(dr["OnSR"]);
                        gsMROn = Convert.ToBoolean(dr["OnMR"]);
                        // SRTotal and AllTotal are overwritten with each row's stored running
                        // totals, so after the loop AllTotal is the last add-in's total, or the
                        // item total when EstAddIns is empty.
                        SRTotal = Convert.ToDouble(dr["SRTotal"]);
                        gsAllAmt = Convert.ToDouble(dr["AllAmount"]);
                        AllTotal = Convert.ToDouble(dr["AllTotal"]);
                        gsOnAmount = Convert.ToDouble(dr["onAmount"]);
                        gsCType = Convert.ToInt16(dr["cType"]);
                        double m = Math.Abs(gsAmt);
                        cSortID = 70 + cSNo;
                        cSortIDstr = "999999" + cSortID.ToString();
                        // Wording is built only for percentage charges, and a zero-rate row keeps
                        // its Descr as given. For example, rate -5 on a base of 1234.5 gives Less,
                        // the Descr, @5%, then on and the base in N2 format.
                        if (!gsAmt.Equals(0))
                        {
                            if (gsAmt < 0)
                            {
                                szAddInDesc = "Less " + szAddInDesc + " @" + m.ToString() + "%";
                            }
                            else
                            {
                                szAddInDesc = "Add " + szAddInDesc + " @" + gsAmt.ToString() + "%";
                            }
                            // MR takes precedence over SR in the wording, which matches the
                            // pricing in doCalcSumInAddIns, where an MR charge overrides the SR
                            // base.
                            if (gsMROn)
                            {
                                szAddInDesc += " on MR ";
                            }
                            else if (gsSROn)
                            {
                                szAddInDesc = szAddInDesc + " on SR&DR Total " + gsOnAmount.ToString("N2");
                            }
                            else
                            {
                                szAddInDesc = szAddInDesc + " on " + gsOnAmount.ToString("N2");
                            }
                        }

                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, cSortIDstr,
                                gsAllAmt, gsAllAmt, gsAllAmt, gsAllAmt, gsAllAmt,
                                cSortID, szAddInDesc);

                        //update 2nd row with total
                        if (cSNo < iLoop)
                        {
                            cSNo++;
                            cSortID = 70 + cSNo;
                            cSortIDstr = "999999" + cSortID.ToString();
                            cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, cSortIDstr,
                                   AllTotal, AllTotal, AllTotal, AllTotal, AllTotal,
                                   cSortID, "Total");
                        }
                        // Running totals after cType 0 and cType 1 rows are also passed to
                        // updateTotAftCI and updateTotAftCont, once for each such row.
                        if (gsCType == 0)
                        {
                            //P&M
                            cInsUpd.updateTotAftCI(AllTotal);
                        }
                        if (gsCType == 1)
                        {
                            //contigencies
                            cInsUpd.updateTotAftCont(AllTotal);
                        }
                        // Row 90 and updateTotAftDept are refreshed on every pass, so they end up
                        // holding the last add-in's total.
                        cSortID = 90;
                        cSortIDstr = "999999" + cSortID.ToString();
                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, cSortIDstr,
                                   AllTotal, AllTotal, AllTotal, AllTotal, AllTotal,
                                   cSortID, "Grand Total");
                        //update sub totals after Dept
                        cInsUpd.updateTotAftDept(AllTotal);
                    }
                    clsRoundAmt clsRound = new clsRoundAmt();

                    // A SayRound of zero or more rounds to that many decimals, so 2 turns
                    // 106330.457 into 106330.46, while a negative value goes to doMinusRnd.
                    if (SayRound < 0)
                    {
                        AllTotal = clsRound.doMinusRnd(AllTotal, SayRound);
                    }
                    else
                    {
                        AllTotal = Math.Round(AllTotal, SayRound);
                    }

                    cSortID = 95;
                    cSortIDstr = "999999" + cSortID.ToString();
                    cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, cSortIDstr,
                        AllTotal, AllTotal, AllTotal, AllTotal, AllTotal,
                                   cSortID, "Say");
                    // makeGrandTotal reads rows 70 and 95 back from EstItems, so it has to follow
                    // the Say update.
                    makeGrandTotal();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updAddIns2Estimate");
            }
        }

        /// <summary>
        /// Reads the stored amounts of rows 70 and 95, rounds the row 70 amount by SayRound,
        /// converts both amounts to words, and writes them all into EstNames. SayRound comes from
        /// the last getSR_G_Round call on this instance and is 0 if none has run.
        /// </summary>
        public void makeGrandTotal()
        {
            try
            {
                string veGorI = "";
                double dbTot = 0;
                double gTotal = 0;
                double dbTAD = 0;
                strCmd = "Select GorI, OriginalAmount From EstItems Where GorI in (70, 95) Order By GorI";
                using (SqlCeCommand sCommand = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                using (SqlCeDataReader dr1 = sCommand.ExecuteReader())
                {
                    // If either row is missing, its amount stays 0; if several rows share a GorI,
                    // the last one read wins.
                    while (dr1.Read())
                    {
                        veGorI = dr1["GorI"].ToString();
                        if (veGorI.Equals("70")) {
                            dbTot = Convert.ToDouble(dr1["OriginalAmount"]);
                        }
                        else if (veGorI.Equals("95")) {
                            dbTAD = Convert.ToDouble(dr1["OriginalAmount"]);
                        }
                    }
                }
                clsRoundAmt clsRound = new clsRoundAmt();

                // Uses the same rule as the Say row; for example, SayRound 0 turns 106330.46 into
                // 106330.
                if (SayRound < 0)
                {
                    gTotal = clsRound.doMinusRnd(dbTot, SayRound);
                }
                else
                {
                    gTotal = Math.Round(dbTot, SayRound);
                }

                cNum2Words ntowrds = new cNum2Words();
                string szTAD = ntowrds.DoConvert(dbTAD);
                string szCIndex4Est = ntowrds.DoConvert(dbTot);

                // The Update has no Where clause, so every EstNames row receives these values.
                strCmd = "";
                strCmd += " Update EstNames Set TotAfterRound = @GTotalAfterDeptRound, ";
                strCmd += " GTotal = @gTotal, GTotalRound = @gTotalRound, ";
                strCmd += " strWords = @GTotalAfterDeptinwords, ";
                strCmd += " strCIndex = @GTotalinwords";

                using (SqlCeCommand sCommand = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {

                    sCommand.CommandText = strCmd;
                    // TotAfterRound and strWords come from the Say row, while GTotal, GTotalRound
                    // and strCIndex come from the row 70 total.
                    sCommand.Parameters.AddWithValue("gTotal", dbTot);
                    sCommand.Parameters.AddWithValue("gTotalRound", gTotal);
                    sCommand.Parameters.AddWithValue("GTotalAfterDeptRound", dbTAD);
                    sCommand.Parameters.AddWithValue("GTotalAfterDeptinwords", szTAD);
                    sCommand.Parameters.AddWithValue("GTotalinwords", szCIndex4Est);

                    sCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
