/*
 * Reads and writes the current estimate's SQL Server Compact database through
 * GlobalClass.cnEstCurrent, moving the rank-1 tenderer's quoted rates into the estimate's items.
 * doUpdateLowest drives the main flow: it loads the tenderer's ID and display name into the two
 * fields, fills per-item rates either from that tenderer's own item rates or from a percentage,
 * stores the name in EstNames, and then recomputes per-item percentage differences. Item rows are
 * grouped by GorI: rows with GorI 5 receive rates, and the row with GorI 70 holds the totals that
 * updtTotalQuotAmtPerc fills. Most methods catch their own exceptions and show them in a message
 * box titled with the method name, so a failure inside one of them does not abort its caller.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;

namespace Esta14
{
    /// <summary>
    /// Holds no connection of its own; every query runs on the shared GlobalClass.cnEstCurrent.
    /// </summary>
    internal class cLowestQuoted
    {
        /// <summary>
        /// Display name of the rank-1 tenderer, set by getLowestIDnName and written to EstNames by
        /// doUpdateLowest.
        /// </summary>
        private string contName = "";
        /// <summary>
        /// ID of the rank-1 tenderer; it stays 0 if no Tenderer row has Rank 1.
        /// </summary>
        private long contrID;

        /// <summary>
        /// ExecuteScalar returns the first row's Tenderer value; a database null becomes an empty
        /// string, and if EstNames has no rows the ToString call throws, so the handler shows the
        /// error and an empty string is returned.
        /// </summary>
        public string getTName()
        {
            string tName = "";
            try
            {
                string sqlst = "Select Tenderer From EstNames";
                using (SqlCeCommand cTen_com = new SqlCeCommand(sqlst, GlobalClass.cnEstCurrent))
                {
                    tName = cTen_com.ExecuteScalar().ToString();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "getTName");
            }
            return tName;
        }

        /// <summary>
        /// Joins items to their estimate names and fills a table named vLowestQuoted; on any error
        /// the message is shown and the returned DataSet has no tables.
        /// </summary>
        public DataSet getEstLowestQuoted(long estID, byte sHead)
        {
            DataSet ds = new DataSet();
            try
            {
                string sqlst = "";

                sqlst += "SELECT N.EstID, N.EstName, N.EstDesc, I.ItemId, I.SLNo, ";
                sqlst += "I.EFDescr Descr, I.NUnit, I.EUnit, Cast(I.Qty As nVarChar) Qty, I.OriginalPrice, I.OriginalAmount, i.AhrAlrJustRate JustPrice, i.AhrAlrJustAmount JustAmount, ";
                sqlst += "I.QuotPrice, I.QuotAmount, I.L1Rate, I.SortId, I.Special, I.GorI, I.Lead, I.LeadUnit ";
                sqlst += "FROM EstItems AS I INNER JOIN EstNames AS N ON I.EstID = N.EstID ";

                // Whether GorI 1 rows are listed depends only on GlobalClass.shead: they are left
                // out when it is true.
                if (GlobalClass.shead)
                {
                    sqlst += " Where I.GorI in (2,3,4,5,70) ";
                }
                else
                {
                    sqlst += " Where I.GorI in (1,2,3,4,5,70) ";
                }
                sqlst += " Order By I.ItemNo, I.SortID";

                using (SqlCeDataAdapter estItem_adap = new SqlCeDataAdapter(sqlst, GlobalClass.cnEstCurrent))
                {
                    estItem_adap.Fill(ds, "vLowestQuoted");
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "getEstLowestQuoted");
            }
            return ds;
        }

        /// <summary>
        /// The order matters: the fields must be loaded first because both branches use contrID,
        /// and updateLowestPerc runs last because it reads the QuotPrice and AhrAlrJustRate values
        /// that the earlier steps write.
        /// </summary>
        public void doUpdateLowest()
        {
            try
            {
                getLowestIDnName();
                if (GlobalClass.basedOn == "A")
                {
                    if (GlobalClass.itemRate)
                    {
                        copyContrRates(contrID);
                    }
                    else
                    {
                        getContrPercRates(contrID);
                    }

                    updateLowestRateByJustRate();
                }
                else
                {
                    // GlobalClass.perc is passed unchanged as the multiplier here, whereas
                    // getContrPercRates first turns a tenderer's percentage into a multiplier.
                    updateLowestRateByPerc(GlobalClass.perc);
                }
                updateLowestName(contName);
                updateLowestPerc();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "doUpdateLowest");
            }
        }

        /// <summary>
        /// If several tenderers have Rank 1, the last row read wins; if there are none, both fields
        /// keep their earlier values.
        /// </summary>
        private void getLowestIDnName()
        {
            try
            {
                string slct = "Select ID, Name, Perc From Tenderer Where Rank = 1";
                using (SqlCeCommand tend = new SqlCeCommand(slct, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataReader tRead = tend.ExecuteReader())
                    {
                        while (tRead.Read())
                        {
                            contName = tRead["Name"].ToString();
                            // In percentage mode the name carries the percentage, so a Name of
                            // Builder with a Perc of 4.5 becomes "Builder (4.5 %)".
                            if (!GlobalClass.itemRate)
                            {
                                contName = contName + " (" + tRead["Perc"].ToString() + " %)";
                            }
                            contrID = Convert.ToInt64(tRead["ID"].ToString());
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "getLowestIDnName");
            }
        }

        /// <summary>
        /// Copies the rank-1 tenderer's Total into the GorI 70 total row and stores that total's
        /// percentage difference from the row's JustAmount in L1Rate. For example, a Total of
        /// 110000 against a JustAmount of 100000 gives a change of 10000 and an L1Rate of 10.00.
        /// </summary>
        public void updtTotalQuotAmtPerc()
        {
            try
            {
                // Stays 0 when no rank-1 tenderer exists, so the total row is then set to 0.
                double exAmt = 0; //Existing Amount
                string sqlst = "Select Total From Tenderer Where Rank = 1";
                using (SqlCeCommand sCom = new SqlCeCommand(sqlst, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataReader sRead = sCom.ExecuteReader())
                    {
                        while (sRead.Read())
                        {
                            exAmt = Convert.ToDouble(sRead["Total"].ToString());
                        }
                    }
                    sqlst = "Update EstItems Set QuotAmount = @QuotAmount Where GorI= 70 ";
                    sCom.CommandText = sqlst;
                    sCom.Parameters.AddWithValue("QuotAmount", exAmt);
                    sCom.ExecuteNonQuery();
                    // The same command object is reused for the next statements, so its parameters
                    // are cleared and none is carried forward.
                    sCom.Parameters.Clear();
                    {
                        double justAmt = 0;
                        double change = 0;
                        double perc = 0;
                        sqlst = "Select JustAmount From EstItems Where GorI = 70 ";
                        sCom.CommandText = sqlst;
                        using (SqlCeDataReader sRead = sCom.ExecuteReader())
                        {
                            while (sRead.Read())
                            {
                                justAmt = Convert.ToDouble(sRead["JustAmount"].ToString());
                            }
                        }
                        change = exAmt - justAmt;
                        // A zero JustAmount would divide by zero, so perc is left at 0 in that
                        // case.
                        if (justAmt != 0)
                        {
                            perc = (change / justAmt) * 100;
                        }
                        perc = Math.Round(perc, 2);
                        sqlst = "Update EstItems Set L1Rate = @L1Rate Where GorI= 70 ";
                        sCom.CommandText = sqlst;
                        sCom.Parameters.AddWithValue("L1Rate", perc);
                        sCom.ExecuteNonQuery();
                        sCom.Parameters.Clear();
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "updtTotalQuotAmtPerc");
            }
        }

        /// <summary>
        /// Sets L1Rate to the percentage by which the quoted price differs from the justified rate.
        /// For example, a QuotPrice of 105 against an AhrAlrJustRate of 100 gives 5.00. Rows with a
        /// zero rate are skipped and keep their previous L1Rate.
        /// </summary>
        private void updateLowestPerc()
        {
            try
            {
                string slct = "";
                slct += "Update EstItems Set L1Rate = Round((((QuotPrice - AhrAlrJustRate)*100)/AhrAlrJustRate), 2) ";
                slct += "Where GorI = 5 And AhrAlrJustRate <> 0";
                using (SqlCeCommand oCom = new SqlCeCommand(slct, GlobalClass.cnEstCurrent))
                {
                    oCom.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "updateLowestPerc");
            }
        }

        private void updateLowestName(string ContractorName)
        {
            try
            {
                // The statement has no WHERE clause, so every row in EstNames receives the name.
                string slct = "Update EstNames Set Tenderer = @ContractorName ";
                using (SqlCeCommand tRate = new SqlCeCommand(slct, GlobalClass.cnEstCurrent))
                {
                    tRate.Parameters.AddWithValue("ContractorName", ContractorName);
                    tRate.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "updateLowestName");
            }
        }

        /// <summary>
        /// Loads the GorI 5 rows with a command builder attached, so that the adapter's Update
        /// writes the edited rows back. When SrItem is true, the justified rate is OriginalPrice
        /// times perc, rounded; otherwise it stays OriginalPrice. The amount is rate times Qty
        /// divided by NUnit. For example, an OriginalPrice of 200 with a perc of 1.05, a Qty of 10
        /// and an NUnit of 1 gives a rate of 210 and an amount of 2100.
        /// </summary>
        private void updateLowestRateByPerc(double perc)
        {
            try
            {
                string slct = "Select * From EstItems WHERE GorI = 5 ";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter iAdap = new SqlCeDataAdapter(slct, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeCommandBuilder iBuild = new SqlCeCommandBuilder(iAdap))
                    {
                        iAdap.Fill(ds, "EstItems");

                        double jRate = 0;
                        double qRate = 0;
                        double nunit = 0;
                        double qty = 0;
                        double qAmt = 0;
                        bool sItem = false;
                        clsRoundAmt clsRA; //Round off amount decimal to 2 place

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            sItem = (bool)dr["SrItem"];
                            qRate = Convert.ToDouble(dr["OriginalPrice"]);
                            jRate = Convert.ToDouble(dr["OriginalPrice"]);
                            nunit = Convert.ToDouble(dr["NUnit"]);
                            qty = Convert.ToDouble(dr["Qty"]);
                            clsRA = new clsRoundAmt();
                            if (sItem)
                            {
                                jRate = qRate * perc;
                                jRate = clsRA.RoundedTo1Paisa(jRate);
                            }
                            qAmt = (jRate * qty) / nunit;
                            qAmt = clsRA.RoundedTo1Paisa(qAmt);
                            dr["AhrAlrJustRate"] = jRate;
                            dr["AhrAlrJustAmount"] = qAmt;
                        }
                        // All the edits are held in the DataSet until this single call sends them
                        // to the database.
                        iAdap.Update(ds, "EstItems");
                    }
                }
            }
            catch (Exception exc)
            {
                // Unlike the other methods, this one passes errors back to its caller, whose own
                // handler reports them.
                throw exc;
            }
        }

        private void updateLowestRateByJustRate()
        {
            try
            {
                // Used when rates are item-based: the justified figures already stored on each
                // GorI 5 row are copied into the columns that updateLowestPerc compares against.
                string slct = "Update EstItems Set AhrAlrJustRate = JustPrice, AhrAlrJustAmount = JustAmount Where GorI = 5 ";
                using (SqlCeCommand tRate = new SqlCeCommand(slct, GlobalClass.cnEstCurrent))
                {
                    tRate.ExecuteNonQuery();
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "updateLowestRateByJustRate");
            }
        }

        /// <summary>
        /// Reads the tenderer's non-null item rates and calls updateLowestRate once per item while
        /// the reader is still open. Because updateLowestRate catches its own errors, a failure on
        /// one item does not stop the remaining items.
        /// </summary>
        public void copyContrRates(long contrID)
        {
            try
            {
                string slct = "Select ItemId, Rate From TendererRatesV Where ContractorID = @contrID And Rate is not null";
                using (SqlCeCommand cCom = new SqlCeCommand(slct, GlobalClass.cnEstCurrent))
                {
                    cCom.Parameters.AddWithValue("ContrID", contrID);
                    using (SqlCeDataReader cRead = cCom.ExecuteReader())
                    {
                        string itemID = "";
                        double rate = 0;
                        while (cRead.Read())
                        {
                            itemID = cRead["ItemId"].ToString();
                            rate = Convert.ToDouble(cRead["Rate"].ToString());
                            updateLowestRate(itemID, rate);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "copyContrRates");
            }
        }

        /// <summary>
        /// Matches rows by ItemId alone, whatever their GorI. Both the quoted and agreed price and
        /// amount are set from the one rate; for example, a rate of 50 with a Qty of 4 and an NUnit
        /// of 2 gives amounts of 100.
        /// </summary>
        private void updateLowestRate(string itemid, double rate)
        {
            try
            {
                string slct = "Update EstItems Set QuotPrice = @Rate, QuotAmount = (Qty * @Rate/Nunit), AgreedPrice = @Rate, AgreedAmount = (Qty * @Rate/Nunit) Where ItemId = @itemid ";
                using (SqlCeCommand cCom = new SqlCeCommand(slct, GlobalClass.cnEstCurrent))
                {
                    cCom.Parameters.AddWithValue("ItemId", itemid);
                    cCom.Parameters.AddWithValue("Rate", rate);
                    cCom.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "updateLowestRate");
            }
        }

        /// <summary>
        /// Converts the tenderer's Perc into a multiplier before applying it to the items.
        /// </summary>
        public void getContrPercRates(long contrID)
        {
            try
            {
                double perc = 0;
                object obj;
                string slct = "Select Perc From Tenderer Where ID = @ContractorID";
                using (SqlCeCommand cPerc = new SqlCeCommand(slct, GlobalClass.cnEstCurrent))
                {
                    cPerc.Parameters.AddWithValue("ContractorID", contrID);
                    obj = cPerc.ExecuteScalar();
                }
                perc = Convert.ToDouble(obj);
                // For example, a Perc of 5 gives 1.05 and a Perc of -10 gives 0.9.
                perc = (100 + perc) / 100;
                updateLowestRateByPerc(perc);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "getContrPercRates");
            }
        }

        /// <summary>
        /// Runs two statements in order: the first resets QuotPrice to OriginalPrice, and the
        /// second derives the agreed price and both amounts from that reset QuotPrice, so swapping
        /// them would compute from stale prices.
        /// </summary>
        public void doMakeAgreedRate()
        {
            try
            {
                string slct = "Update EstItems Set QuotPrice = OriginalPrice  Where GorI = 5";
                using (SqlCeCommand oRate = new SqlCeCommand(slct, GlobalClass.cnEstCurrent))
                {
                    oRate.ExecuteNonQuery();

                    slct = "Update EstItems Set AgreedPrice =  QuotPrice, QuotAmount = QuotPrice * (Qty / NUnit), AgreedAmount = QuotPrice * (Qty / NUnit) Where GorI = 5";
                    oRate.CommandText = slct;
                    oRate.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "getContrPercRates");
            }
        }
    }
}
