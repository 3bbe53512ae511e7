/*
 * Applies an agreement's add-ins (fixed amounts or percentages) to the estimate totals and writes
 * them as extra rows in the estimate items table. getSR_G_Round loads two base sums from EstItems
 * rows with GorI = 5 into the shared SRTotal and AllTotal fields. doCalcSumInAddIns walks
 * AgrAddIns in SNo order, adds each add-in to both running totals and saves the amounts back to
 * AgrAddIns. insAddIns2Agr recopies the add-ins from EstAddIns and creates empty item rows for
 * them. updAddIns2Agr then fills those rows from the stored AgrAddIns columns, so
 * doCalcSumInAddIns must have run first for the text and figures to be current.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Esta14
{
    class clsAddInsUpdAgr
    {
        /// <summary>
        /// Shared by every method here and reassigned before each command is built.
        /// </summary>
        string strCmd="";

        clsAddInsInsUpd cInsUpd = new clsAddInsInsUpd();

        /// <summary>
        /// Running totals: getSR_G_Round loads them, and doCalcSumInAddIns adds each add-in to them
        /// in turn.
        /// </summary>
        double AllTotal;
        double SRTotal;

        /// <summary>
        /// Uses AgreedAmount when GlobalClass.itemRate is set and OriginalAmount otherwise. SRTotal
        /// sums only the SrItem = 1 rows, while AllTotal sums every GorI = 5 row. If a sum comes
        /// back as DBNull, the field keeps the value it already had.
        /// </summary>
        void getSR_G_Round()
        {
            try
            {
                strCmd = "Select Sum(OriginalAmount) From EstItems Where GorI=5 and SrItem = 1 ";
                if (GlobalClass.itemRate)
                {
                    strCmd = "Select Sum(AgreedAmount) From EstItems Where GorI=5 and SrItem = 1 ";
                }
                object res;
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    res = cmd.ExecuteScalar();
                    if (!res.Equals(System.DBNull.Value))
                    {
                        SRTotal = Convert.ToDouble(res);
                    }
                }
                strCmd = "Select Sum(OriginalAmount) From EstItems Where GorI=5 ";
                if (GlobalClass.itemRate)
                {
                    strCmd = "Select Sum(AgreedAmount) From EstItems Where GorI=5 ";
                }
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    res = cmd.ExecuteScalar();
                    if (!res.Equals(System.DBNull.Value))
                    {
                        AllTotal = Convert.ToDouble(res);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void doCalcSumInAddIns()
        {
            double Rate=0;

            bool onSR=false;

            int round=2;
            double AmtToUse=0;

            double sAmt = 0;
            double aAmt = 0;
            double bAmt = 0;

            try
            {
                getSR_G_Round();

                // SNo order matters because each percentage is taken on totals that already
                // include the earlier add-ins.
                strCmd = "Select * From AgrAddIns Order By SNo";

                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da))
                {
                    da.Fill(ds, "AgrAddIns");
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        Rate = Convert.ToDouble(dr["Rate"]);
                        round = Convert.ToInt16(dr["Round"]);
                        onSR = Convert.ToBoolean(dr["OnSR"]);

                        // A zero Rate means a fixed Amount. bAmt is not reset here, so OnAmount
                        // repeats the base of the last percentage row, or 0 if there was none.
                        if (Rate.Equals(0))
                        {
                            AmtToUse = Convert.ToDouble(dr["Amount"]);
                        }
                        else
                        {
                            if (onSR)
                            {
                                // For example, SRTotal 10000 at Rate 5 gives 500, and at Rate -2
                                // gives -200, which is a deduction.
                                AmtToUse = SRTotal * Rate * 0.01;
                                bAmt = SRTotal;
                            }
                            else
                            {
                                AmtToUse = AllTotal * Rate * 0.01;
                                bAmt = AllTotal;
                            }
                        }
                        // The row's Round column sets the number of decimals, so with 2 the value
                        // 123.456 becomes 123.46.
                        AmtToUse = Math.Round(AmtToUse, round);

                        sAmt = AmtToUse;
                        aAmt = AmtToUse;

                        // Both totals grow by the same amount, so an OnSR add-in also raises
                        // AllTotal, and later non-SR add-ins are taken on that larger figure.
                        SRTotal = SRTotal + sAmt;
                        AllTotal = AllTotal + aAmt;

                        dr["SRAmount"] = sAmt;
                        dr["SRTotal"] = SRTotal;
                        dr["AllAmount"] = aAmt;
                        dr["AllTotal"] = AllTotal;
                        dr["OnAmount"] = bAmt;

                    }
                    // The command builder writes the changed computed columns back to AgrAddIns.
                    da.Update(ds, "AgrAddIns");
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user rather than rethrown, so the caller carries on.
                MessageBox.Show(ex.Message, "doSumInAddIns");
            }
        }

        void copyAllFromEstAddIns()
        {
            try
            {
                // Only the input columns are copied. SRAmount, SRTotal, AllAmount, AllTotal and
                // OnAmount are filled later by doCalcSumInAddIns.
                strCmd = "DELETE AgrAddIns ";

                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();

                    strCmd = "Insert Into AgrAddIns(SNo, Descr, Amount, Rate, OnSR, Round) "
                        + "Select SNo, Descr, Amount, Rate, OnSR, Round "
                        + "From EstAddIns Where cType = 0 ";

                    cmd.CommandText = strCmd;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void insAddIns2Agr()
        {
            try
            {
                copyAllFromEstAddIns();

                // Rows with GorI 9 to 19 hold the base total row plus one pair of rows per add-in,
                // so they are removed before being rebuilt.
                strCmd = "DELETE " + GlobalClass.tableEstItems + " Where GorI Between 9 And 19 ";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }

                // Group 9, sort "99999909" is the base total row that sits before the add-in
                // pairs.
                cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99", "99999909", 9, 0);

                int cnt = 0;

                strCmd = "SELECT * FROM AgrAddIns Order By SNo";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    da.Fill(ds, "AgrAddIns");

                    DataTable dt = ds.Tables[0];

                    int groupID = 0;
                    string sortID = "";
                    foreach (DataRow dr in dt.Rows)
                    {
                        cnt++;
                        // The first add-in gets an amount row (cnt 1 gives group 10, sort
                        // "99999910") and a running total row (group 11, sort "99999911"). The
                        // second add-in gets groups 12 and 13, and so on.
                        groupID = 9 + cnt;
                        sortID = "999999" + groupID.ToString();
                        cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99", sortID, groupID, 0);

                        cnt++;
                        groupID = 9 + cnt;
                        sortID = "999999" + groupID.ToString();
                        cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99", sortID, groupID, 0);

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "insAddIns2Just");
            }
        }

        public void updAddIns2Agr()
        {
            double Rate=0;

            bool onSR=false;
            string desc="";

            double amt = 0;
            double anotherAmt = 0;

            try
            {
                // Get SR, ALL Total

                getSR_G_Round();

                // The base total row gets AllTotal in all five amount columns. AgreedAfterCI is
                // also set here, so it holds this value when there are no add-ins.
                cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999909", AllTotal, AllTotal, AllTotal, AllTotal, AllTotal, 9, "Total");
                GlobalClass.AgreedAfterCI = AllTotal;

                strCmd = "SELECT * FROM AgrAddIns Order By SNo";
                DataSet ds = new DataSet();
                int groupID = 9;
                string sortID = "";

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    da.Fill(ds, "AgrAddIns");

                    DataTable dt = ds.Tables[0];
                    int cnt = 0;

                    foreach (DataRow dr in dt.Rows)
                    {
                        cnt = cnt + 1;
                        desc = dr["Descr"].ToString();
                        Rate = Convert.ToDouble(dr["Rate"]);
                        onSR = Convert.ToBoolean(dr["OnSR"]);
                        // These values come from the columns doCalcSumInAddIns stored; nothing is
                        // recomputed here.
                        SRTotal = Convert.ToDouble(dr["SRTotal"]);
                        amt = Convert.ToDouble(dr["AllAmount"]);
                        AllTotal = Convert.ToDouble(dr["AllTotal"]);
                        anotherAmt = Convert.ToDouble(dr["onAmount"]);

                        double absRate;
                        absRate = Math.Abs(Rate);

                        // cnt steps the same way as in insAddIns2Agr, so these sort IDs match the
                        // rows inserted there.
                        groupID = 9 + cnt;
                        sortID = "999999" + groupID.ToString();

                        // Percentage rows get a built-up description. For example, Descr
                        // "Contingency", Rate -2, OnSR false and OnAmount 10000 give "Less
                        // Contingency @2% on 10,000.00". Fixed rows keep the plain Descr.
                        if (!Rate.Equals(0))
                        {
                            if (Rate < 0)
                            {
                                desc = "Less " + desc + " @" + absRate.ToString() + "%";
                            }
                            else
                            {
                                desc = "Add " + desc + " @" + Rate.ToString() + "%";
                            }
                            if (onSR)
                            {
                                desc = desc + " on SR&DR Total " + anotherAmt.ToString("N2");
                            }
                            else
                            {
                                desc = desc + " on " + anotherAmt.ToString("N2");
                            }
                        }

                        // The first row of the pair shows this add-in's own amount.
                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, sortID, amt, amt, amt, amt, amt, groupID, desc);

                        cnt = cnt + 1;
                        groupID = 9 + cnt;
                        sortID = "999999" + groupID.ToString();

                        // The second row of the pair shows the running total after this add-in.
                        // AgreedAfterCI therefore ends as the last add-in's AllTotal.
                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, sortID, AllTotal, AllTotal, AllTotal, AllTotal, AllTotal, groupID, "Total");
                        GlobalClass.AgreedAfterCI = AllTotal;
                    }
                }
            }
            catch (Exception ex)
            {
                // As with the other public methods, the error is shown and not rethrown.
                MessageBox.Show(ex.Message, "updAddIns2Just");
            }
        }

    }
}
