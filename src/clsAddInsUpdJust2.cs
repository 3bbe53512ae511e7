using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Third justification footer, from the extra charge lines of JstExtras (clsJstExtras): rows
    /// GorI 51 to 60 of EstItems, which carry justified amounts only (updateJustItemHeads clears
    /// their OriginalAmount). Row 51 holds the justified total of the items, then each extra line
    /// takes two rows, its amount and the running total after it.
    /// </summary>
    class clsAddInsUpdJust2
    {
        string strCmd = "";
        clsAddInsInsUpd cInsUpd = new clsAddInsInsUpd();
        double JustTotal;

        /// <summary>
        /// The justified amount of the items marked for justification (CementItem = 1).
        /// </summary>
        private void getJustTotal()
        {
            JustTotal = 0;
            strCmd = "Select Sum(JustAmount) From EstItems Where GorI=5 And CementItem = 1 ";
            using (SqlCeCommand Cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
            {
                object objResult = Cmd.ExecuteScalar();
                if (!(objResult.Equals(System.DBNull.Value)))
                { JustTotal = Convert.ToDouble(objResult); }
            }
        }

        /// <summary>
        /// Rebuilds the empty footer rows: the total at 51, then 52 and 53 for the first extra
        /// line, 54 and 55 for the second, and so on. updAddIns2JstEx fills them.
        /// </summary>
        public void insAddIns2JstEx()
        {
            try
            {
                strCmd = "DELETE " + GlobalClass.tableEstItems + " Where GorI Between 51 And 60 ";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                { cmd.ExecuteNonQuery(); }

                cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99", "99999951", 51, 0);

                clsJstExtras cje = new clsJstExtras();
                DataTable dt = cje.getAddIns();
                int inext = 51;
                foreach (DataRow dr in dt.Rows)
                {
                    inext = inext + 1;
                    cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99", "999999" + inext.ToString(), inext, 0);
                    inext = inext + 1;
                    cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99", "999999" + inext.ToString(), inext, 0);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "insAddIns2JstEx");
            }
        }

        /// <summary>
        /// Works out the extra lines in SNo order on the running justified total: a line with a
        /// Rate is that percentage of the total so far, rounded to its Round digits, and its
        /// Amount is stored; a line with Rate 0 adds its fixed Amount. Example: from 10000, 10 %
        /// adds 1000, then a fixed 500 gives 11500.
        /// </summary>
        public void doCalcSumInJstEx()
        {
            try
            {
                getJustTotal();
                double running = JustTotal;

                strCmd = "Select * From JstExtras Order By SNo";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strCmd, GlobalClass.cnsEstCurrent))
                {
                    using (SqlCeCommandBuilder cmdBuilder = new SqlCeCommandBuilder(da))
                    {
                        da.Fill(ds, "JstExtras");
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            double rate = Convert.ToDouble(row["Rate"]);
                            double amt;
                            if (rate.Equals(0))
                            {
                                amt = Convert.ToDouble(row["Amount"]);
                            }
                            else
                            {
                                amt = Math.Round(running * rate * 0.01, Convert.ToInt16(row["Round"]));
                                row["Amount"] = amt;
                            }
                            running = running + amt;
                        }
                        da.Update(ds, "JstExtras");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doCalcSumInJstEx");
            }
        }

        /// <summary>
        /// Writes the amounts stored by doCalcSumInJstEx into the rows made by insAddIns2JstEx.
        /// </summary>
        public void updAddIns2JstEx()
        {
            try
            {
                getJustTotal();
                double running = JustTotal;
                cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999951", running, running, running, running, running, 51, "Total");

                clsJstExtras cje = new clsJstExtras();
                DataTable dt = cje.getAddIns();
                int inext = 51;
                foreach (DataRow dr in dt.Rows)
                {
                    double rate = Convert.ToDouble(dr["Rate"]);
                    double amt = Convert.ToDouble(dr["Amount"]);
                    string descr = dr["Descr"].ToString();
                    // A deduction reads "Less X @2%", an addition "Add X @10%".
                    if (!rate.Equals(0))
                    {
                        if (rate < 0)
                        { descr = "Less " + descr + " @" + Math.Abs(rate).ToString() + "% on " + running.ToString("N2"); }
                        else
                        { descr = "Add " + descr + " @" + rate.ToString() + "% on " + running.ToString("N2"); }
                    }
                    running = running + amt;

                    inext = inext + 1;
                    cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "999999" + inext.ToString(), amt, amt, amt, amt, amt, inext, descr);
                    inext = inext + 1;
                    cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "999999" + inext.ToString(), running, running, running, running, running, inext, "Total");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updAddIns2JstEx");
            }
        }
    }
}
