/*
 * Computes the add-in charges of the current estimate and writes them, with the running totals,
 * back into the estimate's summary items. Shared fields carry the item totals and the rounding
 * setting. getSR_G_Round fills them from the database, and doCalcSumInAddIns then works out each
 * add-in in cType and SNo order and saves the amounts and running totals in EstAddIns.
 * updAddIns2Estimate reads those saved values back and updates summary rows found by fixed
 * SortIDs, so it must run after doCalcSumInAddIns. updateGroupTotMR and getSayInW are separate
 * helpers.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;

namespace Esta14
{
    class clsAddInsUpdEstMR
    {
        string strCmd = "";
        /// <summary>
        /// These fields hold sums of JustAmount over GorI 5 items: MRTotal for SrItem 0, SRTotal
        /// for SrItem 1 and AllTotal for all of them. doCalcSumInAddIns raises SRTotal and AllTotal
        /// as it adds each charge.
        /// </summary>
        private double AllTotal, SRTotal, MRTotal;
        private int SayRound;

        /// <summary>
        /// Loads the three totals and the Round setting. A sum that comes back as DBNull, as when
        /// no item matches, leaves that field at its earlier value instead of setting it to 0.
        /// </summary>
        private void getSR_G_Round()
        {
            try
            {
                strCmd = "Select Sum(JustAmount) From EstItems Where GorI=5 and SrItem = 0 ";
                object result;
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    result = cmd.ExecuteScalar();
                    if (!result.Equals(DBNull.Value))
                    {
                        MRTotal = Convert.ToDouble(result);
                    }
                }

                // Get GrTotal in S&RRate
                strCmd = "Select Sum(JustAmount) From EstItems Where GorI=5 and SrItem = 1 ";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    result = cmd.ExecuteScalar();
                    if (!result.Equals(DBNull.Value))
                    {
                        SRTotal = Convert.ToDouble(result);
                    }
                }

                strCmd = "Select Sum(JustAmount) From EstItems Where GorI=5 ";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    result = cmd.ExecuteScalar();
                    if (!result.Equals(DBNull.Value))
                    {
                        AllTotal = Convert.ToDouble(result);
                    }
                }

                // Only the first EstNames row is read. A negative value is later passed to
                // clsRoundAmt, and any other value is used as decimal places for the Say line.
                strCmd = "Select Round From EstNames";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    result = cmd.ExecuteScalar();
                    SayRound = Convert.ToInt16(result);
                }
            }
            catch (Exception exp)
            { throw exp; }
        }

        /// <summary>
        /// Works out each add-in amount and saves it with the running totals. A zero Rate takes the
        /// row's own Amount. Otherwise the amount is Rate percent of a base, and a negative Rate
        /// gives a deduction. Each amount is added to both SRTotal and AllTotal before the next
        /// row, so later percentages compound: with AllTotal 1000, a 10% charge gives 100 and 1100,
        /// then a 5% charge gives 55 and 1155. Errors are shown in a message box and not passed on.
        /// </summary>
        public void doCalcSumInAddIns()
        {
            double rate = 0, amt = 0;
            bool OnMR = false, OnSR = false;
            int tround = 2, cType;
            double SR_Amt = 0, All_Amt = 0;
            // OnAmt is not reset for each row, so a zero-rate row stores the base of the previous
            // percentage row, or 0 if there was none.
            double tOnSRTotal = 0, tOnAllTotal = 0, OnAmt = 0;

            try
            {
                getSR_G_Round();
                tOnSRTotal = SRTotal;
                tOnAllTotal = AllTotal;

                // The sort by cType makes every cType 0 row run first, so those rows set the
                // snapshot that cType 4 rows use later.
                strCmd = "Select * From EstAddIns Order By cType, SNo";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da))
                    {
                        da.Fill(ds, "EstAddIns");
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            rate = Convert.ToDouble(dr["Rate"]);
                            tround = Convert.ToInt16(dr["Round"]);
                            cType = Convert.ToInt16(dr["cType"]);
                            OnMR = Convert.ToBoolean(dr["OnMR"]);
                            OnSR = Convert.ToBoolean(dr["OnSR"]);

                            if (rate.Equals(0))     // if rate is 0 get addins amount as added by st
                            {
                                amt = Convert.ToDouble(dr["Amount"]);
                            }
                            else
                            {
                                // cType 4 takes its base from the snapshot made after the last
                                // cType 0 row, so charges of cType 1 to 3 are left out of its
                                // base.
                                if (cType.Equals(4))
                                {
                                    if (OnSR)
                                    {
                                        amt = tOnSRTotal * rate * 0.01;
                                        OnAmt = tOnSRTotal;
                                    }
                                    else
                                    {
                                        amt = tOnAllTotal * rate * 0.01;
                                        OnAmt = tOnAllTotal;
                                    }
                                }
                                else
                                {
                                    if (OnSR)
                                    {
                                        amt = SRTotal * rate * 0.01;
                                        OnAmt = SRTotal;
                                    }
                                    else
                                    {
                                        amt = AllTotal * rate * 0.01;
                                        OnAmt = AllTotal;
                                    }

                                    // OnMR overrides OnSR: the base becomes the SrItem 0 total,
                                    // which no add-in ever raises.
                                    if (OnMR)
                                    {
                                        amt = MRTotal * rate * 0.01;
                                        OnAmt = MRTotal;
                                    }
                                }
                            }
                            // A cType 1 percentage charge on a base above 10,000,000 is raised to
                            // at least 500,000. For example, 2% of 20,000,000 is 400,000, which
                            // becomes 500,000.
                            if (cType.Equals(1) && !rate.Equals(0) && OnAmt > 10000000 && amt < 500000)
                            {
                                amt = 500000;
                            }
                            // The row's own Round column gives the decimal places, applied before
                            // the amount enters the totals.
                            amt = Math.Round(amt, tround);
                            SR_Amt = amt; All_Amt = amt;
                            SRTotal += SR_Amt; AllTotal += All_Amt;
                            dr["SRAmount"] = SR_Amt;
                            dr["SRTotal"] = SRTotal;
                            dr["AllAmount"] = All_Amt;
                            dr["AllTotal"] = AllTotal;
                            dr["OnAmount"] = OnAmt;
                            if (cType.Equals(0))
                            {
                                tOnSRTotal = SRTotal;
                                tOnAllTotal = AllTotal;
                            }
                        }
                        // The command builder supplies the update command, so one call saves the
                        // changed columns back to EstAddIns.
                        da.Update(ds, "EstAddIns");
                    }
                }
            }
            catch (Exception exp)
            { MessageBox.Show(exp.Message, "doSumInAddIns"); }
        }

        /// <summary>
        /// Writes the summary lines from the values saved by doCalcSumInAddIns. Each row is found
        /// by SubID and a SortID made of 999999 plus a serial: 70 for the item total, 70+i for each
        /// add-in and the subtotal after it, 90 for Grand Total and 95 for Say. These are updates
        /// only, so the rows must already exist.
        /// </summary>
        public void updAddIns2Estimate()
        {
            double rate = 0, amount = 0, onamount = 0;
            bool OnSR = false;
            string Descr;

            try
            {
                getSR_G_Round();

                // Get Total of all items
                updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999970", AllTotal, "Total");

                // Add Add-Ins data to estimate
                strCmd = "SELECT * FROM EstAddIns Order By cType, SNo";
                DataSet ds = new DataSet();
                int serial = 70;
                string sTNo = "";
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    da.Fill(ds, "EstAddIns");
                    DataTable dt = ds.Tables[0];
                    long tRows = dt.Rows.Count;
                    int i = 0;
                    // For n add-ins, tRows becomes 2n-1, the serial offset of the last add-in
                    // line. With two add-ins, the first goes to 71 with a Total at 72, the second
                    // goes to 73, and because 3 is not below 3 no Total follows it.
                    tRows = tRows + tRows - 1;
                    double rt;
                    foreach (DataRow dr in dt.Rows)
                    {
                        i += 1;
                        Descr = dr["Descr"].ToString();
                        rate = Convert.ToDouble(dr["Rate"]);
                        OnSR = Convert.ToBoolean(dr["OnSR"]);
                        SRTotal = Convert.ToDouble(dr["SRTotal"]);
                        amount = Convert.ToDouble(dr["AllAmount"]);
                        AllTotal = Convert.ToDouble(dr["AllTotal"]);
                        onamount = Convert.ToDouble(dr["onAmount"]);
                        Convert.ToInt16(dr["cType"]);
                        rt = Math.Abs(rate);

                        serial = 70 + i;
                        sTNo = "999999" + serial.ToString();
                        // Zero-rate rows keep their plain description. A rate row gets "Add" or
                        // "Less" with the rate's absolute value, and then the base in N2 format.
                        if (!rate.Equals(0))
                        {
                            if (rate < 0)
                            {
                                Descr = "Less " + Descr + " @" + rt.ToString() + "%";
                            }
                            else
                            {
                                Descr = "Add " + Descr + " @" + rate.ToString() + "%";
                            }
                            if (OnSR)
                            { Descr = Descr + " on SR&DR Total " + onamount.ToString("N2"); }
                            else
                            { Descr = Descr + " on " + onamount.ToString("N2"); }
                        }
                        updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, sTNo, amount, Descr);
                        if (i < tRows)
                        {
                            i += 1;
                            serial = 70 + i;
                            sTNo = "999999" + serial.ToString();
                            updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, sTNo, AllTotal, "Total");
                        }
                        // Grand Total is rewritten on every pass, so the last add-in's running
                        // AllTotal is what remains. With no add-ins it is not written at all.
                        serial = 90;
                        sTNo = "999999" + serial.ToString();
                        updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, sTNo, AllTotal, "Grand Total");
                    }
                    // Say
                    clsRoundAmt rnd = new clsRoundAmt();
                    // Say gets the final AllTotal rounded. With no add-ins this is the item total
                    // from getSR_G_Round.
                    if (SayRound < 0)
                    { AllTotal = rnd.doMinusRnd(AllTotal, SayRound); }
                    else
                    {
                        AllTotal = Math.Round(AllTotal, SayRound);
                    }
                    serial = 95;
                    sTNo = "999999" + serial.ToString();
                    updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, sTNo, AllTotal, "Say");
                }
            }
            catch (Exception exp)
            { MessageBox.Show(exp.Message, "updAddIns2Estimate"); }
        }

        /// <summary>
        /// Sets both JustAmount and A to the amount, and HBDescr to the text, on the matching row.
        /// An error is shown rather than thrown, so the caller's loop goes on with the next line.
        /// </summary>
        private void updateSHeadTotal(string tabName, int subid, string sortID, double JAmt, string Descr)
        {
            try
            {
                string strSql = "Update " + tabName + " Set JustAmount = @JAmt, A = @JAmt,  HBDescr = @Descr Where SubID = @SubID And SortID = @SortID";
                using (SqlCeCommand cmdUIeNo = new SqlCeCommand(strSql, GlobalClass.cnEstCurrent))
                {
                    cmdUIeNo.Parameters.AddWithValue("SubID", subid);
                    cmdUIeNo.Parameters.AddWithValue("SortID", sortID);
                    cmdUIeNo.Parameters.AddWithValue("JAmt", JAmt);
                    cmdUIeNo.Parameters.AddWithValue("Descr", Descr);
                    cmdUIeNo.ExecuteNonQuery();
                }
            }
            catch (Exception exp)
            { MessageBox.Show(exp.Message, "updateSHeadTotal"); }
        }

        /// <summary>
        /// Returns the words for the JustAmount of the GorI 95 row. With no such row 0 is
        /// converted, and with several rows the last one read wins.
        /// </summary>
        public string getSayInW()
        {
            string _Say = "";
            try
            {
                // Get Sum OAmount
                string GorI ="";
                double tAmt = 0;
                String strSql = "Select GorI, JustAmount From EstItems Where GorI in (70, 95) Order By GorI";
                using (SqlCeCommand cmdGrpTotOAmt = new SqlCeCommand(strSql, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataReader drr = cmdGrpTotOAmt.ExecuteReader())
                    {
                        while (drr.Read())
                        {
                            GorI = drr["GorI"].ToString();
                            if (GorI.Equals("70"))
                            {
                                Convert.ToDouble(drr["JustAmount"]);
                            }
                            else if (GorI.Equals("95"))
                            { 
                                tAmt = Convert.ToDouble(drr["JustAmount"]);
                            }
                        }
                    }
                }
                cNum2Words converter = new cNum2Words();
                _Say = converter.DoConvert(tAmt);
            }
            catch (Exception exp)
            { throw exp; }
            return _Say;
        }

        /// <summary>
        /// Writes each group's total of GorI 5 amounts into column A of that group's GorI 1 rows. A
        /// null sum is written as 0, and groups with no GorI 5 items are not touched.
        /// </summary>
        public void updateGroupTotMR()
        {
            try
            {
                // Get Sum OAmount 
                String strSql = "Select GroupID, Sum(JustAmount) TotAmt From EstItems Where GorI = 5 Group By GroupID";
                using (SqlCeCommand cmdGrpTotOAmt = new SqlCeCommand(strSql, GlobalClass.cnEstCurrent))
                {
                using (SqlCeCommand cmdUpdGrp = new SqlCeCommand("", GlobalClass.cnEstCurrent))
                {
                    // The parameters are made here so a separate command can be reused for the
                    // update inside the read loop.
                    cmdUpdGrp.Parameters.AddWithValue("grpID", 1);
                    cmdUpdGrp.Parameters.AddWithValue("Amt", 0d);
                    using (SqlCeDataReader drr = cmdGrpTotOAmt.ExecuteReader())
                    {
                        while (drr.Read())
                        {
                            string strGID = drr["GroupID"].ToString();
                            double tAmt = drr["TotAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(drr["TotAmt"]);

                            // set sumOAmount into SHead 
                            cmdUpdGrp.CommandText = "Update EstItems Set A = @Amt Where GroupID = @grpID And GorI = 1";
                            // The group ID is passed as the text read from the reader and is not
                            // converted back to a number.
                            cmdUpdGrp.Parameters["grpID"].Value = strGID;
                            cmdUpdGrp.Parameters["Amt"].Value = tAmt;
                            cmdUpdGrp.ExecuteNonQuery();
                        }
                    }
                }
                }
            }
            catch (Exception exp)
            { throw exp; }
        }
    }
}
