/*
 * Builds the add-in section of an estimate held in EstItems1 from the NitAddIns rows.
 * getSR_G_Round loads the MR, SR and all-item sums for GorI 5, plus the Say rounding from
 * EstNames, into shared fields. doCalcSumInAddIns then walks NitAddIns by cType and SNo, computing
 * each row on the running totals and storing amounts and totals back. insTotSay2Estimate and
 * insAddIns2Estimate create placeholder rows numbered 70 to 95, and updAddIns2Estimate fills them
 * from the stored values. The calculation must therefore run first, and insert and update must
 * number the rows identically so that their sub IDs match.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    class clsAddInsUpdNit
    {
        string strCmd = "";
        
        /// <summary>
        /// Running totals shared between methods: getSR_G_Round sets them from the items, and the
        /// calculation and update methods overwrite them as they walk NitAddIns.
        /// </summary>
        double AllTotal;
        double SRTotal;
        double MRTotal;
       
        /// <summary>
        /// Decimal places for the final Say amount, read from EstNames. A negative value goes to
        /// clsRoundAmt.doMinusRnd instead of Math.Round.
        /// </summary>
        int SayRound;

        clsAddInsInsUpd cInsUpd = new clsAddInsInsUpd();

        #region getSR_G_Round

        /// <summary>
        /// MR items have SrItem 0 and SR items have SrItem 1, while the all total has no SrItem
        /// filter. A DBNull sum leaves the field at its previous value.
        /// </summary>
        private void getSR_G_Round()
        {
            try
            {
                //Get MR Total
                strCmd = "Select Sum(OriginalAmount) From EstItems1 Where GorI=5 and SrItem = 0 ";
               
                using (SqlCeCommand cCmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    object obj = cCmd.ExecuteScalar();

                    if (!obj.Equals(DBNull.Value))
                    {
                        MRTotal = Convert.ToDouble(obj);
                    }
                }

                //Get SR total
                strCmd = "Select Sum(OriginalAmount) From EstItems1 Where GorI=5 and SrItem = 1 ";

                using (SqlCeCommand dCmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    object obj = dCmd.ExecuteScalar();

                    if (!obj.Equals(DBNull.Value))
                    {
                        SRTotal = Convert.ToDouble(obj);
                    }
                }

                //Get All Total
                strCmd = "Select Sum(OriginalAmount) From EstItems1 Where GorI=5 ";

                using (SqlCeCommand bCmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    object obj = bCmd.ExecuteScalar();

                    if (!obj.Equals(DBNull.Value))
                    {
                        AllTotal = Convert.ToDouble(obj);
                    }
                }


                // Master SayRoundx Rounding
                strCmd = "Select Round From EstNames";

                // ExecuteScalar returns the first column of the first EstNames row.
                using (SqlCeCommand hCmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    object obj = hCmd.ExecuteScalar();

                    SayRound = Convert.ToInt16(obj);
                }
            }
            catch (Exception expr)
            {
                throw expr;
            }
        }

        #endregion

        #region doCalcSumInAddIns
        public void doCalcSumInAddIns()
        {
            double theRate = 0;
            double amt = 0;

            bool onSR = false;
            bool onMR = false;
            int rnd = 2;
            int cType;

            double SRAmount=0;
            double AllAmount = 0;
            double onAmount = 0;

            // Snapshot base for cType 4 rows. It starts at the item totals and is refreshed only
            // after cType 0 rows, so cType 4 percentages ignore the amounts added by cTypes 1 to
            // 3.
            double FSSRTotal = 0;
            double FSAllTotal = 0;
            
            try
            {

                getSR_G_Round();

                FSSRTotal = SRTotal;
                FSAllTotal = AllTotal;

                strCmd = "Select * From NitAddIns Order By cType, SNo";

                DataSet ds2 = new DataSet();

                using (SqlCeDataAdapter da2 = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    using (SqlCeCommandBuilder cmdBuilder2 = new SqlCeCommandBuilder(da2))
                    {
                        da2.Fill(ds2, "NitAddIns");

                        foreach (DataRow dr3 in ds2.Tables[0].Rows)
                        {
                            theRate = Convert.ToDouble(dr3["Rate"]);
                            rnd = Convert.ToInt16(dr3["Round"]);
                            cType = Convert.ToInt16(dr3["cType"]);
                            onMR = Convert.ToBoolean(dr3["OnMR"]);
                            onSR = Convert.ToBoolean(dr3["OnSR"]);

                            if (theRate.Equals(0))
                            {
                                amt = Convert.ToDouble(dr3["Amount"]);
                            }
                            else
                            {
                                // Example: items total 1000. A cType 0 row at 10% adds 100, giving
                                // a total of 1100 and a snapshot of 1100. A cType 1 row at 5% adds
                                // 55, giving 1155. A cType 4 row at 2% then takes 22 of 1100,
                                // ending at 1177.
                                if (cType.Equals(4))//do on quotes only
                                {
                                    if (onSR)
                                    {
                                        amt = FSSRTotal * (theRate * 0.01);
                                        onAmount = FSSRTotal;
                                    }
                                    else
                                    {
                                        amt = FSAllTotal * (theRate * 0.01);
                                        onAmount = FSAllTotal;
                                    }
                                }
                                else
                                {
                                    if (onSR)
                                    {
                                        amt = SRTotal * (theRate * 0.01);

                                        onAmount = SRTotal;
                                    }
                                    else
                                    {
                                        amt = AllTotal * (theRate * 0.01);
                                        onAmount = AllTotal;
                                    }


                                    // OnMR overrides the base chosen above: the percentage is
                                    // taken of MRTotal, while onAmount is set to SRTotal.
                                    if (onMR)
                                    {
                                        amt = MRTotal * (theRate * 0.01);
                                        onAmount = SRTotal;
                                    }

                                }
                            }
                            // Every amount, fixed or percentage, is rounded to the row's Round
                            // decimals before it is added to both totals.
                            amt = Math.Round(amt, rnd);

                            SRAmount = amt;
                            AllAmount = amt;

                            SRTotal = SRTotal + SRAmount;
                            AllTotal = AllTotal + AllAmount;

                            dr3["SRAmount"] = SRAmount;
                            dr3["SRTotal"] = SRTotal;
                            dr3["AllAmount"] = AllAmount;
                            dr3["AllTotal"] = AllTotal;
                            dr3["OnAmount"] = onAmount;

            

                            // Because the snapshot is refreshed after the totals are updated, a
                            // cType 0 row's own amount joins the base for later cType 4 rows.
                            if (cType.Equals(0))
                            {
                                FSSRTotal = SRTotal;
                                FSAllTotal = AllTotal;
                            }
                        }
                        da2.Update(ds2, "NitAddIns");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doSumInAddIns");
            }
        }
        #endregion

        #region insAddIns2

        public void insAddIns2Estimate()
        {
            try
            {
                // Clears rows 71 to 90 left by a previous run. The Total (70) and Say (95) rows
                // from insTotSay2Estimate are kept.
                strCmd = "DELETE EstItems1 Where GorI Between 71 And 90";

                using (SqlCeCommand dCmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    dCmd.ExecuteNonQuery();
                }

                strCmd = "SELECT * FROM NitAddIns Order By cType, SNo";

                DataSet ds = new DataSet();

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    da.Fill(ds, "NitAddIns");

                    DataTable dataTable1 = ds.Tables[0];

                    long rowCount = dataTable1.Rows.Count;
                    int rowNo = 0;
                    // rowCount becomes 2n-1 for n add-in rows: each row gets an amount line, and
                    // each row except the last also gets a subtotal line. For n = 3 the numbers
                    // are 71/72, 73/74 and 75; ten rows reach 89.
                    rowCount = rowCount + rowCount - 1;


                    int j = 70;
                    string subID = "";
                    int Ctype = 0;

                    foreach (DataRow dr3 in dataTable1.Rows)
                    {
                        rowNo++;
                        j = 70 + rowNo;
                        // The sub ID is "999999" plus the row number, so 71 gives "99999971".
                        // updAddIns2Estimate rebuilds it the same way.
                        subID = "999999" + j.ToString();
                        Ctype = Convert.ToInt16(dr3["cType"]);

                        cInsUpd.insertSHeadTotal("EstItems1", GlobalClass.subID, "99", subID, j, Ctype);
                        if (rowNo < rowCount)
                        {
                            rowNo++;// move it ahead by two for the ns only so the row numbering will be bigger with 2 after Contingence
                            j = 70 + rowNo;// move it ahead by two for the ns only i think
                            subID = "999999" + j.ToString();// move it ahead by two for the ns only
                            cInsUpd.insertSHeadTotal("EstItems1", GlobalClass.subID, "99", subID, j, Ctype);
                        }
                    }
                    // The Grand Total row (90, type 9) is inserted only when NitAddIns has at
                    // least one row.
                    if (rowNo > 0)
                    {
                        cInsUpd.insertSHeadTotal("EstItems1", GlobalClass.subID, "99", "99999990", 90, 9);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "insAddIns2Estimate");
            }
        }

        /// <summary>
        /// Inserts the Total row (70, type 0) and the Say row (95, type 9) that bracket the add-in
        /// rows.
        /// </summary>
        public void insTotSay2Estimate()
        {
            try
            {
                cInsUpd.insertSHeadTotal("EstItems1", GlobalClass.subID, "99", "99999970", 70,0);
                cInsUpd.insertSHeadTotal("EstItems1", GlobalClass.subID, "99", "99999995", 95,9);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "insAddIns2Estimate");

            }
        }

        #endregion

        #region //updAddIns2
        /// <summary>
        /// Refreshes the item totals and writes them to Total row 70. It then copies each row's
        /// stored AllAmount and AllTotal, as left by doCalcSumInAddIns, into the rows made by
        /// insAddIns2Estimate, and finally writes the rounded Say row 95.
        /// </summary>
        public void updAddIns2Estimate()
        {
            double theRate = 0;
            bool onSR = false;
            string theRow;
            double AllAmount = 0;
            double onAmount = 0;

            try
            {
                getSR_G_Round();

                cInsUpd.updateSHeadTotal("EstItems1", GlobalClass.subID, "99999970", AllTotal, AllTotal, AllTotal, AllTotal, AllTotal, 70, "Total");
                // When no cType 0 row exists, this item total is the value that remains after the
                // loop.
                cInsUpd.updateTotAftCI(AllTotal);


                strCmd = "SELECT * FROM NitAddIns Order By cType, SNo";

                DataSet ds = new DataSet();
                int j = 70;
                string subID = "";
                int Ctype = 0;

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    da.Fill(ds, "NitAddIns");

                    DataTable dataTable1 = ds.Tables[0];

                    long rowCount = dataTable1.Rows.Count;
                    int rowNo = 0;
                    rowCount = rowCount + rowCount - 1;

                    foreach (DataRow dr3 in dataTable1.Rows)
                    {
                        rowNo++;
                        theRow = dr3["Descr"].ToString();
                        theRate = Convert.ToDouble(dr3["Rate"]);
                        onSR = Convert.ToBoolean(dr3["OnSR"]);
                        SRTotal = Convert.ToDouble(dr3["SRTotal"]);
                        AllAmount = Convert.ToDouble(dr3["AllAmount"]);
                        AllTotal = Convert.ToDouble(dr3["AllTotal"]);
                        onAmount = Convert.ToDouble(dr3["onAmount"]);
                        Ctype = Convert.ToInt16(dr3["cType"]);

                        double disType = Math.Abs(theRate);

                        j = 70 + rowNo;
                        subID = "999999" + j.ToString();

                        // Rows with a non-zero Rate get a generated label. A -5 rate on Descr "X"
                        // with base 1100 reads "Less X @5% on 1,100.00" in N2 format, and OnSR
                        // rows name the SR&DR total instead. Fixed-amount rows keep their Descr.
                        if (!theRate.Equals(0))
                        {
                            if (theRate < 0)
                            {
                                theRow = "Less " + theRow + " @" + disType.ToString() + "%";
                            }
                            else
                            {
                                theRow = "Add " + theRow + " @" + theRate.ToString() + "%";
                            }

                            if (onSR)
                            {
                                theRow = theRow + " on SR&DR Total " + onAmount.ToString("N2");
                            }
                            else
                            {
                                theRow = theRow + " on " + onAmount.ToString("N2");
                            }
                        }

                        cInsUpd.updateSHeadTotal("EstItems1", GlobalClass.subID, subID, AllAmount, AllAmount, AllAmount, AllAmount, AllAmount, j, theRow);

                        // Every row except the last is followed by a subtotal line showing the
                        // running AllTotal, matching the insert numbering.
                        if (rowNo < rowCount)
                        {
                            rowNo++;// move it ahead by two for the ns only so the row numbering will be bigger with 2 after Contingence
                            j = 70 + rowNo;// move it ahead by two for the ns only i think
                            subID = "999999" + j.ToString();// move it ahead by two for the ns only

                            cInsUpd.updateSHeadTotal("EstItems1", GlobalClass.subID, subID, AllTotal, AllTotal, AllTotal, AllTotal, AllTotal, j, "Total");
                        }

                        if (Ctype.Equals(0))//CI means after CI
                        {
                            cInsUpd.updateTotAftCI(AllTotal);
                        }

                        if (Ctype.Equals(1))//Contigency means after Contigency
                        {
                            cInsUpd.updateTotAftCont(AllTotal);
                        }

                        // The Grand Total row is rewritten on every pass, so it ends with the last
                        // row's AllTotal.
                        j = 90;
                        subID = "999999" + j.ToString();
                        cInsUpd.updateSHeadTotal("EstItems1", GlobalClass.subID, subID, AllTotal, AllTotal, AllTotal, AllTotal, AllTotal, j, "Grand Total");

                    }
                }
                {
                    clsRoundAmt rAmt = new clsRoundAmt();

                    // AllTotal is now the last row's total, or the item total if NitAddIns is
                    // empty. Math.Round rounds midpoints to even, so with SayRound 0 a value of
                    // 1234.5 becomes 1234; it throws above 15 digits.
                    if (SayRound < 0)
                    {
                        AllTotal = rAmt.doMinusRnd(AllTotal, SayRound);
                    }
                    else
                    {
                        AllTotal = Math.Round(AllTotal, SayRound);
                    }


                    j = 95;
                    subID = "999999" + j.ToString();
                    cInsUpd.updateSHeadTotal("EstItems1", GlobalClass.subID, subID, AllTotal, AllTotal, AllTotal, AllTotal, AllTotal, j, "Say");

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updAddIns2Estimate");
            }
        }
        #endregion

    }
}
