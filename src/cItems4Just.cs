/*
 * Maintains the Just flag on EstItems rows in the current estimate database and reports totals and
 * percentages for the flagged rows, all through GlobalClass.cnEstCurrent. ReCalcJust clears the
 * flag on every GorI = 5 row, then walks those rows from the largest OriginalAmount down. Before
 * each row it asks getJustPerc for the flagged share and calls adThis4Just while that share is
 * still within the limit. getJustTotal and getEstTotal4Just return the same three-slot array of
 * total, flagged amount and percentage, but sum a different column for the flagged rows.
 * getEstItems4Just reads the item list and updateEstItem4Just sets one row's flag by ID; every
 * method reports errors in a message box rather than throwing.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Esta14
{
    internal class cItems4Just
    {
        /// <summary>
        /// Returns the flagged share of the GorI = 5 OriginalAmount as a percentage rounded to two
        /// places. It re-queries the table on each call, so it sees flags that adThis4Just set
        /// moments earlier. E.g. a total of 1000 with 250 flagged gives 25.00.
        /// </summary>
        private double getJustPerc()
        {
            double perc = 0;
            try
            {
                string parmstr;
                Object estSum = 0, justSum = 0;
                double estAmt = 0, justAmt = 0;

                parmstr = "Select Sum(OriginalAmount) Amt FROM EstItems WHERE GorI = 5 ";
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(parmstr, GlobalClass.cnEstCurrent))
                {
                    estSum = cmd.ExecuteScalar();
                    // SUM over no matching rows yields DBNull rather than zero, so in that case
                    // the amount stays 0.
                    if (!estSum.Equals(DBNull.Value)) estAmt = Convert.ToDouble(estSum);

                    parmstr = "Select Sum(OriginalAmount) Amt FROM EstItems WHERE GorI = 5 " + " And Just = 1";
                    cmd.CommandText = parmstr;
                    justSum = cmd.ExecuteScalar();
                    if (!justSum.Equals(DBNull.Value)) justAmt = Convert.ToDouble(justSum);
                }
                // A zero total would divide by zero, so the percentage is left at 0 instead.
                if (estAmt != 0)
                {
                    perc = (justAmt / estAmt) * 100;
                    perc = Math.Round(perc, 2);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "getJustPerc");
            }
            return perc;
        }

        /// <summary>
        /// Returns [total OriginalAmount of the GorI = 5 rows, sum of JustAmount over the flagged
        /// ones, that sum as a percentage of the total]. E.g. 2000 and 450 give 22.5 in slot 2.
        /// </summary>
        public double[] getJustTotal()
        {
            double[] amts = new double[3];
            try
            {
                double estAmt = 0, est2Amt = 0, prc = 0; ;
                string parmstr;
                Object estSum, justSum;
                
                parmstr = "Select Sum(OriginalAmount) Amt FROM EstItems WHERE GorI = 5 ";
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(parmstr, GlobalClass.cnEstCurrent))
                {
                    estSum = cmd.ExecuteScalar();
                    if (!estSum.Equals(DBNull.Value)) estAmt = Convert.ToDouble(estSum.ToString());

                    parmstr = "Select Sum(JustAmount) Amt FROM EstItems WHERE GorI = 5 " + " And Just = 1";
                    cmd.CommandText = parmstr;
                    justSum = cmd.ExecuteScalar();
                    if (!justSum.Equals(DBNull.Value)) est2Amt = Convert.ToDouble(justSum);
                }
                if (estAmt != 0)
                {
                    prc = (est2Amt / estAmt) * 100;
                    prc = Math.Round(prc, 2);
                }
                // The slots are filled only after both queries succeed, so an error leaves the
                // whole array at zeros.
                amts[0] = estAmt;
                amts[1] = est2Amt;
                amts[2] = prc;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "getJustTotal");
            }
            return amts;
        }

        /// <summary>
        /// Same three-slot result as getJustTotal, but slot 1 sums OriginalAmount of the flagged
        /// rows, so slot 2 matches what getJustPerc computes.
        /// </summary>
        public double[] getEstTotal4Just()
        {
            double[] amts = new double[3];
            try
            {
                double estAmt = 0, est2Amt = 0, prc = 0; ;
                string parmstr;
                Object estSum, justSum;

                parmstr = "Select Sum(OriginalAmount) Amt FROM EstItems WHERE GorI = 5 ";
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(parmstr, GlobalClass.cnEstCurrent))
                {
                    estSum = cmd.ExecuteScalar();
                    if (!estSum.Equals(DBNull.Value)) estAmt = Convert.ToDouble(estSum.ToString());

                    parmstr = "Select Sum(OriginalAmount) Amt FROM EstItems WHERE GorI = 5 " + " And Just = 1";
                    cmd.CommandText = parmstr;
                    justSum = cmd.ExecuteScalar();
                    if (!justSum.Equals(DBNull.Value)) est2Amt = Convert.ToDouble(justSum);
                }
                if (estAmt != 0)
                {
                    prc = (est2Amt / estAmt) * 100;
                    prc = Math.Round(prc, 2);
                }
                amts[0] = estAmt;
                amts[1] = est2Amt;
                amts[2] = prc;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "getJustTotal");
            }
            return amts;
        }

        /// <summary>
        /// Greedy selection: after the flags are cleared, rows are visited largest first, and each
        /// is flagged only if the share flagged so far is at most maxPerc, so the last item taken
        /// can push the final share past maxPerc. E.g. amounts 500, 300 and 200 with maxPerc 60: 0
        /// &lt;= 60 flags 500 (50%), 50 &lt;= 60 flags 300 (80%), and 80 &gt; 60 skips 200.
        /// </summary>
        public void ReCalcJust(double maxPerc)
        {
            try
            {
                double perc = 0;
                // Clearing first makes the result depend only on maxPerc and the amounts, not on
                // earlier flags.
                string parmstr = "Update EstItems Set Just = 0 WHERE GorI = 5 ";
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(parmstr, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                    parmstr = "Select ItemId From EstItems WHERE GorI = 5 Order By OriginalAmount Desc";
                    cmd.CommandText = parmstr;
                    using (System.Data.SqlServerCe.SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Recomputed for every row because each adThis4Just call changes the
                            // flagged total.
                            perc = getJustPerc();
                            if (perc <= maxPerc)
                            {
                                string ItemId = dr["ItemId"].ToString();
                                adThis4Just(ItemId);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "ReCalcJust");
            }
        }

        /// <summary>
        /// Flags every EstItems row with this ItemID, with no GorI filter.
        /// </summary>
        public void adThis4Just(string ItemId)
        {
            try
            {
                string sqlext = "Update EstItems Set Just = 1 WHERE ItemID = @ItemId";
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(sqlext, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ItemID", ItemId);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "ReCalcJust");
            }
        }

        /// <summary>
        /// Returns the estimate's items with their Just flag; on error the empty table created here
        /// is returned.
        /// </summary>
        public DataTable getEstItems4Just()
        {
            DataTable dt = new DataTable();
            try
            {
                DataSet dset = new DataSet();
                int estId = GlobalClass.EstID;

                string qParm = "";
                qParm += "SELECT Just, ";
                // Either serial column is aliased SLNo, so callers read the same column name in
                // both modes.
                if (GlobalClass.Abc)
                {
                    qParm += "SLNoAbc SLNo, ";
                }
                else
                {
                    qParm += "SLNo, ";
                }
                qParm += "ItemId, EFDescr, Lead Lead, LeadUnit, NUnit, EUnit, Qty, OriginalPrice, OriginalAmount, Special, GorI, LeadType, ID ";
                qParm += "FROM EstItems ";
                // With shead set or order "O", GorI 1 rows are left out.
                if ((GlobalClass.shead) || (GlobalClass.Order.Equals("O")))
                {
                    qParm += " Where GorI > 1 And GorI <= 5 ";
                }
                else
                {
                    qParm += " Where GorI <= 5 ";
                }

                // Order "P" and the default both sort by the SortID column, while "O" uses the row
                // ID instead.
                if (GlobalClass.Order.Equals("P")) 
                {
                    qParm += " ORDER BY ItemNo, SortId";
                }
                else if (GlobalClass.Order.Equals("O"))
                {
                    qParm += " ORDER BY ItemNo, ID";
                }
                else
                {
                    qParm += " ORDER BY ItemNo, SortID";
                }
                using (System.Data.SqlServerCe.SqlCeDataAdapter da = new System.Data.SqlServerCe.SqlCeDataAdapter(qParm, GlobalClass.cnEstCurrent))
                {
                    da.Fill(dset);
                }
                // The adapter fills a single result set, which lands as the DataSet's first table.
                dt = dset.Tables[0];
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "getEstItems4Just");
            }
            return dt;
        }

        /// <summary>
        /// Sets one row's Just flag to bAnal, matching the row by its ID column rather than by
        /// ItemID.
        /// </summary>
        public void updateEstItem4Just(long rID, bool bAnal)
        {
            try
            {
                string qParm;
                qParm = "UPDATE EstItems SET Just = @Anal WHERE (ID = @rID)";
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(qParm, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("rID", rID);
                    cmd.Parameters.AddWithValue("Anal", bAnal);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "updateEstItem4Just");
            }
        }
    }
}
