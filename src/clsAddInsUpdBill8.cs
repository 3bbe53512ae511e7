/*
 * Computes the amount of every add-in row in AgrAddIns for one bill column and saves the results
 * back. The base totals come from clsAddInsUpdBill9 and from two sums over the current SubID's
 * BillsItems, where colName is inserted into the SQL as the summed column. Rows are processed in
 * cType, then SNo, order. Each row is either a percentage of a running base or a fixed amount, and
 * it is rounded and then added to the bases, so later rows compound on earlier ones. On error a
 * message box is shown and nothing is saved.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Esta14
{
    class clsAddInsUpdBill8
    {
        private string strCmd = "";
        public void doCalcSumInAddIns(string colName)
        {
            double baseAmt = 0;
            double SrAmt = 0;
            double onAmt = 0;
            double Amt = 0;
            bool blnOnSr = false;
            int intRound = 2;
            int sNO = 0;
            int sType = 0;
            double y = 0;
            double x = 0;
            double SR1 = 0;
            double SRx = 0;
            double mySRTot = 0;
            double myAllTot = 0;
            try
            {
                clsAddInsUpdBill9 pp = new clsAddInsUpdBill9();
                var GrandTotalBase = pp.getBillGTotal(colName);
                var GrandTotalE = pp.getBillGTotalE(colName);

                // Both running totals start at the bill's grand total.
                mySRTot = GrandTotalBase;
                myAllTot = GrandTotalBase;

                // x sums the SR items only, while y sums all items with GorI 5 and ItemIn 1.
                x = getSRTotal(colName);
                y = getGTotal(colName);
                strCmd = "Select * From AgrAddIns Order By cType, SNo";

                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da))
                    {

                        da.Fill(ds, "AgrAddIns");
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            Amt = Convert.ToDouble(dr["Rate"]);
                            intRound = Convert.ToInt16(dr["Round"]);
                            blnOnSr = Convert.ToBoolean(dr["OnSR"]);
                            sNO = Convert.ToInt16(dr["SNO"]);
                            // The SNo 99 row, the Enhancement or Discount, takes a percentage of
                            // GrandTotalE. For example, 10000 at a rate of -5 gives -500.
                            if (sNO.Equals(99))
                            {
                                Amt = GrandTotalE * Amt * 0.01;
                                SR1 = GrandTotalE;
                            }

                            else
                            {
                                // A zero rate means the row's fixed Amount is used. SR1 then keeps
                                // the base of the previous row.
                                if (Amt.Equals(0))
                                {
                                    Amt = Convert.ToDouble(dr["Amount"]);
                                }
                                else
                                {
                                    // OnSR chooses the base. For example, a rate of 10 on a y of
                                    // 2000 gives 200.
                                    if (blnOnSr)
                                    {
                                        Amt = x * Amt * 0.01;
                                        SR1 = x;
                                    }
                                    else
                                    {
                                        Amt = y * Amt * 0.01;
                                        SR1 = y;
                                    }


                                }
                            }

                            // The amount is rounded to the row's Round digits and added to both x
                            // and y, so every later percentage row includes it.
                            Amt = Math.Round(Amt, intRound);
                            SrAmt = Amt;
                            onAmt = Amt;
                            x = x + SrAmt;
                            y = y + onAmt;
                            sType = Convert.ToInt16(dr["cType"]);
                            dr["SRAmount"] = SrAmt;
                            dr["AllAmount"] = onAmt;
                            dr["OnAmount"] = SR1;
                            mySRTot = mySRTot + SrAmt;
                            myAllTot = myAllTot + onAmt;
                            dr["SRTotal"] = mySRTot;
                            dr["AllTotal"] = myAllTot;
                            // After each cType 0 row, GrandTotalE becomes the running y, so a
                            // later SNo 99 row is computed on a total that includes those add-ins.
                            if (sType.Equals(0))
                            {
                                SRx = y;
                                GrandTotalE = SRx;
                            }

                        }
                        // The command builder writes every changed row back to AgrAddIns.
                        da.Update(ds, "AgrAddIns");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doCalcSumInAddIns");
            }
        }
        private double getSRTotal(string colName)
        {
            double Amt = 0;
            try
            {
                // Sums colName over SR items only. When no rows match, SUM returns DBNull and the
                // result stays 0.
                strCmd = "Select Sum(" + colName + ") From BillsItems Where SubID = " + GlobalClass.subID + " And GorI=5 and SrItem = 1 And ItemIn = 1";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {

                    Object ret = cmd.ExecuteScalar();
                    if (!ret.Equals(DBNull.Value))
                    {
                        Amt = Convert.ToDouble(ret);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Amt;

        }
        private double getGTotal(string colName)
        {
            double Amt = 0;
            try
            {
                // Uses the same filter as getSRTotal but without the SrItem condition, so all
                // items are summed.
                strCmd = "Select Sum(" + colName + ") From BillsItems Where SubID = " + GlobalClass.subID + " And  GorI=5  And ItemIn = 1";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    Object ret = cmd.ExecuteScalar();
                    if (!ret.Equals(DBNull.Value))
                    {
                        Amt = Convert.ToDouble(ret);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Amt;

        }


    }
}
