/*
 * Builds the add-in section of a justification. Add-in definitions are copied from EstAddIns into
 * JstAddIns, and subhead rows are laid out in the estimate items table from GorI 20 upward.
 * Amounts and running totals are computed from the GorI 5 item sums and then written into those
 * rows. The working order is insAddIns2Just, then doCalcSumInAddIns, then updAddIns2Just, because
 * the last one reads JstAddIns columns that only the calculation fills. The total fields are
 * shared between methods, and each calculation reloads them first through getSR_G_Round. Commands
 * run on GlobalClass.cnEstCurrent, which must already be open.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data;

namespace Esta14
{
    class clsAddInsUpdJust
    {
        string strCmd = "";
        clsAddInsInsUpd cInsUpd = new clsAddInsInsUpd();

        double gstAllTotal, gstSRTotal;
        double AllTotalWOGst, SRTotalWOGst;

        public void delAllJustFooter()
        {
            try
            {
                // This keeps the GorI 20 total row and removes only rows 21 to 60, whereas
                // insAddIns2Just clears row 20 as well.
                string strCmd = "DELETE " + GlobalClass.tableEstItems + " Where GorI Between 21 And 60 ";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                { cmd.ExecuteNonQuery(); }
            }
            catch (Exception e) { throw e; }
        }

        double AllTotal, SRTotal, JustTotal;

        /// <summary>
        /// Loads the base sums from the GorI 5 item rows. With bJust set, only CementItem rows are
        /// counted. A null sum, from no matching rows, leaves the field at zero.
        /// </summary>
        void getSR_G_Round(bool bJust)
        {
            try
            {
                // Resetting first means a sum over no rows, which returns DBNull, leaves zero
                // rather than the previous call's value.
                JustTotal = 0; SRTotal = 0; AllTotal = 0;
                // JustTotal is always limited to CementItem rows, whatever bJust is. These queries
                // name EstItems directly rather than GlobalClass.tableEstItems.
                strCmd = "Select Sum(JustAmount) From EstItems Where GorI=5 And CementItem = 1 ";
                using (SqlCeCommand Cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    object objResult = Cmd.ExecuteScalar();
                    if (!(objResult.Equals(System.DBNull.Value)))
                    { JustTotal = Convert.ToDouble(objResult); }
                }

                strCmd = "Select Sum(OriginalAmount) From EstItems Where GorI=5 and SrItem = 1 ";
                if (bJust)
                { strCmd += " And CementItem = 1 "; }
                using (SqlCeCommand Cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    object objResult = Cmd.ExecuteScalar();
                    if (!(objResult.Equals(System.DBNull.Value)))
                    { SRTotal = Convert.ToDouble(objResult); }
                }

                strCmd = "Select Sum(OriginalAmount) From EstItems Where GorI=5 ";
                if (bJust)
                { strCmd += " And CementItem = 1 "; }
                using (SqlCeCommand Cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    object objResult = Cmd.ExecuteScalar();
                    if (!(objResult.Equals(System.DBNull.Value)))
                    { AllTotal = Convert.ToDouble(objResult); }
                }

                // The factor 0.0633 is the 6.33% named in updAddIns2Just's descriptions. Pre-GST
                // totals are saved first for the GST rows. Example: AllTotal 10000 and SRTotal
                // 8000 give gstAllTotal 633 and gstSRTotal 506.40. SRTotal becomes 8506.40, and
                // AllTotal becomes 10506.40 with GST18onSR set, otherwise 10633. Without GST18 the
                // saved fields keep older values, but updAddIns2Just only reads them when GST18 is
                // set.
                if (GlobalClass.GST18)
                {
                    SRTotalWOGst = SRTotal;
                    AllTotalWOGst = AllTotal;

                    gstAllTotal = Math.Round(AllTotal * 0.0633, 2);
                    gstSRTotal = Math.Round(SRTotal * 0.0633, 2);

                    if (GlobalClass.GST18onSR)
                    { AllTotal = AllTotal + gstSRTotal; }
                    else
                    { AllTotal = AllTotal + gstAllTotal; }
                    SRTotal = SRTotal + gstSRTotal;
                }
                
            }
            catch (Exception e) { throw e; }
        }

        public void doCalcSumInAddIns()
        {
            double Rate = 0, AddAmount = 0;
            bool sOnSR = false;
            Int16 iRound = 2;
            double SRAmount = 0, OriginalAmount = 0;
            double On_Amount = 0;

            // Errors are shown in a message box rather than thrown, so callers go on with whatever
            // JstAddIns already holds.
            try
            {
                getSR_G_Round(true);

                strCmd = "Select * From JstAddIns Order By SNo";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter dAdapter = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    using (SqlCeCommandBuilder cmdBuilder = new SqlCeCommandBuilder(dAdapter))
                    {
                        dAdapter.Fill(ds, "JstAddIns");
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            Rate = Convert.ToDouble(row["Rate"]);
                            iRound = Convert.ToInt16(row["Round"]);
                            sOnSR = Convert.ToBoolean(row["OnSR"]);

                            // A zero rate uses the row's fixed Amount; otherwise the rate is a
                            // percentage of the running SR or all total. Example: AllTotal 10000,
                            // a 10% row adds 1000 giving 11000, then a -5% row adds -550 giving
                            // 10450.
                            if (Rate.Equals(0))
                            { AddAmount = Convert.ToDouble(row["Amount"]); }
                            else if (sOnSR)
                            { AddAmount = SRTotal * Rate * 0.01; On_Amount = SRTotal; }
                            else
                            { AddAmount = AllTotal * Rate * 0.01; On_Amount = AllTotal; }

                            // The Round column sets the decimals. Each amount is added to both
                            // running totals even when it was computed on only one of them, so
                            // later percentages include earlier add-ins.
                            AddAmount = Math.Round(AddAmount, iRound);

                            SRAmount = AddAmount;
                            OriginalAmount = AddAmount;

                            SRTotal = SRTotal + SRAmount;
                            AllTotal = AllTotal + OriginalAmount;

                            row["SRAmount"] = SRAmount;
                            row["SRTotal"] = SRTotal;
                            row["AllAmount"] = OriginalAmount;
                            row["AllTotal"] = AllTotal;
                            row["OnAmount"] = On_Amount;
                        }
                        // Writes the computed columns back through the UPDATE that the command
                        // builder generates from the SELECT.
                        dAdapter.Update(ds, "JstAddIns");
                    }
                }

            }
            catch (Exception e) { MessageBox.Show(e.Message, "doSumInAddIns"); }
        }

        void copyAllFromEstAddIns()
        {
            try
            {
                // Clearing first stops repeated runs from duplicating rows. Only cType 0 rows are
                // copied, and the computed columns stay unset until doCalcSumInAddIns fills them.
                string strCmd = "DELETE JstAddIns ";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();

                    strCmd = "Insert Into JstAddIns(SNo, Descr, Amount, Rate, OnSR, Round) ";
                    strCmd += "Select SNo, Descr, Amount, Rate, OnSR, Round From EstAddIns Where cType = 0 ";
                    cmd.CommandText = strCmd;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e) { throw e; }
        }

        public void insAddIns2Just()
        {
            try
            {
                copyAllFromEstAddIns();

                // This removes earlier add-in rows, including the GorI 20 total, before
                // re-creating them.
                string strCmd = "DELETE " + GlobalClass.tableEstItems + " Where GorI Between 20 And 60 ";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                { cmd.ExecuteNonQuery(); }

                cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99", "99999920", 20, 0);

                strCmd = "SELECT * FROM JstAddIns Order By SNo";

                DataSet ds = new DataSet();
                using (SqlCeDataAdapter dAdapter = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    dAdapter.Fill(ds, "JstAddIns");
                    DataTable dt = ds.Tables[0];
                    long lcount = dt.Rows.Count;
                    int j = 0;

                    lcount = lcount + (lcount - 1);
                    int inext = 20;
                    string sortID = "";

                    // Each add-in gets two rows, an amount row and a total row. With two add-ins
                    // this inserts sort keys 99999921 to 99999924 with GorI 21 to 24.
                    foreach (DataRow dr in dt.Rows)
                    {
                        j = j + 1;
                        inext = 20 + j;
                        sortID = "999999" + inext.ToString();
                        cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99", sortID, inext, 0);

                        j = j + 1;

                        inext = 20 + j;
                        sortID = "999999" + inext.ToString();
                        cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99", sortID, inext, 0);
                    }
                }

            }
            catch (Exception e) { MessageBox.Show(e.Message, "insAddIns2Just"); }
        }

        public void updAddIns2Just()
        {
            double Rate = 0;
            bool sOnSR = false;
            string sAddDescription = "";

            double AddAmount = 0, SROnAmount = 0, toRound = 0;

            try
            {
                getSR_G_Round(true);

                string sOnAmount = "";

                // With GST18 set, rows 18 and 19 are created if missing. Row 18 gets the pre-GST
                // total and row 19 the GST amount, computed on the SR total when GST18onSR is set,
                // otherwise on the all total. Without GST18 both rows are deleted.
                if (GlobalClass.GST18)
                {
                    if (!cInsUpd.sheadExists(GlobalClass.tableEstItems, GlobalClass.subID, "99999918"))
                    {
                        cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99", "99999918", 18, 0);
                    }
                    if (!cInsUpd.sheadExists(GlobalClass.tableEstItems, GlobalClass.subID, "99999919"))
                    {
                        cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99", "99999919", 19, 0);
                    }
                    if (GlobalClass.GST18onSR)
                    {
                        sOnAmount = "Add for revised GST @18% in place of 12% ie 6.33% on SR&DR Total " + SRTotalWOGst.ToString();

                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999918", AllTotalWOGst, JustTotal, AllTotalWOGst, AllTotalWOGst, AllTotalWOGst, 18, "Total");
                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999919", gstSRTotal, 0, gstSRTotal, gstSRTotal, gstSRTotal, 19, sOnAmount);
                    }
                    else
                    {
                        sOnAmount = "Add for revised GST @18% in place of 12% ie 6.33% on " + AllTotalWOGst.ToString();

                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999918", AllTotalWOGst, JustTotal, AllTotalWOGst, AllTotalWOGst, AllTotalWOGst, 18, "Total");
                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999919", gstAllTotal, 0, gstAllTotal, gstAllTotal, gstAllTotal, 19, sOnAmount);
                    }
                }
                else
                {
                    cInsUpd.sheadDelete(GlobalClass.tableEstItems, GlobalClass.subID, "99999918");
                    cInsUpd.sheadDelete(GlobalClass.tableEstItems, GlobalClass.subID, "99999919");
                }

                // These globals take the base totals and are visible outside this class. Just_A is
                // moved on in the loop below to each total row's value.
                GlobalClass.Just_J = JustTotal; GlobalClass.Just_A = AllTotal;

                // Row 20 carries the base total, which already includes GST when GST18 is set.
                cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999920", AllTotal, JustTotal, AllTotal, AllTotal, AllTotal, 20, "Total");

                strCmd = "SELECT * FROM JstAddIns Order By SNo";
                
                DataSet ds = new DataSet();
                int iNext = 20; string sContent = "";
                using (SqlCeDataAdapter dAdapter = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    dAdapter.Fill(ds, "JstAddIns");
                    DataTable dt = ds.Tables[0];
                    long lcount = dt.Rows.Count;
                    int j = 0;

                    lcount = lcount + (lcount - 1);

                    foreach (DataRow dr in dt.Rows)
                    {
                        j = j + 1;

                        sAddDescription = dr["Descr"].ToString();

                        Rate = Convert.ToDouble(dr["Rate"]);
                        sOnSR = Convert.ToBoolean(dr["OnSR"]);
                        // Values are read back as doCalcSumInAddIns stored them rather than
                        // recomputed, overwriting the shared fields. A DBNull in these columns
                        // would make Convert throw, which is why the calculation must run first.
                        SRTotal = Convert.ToDouble(dr["SRTotal"]);
                        AddAmount = Convert.ToDouble(dr["AllAmount"]);
                        AllTotal = Convert.ToDouble(dr["AllTotal"]);
                        SROnAmount = Convert.ToDouble(dr["onAmount"]);
 
                        toRound = Math.Abs(Rate);

                        iNext = 20 + j;
                        sContent = "999999" + iNext.ToString();

                        // Percentage rows get a generated description. Example: Descr
                        // "Contingencies", Rate -5, not on SR, onAmount 11000 gives "Less
                        // Contingencies @5% on " followed by 11000 in N2 format. Fixed-amount rows
                        // keep their plain Descr.
                        if (!Rate.Equals(0))
                        {
                            if (Rate < 0)
                            { sAddDescription = "Less " + sAddDescription + " @" + toRound.ToString() + "%"; }
                            else
                            { sAddDescription = "Add " + sAddDescription + " @" + Rate.ToString() + "%"; }

                            if (sOnSR)
                            { sAddDescription = sAddDescription + " on SR&DR Total " + SROnAmount.ToString("N2"); }
                            else
                            { sAddDescription = sAddDescription + " on " + SROnAmount.ToString("N2"); }
                        }

                        // The amount row sits at an odd offset from 20 and the running total at
                        // the next even one, matching the rows insAddIns2Just created.
                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, sContent, AddAmount, AddAmount, AddAmount, AddAmount, AddAmount, iNext, sAddDescription);

                        j = j + 1;
                        iNext = 20 + j;
                        sContent = "999999" + iNext.ToString();

                        cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, sContent, AllTotal, AllTotal, AllTotal, AllTotal, AllTotal, iNext, "Total");
                        // After the loop Just_A holds the last add-in's running total, or the base
                        // AllTotal when JstAddIns is empty.
                        GlobalClass.Just_A = AllTotal;
                    }
                }
            }
            catch (Exception e) { MessageBox.Show(e.Message, "updAddIns2Just"); }
        }
    }
}
