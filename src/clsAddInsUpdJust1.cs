/*
 * Sums the estimate's GorI 5 items, optionally adds a GST share, then works through the JstAddIns
 * rows in SNo order. Each add-in is computed on the running totals left by the rows before it, and
 * the results are written back to JstAddIns. insAddIns2Just1 creates head-total row 50, and
 * updAddIns2Just1 later copies the last stored AllTotal into it and into GlobalClass.Just_B, so
 * the calculation must run before that update for its figures to be current.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    class clsAddInsUpdJust1
    {
        string strCmd = "";
        double gstAllTotal;
        double gstSRTotal;
        /// <summary>
        /// Running totals shared by the methods: getSR_G_Round seeds them from the items, and each
        /// add-in row then advances them. They keep their values between calls on the same
        /// instance.
        /// </summary>
        double AllTotal;
        double SRTotal;

        clsAddInsInsUpd cInsUpd = new clsAddInsInsUpd();

        #region getSR_G_Round

        /// <summary>
        /// Reads the SR-only and all-item sums of OriginalAmount for GorI 5 over the open
        /// GlobalClass.cnEstCurrent connection. If no row matches, SUM yields DBNull and the field
        /// keeps its previous value, which is zero on a new instance.
        /// </summary>
        private void getSR_G_Round()
        {
            try
            {
                //Get SR total
                strCmd = "Select Sum(OriginalAmount) From EstItems Where GorI=5 and SrItem = 1 ";
               
                using (SqlCeCommand dCmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    object obj = dCmd.ExecuteScalar();

                    if (!obj.Equals(DBNull.Value))
                    {
                        SRTotal = Convert.ToDouble(obj);
                    }
                }

                //Get All Total
                strCmd = "Select Sum(OriginalAmount) From EstItems Where GorI=5 ";

                using (SqlCeCommand bCmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    object obj = bCmd.ExecuteScalar();

                    if (!obj.Equals(DBNull.Value))
                    {
                        AllTotal = Convert.ToDouble(obj);
                    }
                }

                //Calc 18 GST if Any ADDITIONS
                if (GlobalClass.GST18)
                {
                    // Example: AllTotal 1000 and SRTotal 400 give 63.30 and 25.32. AllTotal
                    // becomes 1025.32 with GST18onSR and 1063.30 without it, and SRTotal becomes
                    // 425.32 either way.
                    gstAllTotal = Math.Round(AllTotal * 0.0633, 2);
                    gstSRTotal = Math.Round(SRTotal * 0.0633, 2);

                    if (GlobalClass.GST18onSR)
                    {
                        AllTotal = AllTotal + gstSRTotal;
                    }
                    else
                    {
                        AllTotal = AllTotal + gstAllTotal;
                    }
                    SRTotal = SRTotal + gstSRTotal;
                }
            }
            catch (Exception expr)
            {
                throw expr;
            }
        }

        #endregion

        #region doCalcSumInAddIns1
        /// <summary>
        /// A zero Rate takes the row's fixed Amount; otherwise Rate is a percentage of SRTotal or
        /// AllTotal, chosen by OnSR. The same amount advances both totals, so add-ins compound:
        /// AllTotal 1000 with a 10% row gives 1100, then a -5% row adds -55 for 1045.
        /// </summary>
        public void doCalcSumInAddIns1()
        {
            double theRate = 0;
            double amt = 0;

            bool onSR = false;
            int rnd = 2;

            double SRAmount=0;
            double AllAmount = 0;
            double onAmount = 0;

            try
            {
                getSR_G_Round();

                strCmd = "Select * From JstAddIns Order By SNo";

                DataSet ds = new DataSet();

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    // The builder derives UPDATE commands from the SELECT, so da.Update can write
                    // the edited rows back.
                    using (SqlCeCommandBuilder cmdBuilder = new SqlCeCommandBuilder(da))
                    {
                        da.Fill(ds, "JstAddIns");

                        foreach (DataRow dr3 in ds.Tables[0].Rows)
                        {
                            theRate = Convert.ToDouble(dr3["Rate"]);
                            rnd = Convert.ToInt16(dr3["Round"]);
                            onSR = Convert.ToBoolean(dr3["OnSR"]);

                            if (theRate.Equals(0))
                            {
                                amt = Convert.ToDouble(dr3["Amount"]);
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
                                    amt = Math.Round(amt, rnd);

                                    onAmount = AllTotal;
                                }
                            }
                            SRAmount = amt;
                            AllAmount = amt;
                            SRTotal = SRTotal + SRAmount;
                            AllTotal = AllTotal + AllAmount;

                            dr3["SRAmount"] = SRAmount;
                            dr3["SRTotal"] = SRTotal;
                            dr3["AllAmount"] = AllAmount;
                            dr3["AllTotal"] = AllTotal;
                            // For a fixed-amount row, onAmount keeps the previous row's base, or
                            // zero for the first row.
                            dr3["OnAmount"] = onAmount;
                        }
                        da.Update(ds, "JstAddIns");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doSumInAddIns1");
            }
        }
        #endregion

        #region insAddIns2

        public void insAddIns2Just1()
        {
            try
            {
                cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99", "99999950", 50,0);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "insAddIns2Just1");

            }
        }
        #endregion

        #region updAddIns2Just1

        public void updAddIns2Just1()
        {
            try
            {
                strCmd = "SELECT * FROM JstAddIns Order By SNo";

                DataSet ds = new DataSet();

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    da.Fill(ds, "JstAddIns");

                    DataTable dataTable1 = ds.Tables[0];

                    // Only the last row's AllTotal survives the loop; in SNo order that is the
                    // final running total. With no rows, the field keeps its current value.
                    foreach (DataRow dr3 in dataTable1.Rows)
                    {
                        AllTotal = Convert.ToDouble(dr3["AllTotal"]);
                    }

                    cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999950", AllTotal, AllTotal, AllTotal, AllTotal, AllTotal, 50, "Total of ALL Items in the Estimate");

                    GlobalClass.Just_B = AllTotal;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updAddIns2Just1");

            }

        }
        #endregion
    }
}
