using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Esta14
{
    internal class cItems4Just
    {
        private double getJustPerc()
        {
            double junk = 0;
            try
            {
                string parmstr;
                Object estCount = 0, boqCount = 0;
                double estAmt = 0, boqAmt = 0;

                parmstr = "Select Sum(OriginalAmount) Amt FROM EstItems WHERE GorI = 5 ";
                using (System.Data.SqlServerCe.SqlCeCommand cn = new System.Data.SqlServerCe.SqlCeCommand(parmstr, GlobalClass.cnEstCurrent))
                {
                    estCount = cn.ExecuteScalar();
                    if (!estCount.Equals(DBNull.Value)) estAmt = Convert.ToDouble(estCount);

                    parmstr = "Select Sum(OriginalAmount) Amt FROM EstItems WHERE GorI = 5 " + " And Just = 1";
                    cn.CommandText = parmstr;
                    boqCount = cn.ExecuteScalar();
                    if (!boqCount.Equals(DBNull.Value)) boqAmt = Convert.ToDouble(boqCount);
                }
                if (estAmt != 0)
                {
                    junk = (boqAmt / estAmt) * 100;
                    junk = Math.Round(junk, 2);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "getJustPerc");
            }
            return junk;
        }

        public double[] getJustTotal()
        {
            double[] amts = new double[3];
            try
            {
                double estAmt = 0, est2Amt = 0, prc = 0; ;
                string parmstr;
                Object estCount, bothCount;
                
                parmstr = "Select Sum(OriginalAmount) Amt FROM EstItems WHERE GorI = 5 ";
                using (System.Data.SqlServerCe.SqlCeCommand cn = new System.Data.SqlServerCe.SqlCeCommand(parmstr, GlobalClass.cnEstCurrent))
                {
                    estCount = cn.ExecuteScalar();
                    if (!estCount.Equals(DBNull.Value)) estAmt = Convert.ToDouble(estCount.ToString());

                    parmstr = "Select Sum(JustAmount) Amt FROM EstItems WHERE GorI = 5 " + " And Just = 1";
                    cn.CommandText = parmstr;
                    bothCount = cn.ExecuteScalar();
                    if (!bothCount.Equals(DBNull.Value)) est2Amt = Convert.ToDouble(bothCount);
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

        public double[] getEstTotal4Just()
        {
            double[] amts = new double[3];
            try
            {
                double estAmt = 0, est2Amt = 0, prc = 0; ;
                string parmstr;
                Object estCount, bothCount;

                parmstr = "Select Sum(OriginalAmount) Amt FROM EstItems WHERE GorI = 5 ";
                using (System.Data.SqlServerCe.SqlCeCommand cn = new System.Data.SqlServerCe.SqlCeCommand(parmstr, GlobalClass.cnEstCurrent))
                {
                    estCount = cn.ExecuteScalar();
                    if (!estCount.Equals(DBNull.Value)) estAmt = Convert.ToDouble(estCount.ToString());

                    parmstr = "Select Sum(OriginalAmount) Amt FROM EstItems WHERE GorI = 5 " + " And Just = 1";
                    cn.CommandText = parmstr;
                    bothCount = cn.ExecuteScalar();
                    if (!bothCount.Equals(DBNull.Value)) est2Amt = Convert.ToDouble(bothCount);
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

        public void ReCalcJust(double maxPerc)
        {
            try
            {
                double junk = 0;
                string parmstr = "Update EstItems Set Just = 0 WHERE GorI = 5 ";
                using (System.Data.SqlServerCe.SqlCeCommand cn = new System.Data.SqlServerCe.SqlCeCommand(parmstr, GlobalClass.cnEstCurrent))
                {
                    cn.ExecuteNonQuery();
                    parmstr = "Select ItemId From EstItems WHERE GorI = 5 Order By OriginalAmount Desc";
                    cn.CommandText = parmstr;
                    using (System.Data.SqlServerCe.SqlCeDataReader dr = cn.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            junk = getJustPerc();
                            if (junk <= maxPerc)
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

        public void adThis4Just(string ItemId)
        {
            try
            {
                string sqlext = "Update EstItems Set Just = 1 WHERE ItemID = @ItemId";
                using (System.Data.SqlServerCe.SqlCeCommand cn = new System.Data.SqlServerCe.SqlCeCommand(sqlext, GlobalClass.cnEstCurrent))
                {
                    cn.Parameters.AddWithValue("ItemID", ItemId);
                    cn.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "ReCalcJust");
            }
        }

        public DataTable getEstItems4Just()
        {
            DataTable dt = new DataTable();
            try
            {
                DataSet dset = new DataSet();
                int estId = GlobalClass.EstID;

                string qParm = "";
                qParm += "SELECT Just, ";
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
                if ((GlobalClass.shead) || (GlobalClass.Order.Equals("O")))
                {
                    qParm += " Where GorI > 1 And GorI <= 5 ";
                }
                else
                {
                    qParm += " Where GorI <= 5 ";
                }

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
                dt = dset.Tables[0];
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "getEstItems4Just");
            }
            return dt;
        }

        public void updateEstItem4Just(long rID, bool bAnal)
        {
            try
            {
                string qParm;
                qParm = "UPDATE EstItems SET Just = @Anal WHERE (ID = @rID)";
                using (System.Data.SqlServerCe.SqlCeCommand cn = new System.Data.SqlServerCe.SqlCeCommand(qParm, GlobalClass.cnEstCurrent))
                {
                    cn.Parameters.AddWithValue("rID", rID);
                    cn.Parameters.AddWithValue("Anal", bAnal);
                    cn.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "updateEstItem4Just");
            }
        }
    }
}
