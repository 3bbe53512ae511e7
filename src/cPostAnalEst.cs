using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Windows.Forms;

namespace Esta14
{
    class cPostAnalEst
    {
        bool bInOrigAlso;

        clsRoundAmt rnd = new clsRoundAmt();

        /// <summary>
        /// Posts the analysed prices for GlobalClass.subID and rebuilds amounts and totals. Order
        /// matters: JustPrice is reset from OriginalPrice, analyses are posted, optional MAHA
        /// pricing runs, then row amounts, then group and grand totals, then the tax rows that read
        /// those amounts. Errors are shown in a message box, not rethrown, so later steps are
        /// skipped after a failure.
        /// </summary>
        public void UpdateAnal(bool inOrigAlso)
        {
            try
            {
                // Stored but never read in the shown code.
                bInOrigAlso = inOrigAlso;

                doInitJustPrice();

                doPostAllAnal();

                // Case-sensitive exact match.
                if(GlobalClass.authr.Equals("MAHA")) // Only the J column in EstItems is filled and also use EstItems
                {
                    // D becomes 0.75% of Price, rounded to 2 places; e.g. Price 200 gives D =
                    // 1.50.
                    doUpdateOrigPrice4Maha(0.75);  // 0.75% VAT additional
                    cdEstItems ces = new cdEstItems();
                    ces.multQtyInEst(1);
                    cEstSubTotals cset = new cEstSubTotals();
                    cset.updateAmount("EstItems", 1);
                    //  'Get the item's Amount again by updating the Non-Analysis items
                    cEstSubTotals cEstSub = new cEstSubTotals();
                    cEstSub.EstSubTotals();
                    cEstSub.EstTotals();
                }

                updateEstJustTot();
                updateSubHeadTotals();

                // Tax and surcharge rows are written only when the active item table is named
                // EstItems.
                if (GlobalClass.tableEstItems.Equals("EstItems")) // Affects Dispatch program
                {
                    JustAddProvRows();  // Total, Less credit given, VAT and Net amt is added as enties in EstItems
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "UpdateAnal");
            }
        }

        /// <summary>
        /// Posts each analysed item of the current SubID. Ordering by AnalysisLevel descending
        /// handles deeper levels first, presumably so sub-analyses are priced before the items that
        /// use them.
        /// </summary>
        private void doPostAllAnal() //Tables: EstItems, EstRoutes, Estimate, EstResources, AnalysisEst
        {
            string itemSL = "";
            int theOccurs = 1;
            
            try
            {
                cPostAnal cpa = new cPostAnal();
                cpa.blnEstAnalysis = true;   //This is an estimate item
                cpa.tabAnalysis = GlobalClass.tableAnalysis;   //AnalysisEst
                cpa.tabItems = GlobalClass.tableEstItems;   //Items - not required
                cpa.tabMaterials = GlobalClass.tableMaterials;  //EstResources
                cpa.cnMaster = GlobalClass.cnEstCurrent;      //cnMaster=not required
                cpa.cnEstimate = GlobalClass.cnEstCurrent;
                // Get the Analyzed items only, Also upd Item       
                string itemSq = "Select Itemid, Occurs From " + GlobalClass.tableAnalHier + " Where SubID = @SubID  Order By AnalysisLevel Desc";
                using (SqlCeCommand cmdItem = new SqlCeCommand(itemSq, GlobalClass.cnEstCurrent))  // TableName = EstHier
                {
                    cmdItem.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    using (SqlCeDataReader rdrItem = cmdItem.ExecuteReader())
                    {
                        while (rdrItem.Read())  // Do the actual postin in EstItems
                        {
                            itemSL = rdrItem["ItemId"].ToString();
                            //IF THE OCCURS IS DBNULL THEN SET TO 1--SOME WEIRD DATA EXISTS
                            theOccurs = rdrItem["Occurs"].Equals(DBNull.Value) ? 1 : Convert.ToInt16(rdrItem["Occurs"]);   // Get the occurs from EstHier;

                            // An exception here ends the loop, so later items stay unposted, and
                            // the message names the failing ItemId.
                            cpa.UpdateAnal(GlobalClass.subID, itemSL, theOccurs, false);  // ItemID  
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "doPostAllAnal :" + itemSL);
            }
        }

        /// <summary>
        /// Resets JustPrice to OriginalPrice for all items (GorI 5) of the SubID before posting, so
        /// the values are not left over from an earlier run.
        /// </summary>
        private void doInitJustPrice()
        {
            string sql;
            sql = "Update " + GlobalClass.tableEstItems + " Set JustPrice = OriginalPrice WHERE SubId = @SubId And GorI = 5 "; //5=Items
            using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
            {
                cmd.Parameters.AddWithValue("SubId", GlobalClass.subID);
                cmd.ExecuteNonQuery();
            }
        }

        private void doUpdateOrigPrice4Maha(double VATPerc)  // VAT is applied only for Materials alone not for labour or plant
        {
            string sql;
            // InvariantCulture keeps the decimal point a dot in the SQL text under any locale.
            sql = "Update " + GlobalClass.tableEstItems + " Set D = Round(Price*" + VATPerc.ToString(CultureInfo.InvariantCulture) + "/100, 2) WHERE SubId = @SubId And GorI = 5 ";     //5=Items
            SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent);
            try
            {
                cmd.Parameters.AddWithValue("SubId", GlobalClass.subID);
                cmd.ExecuteNonQuery();

                sql = "";  // Goes in OriginalPrice column. Makes no sense to put ing in JustPrice column which will make mess for 'Just Analysis'.
                // Analysed items also add JustPrice, which doPostAllAnal has just set. A null in
                // B, JustPrice or D makes the sum null in SQL.
                sql = sql + "Update " + GlobalClass.tableEstItems + " Set C = Price + B + JustPrice, ";  // If the admin has put JustPrice in the XE, put it also
                sql += "OriginalPrice = Price + B + JustPrice + D ";
                sql += "WHERE SubId = @SubId And GorI = 5 And Analysis = 1";	//Items
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                sql = "";  // Goes in OriginalPrice column. Makes no sense to put ing in JustPrice column which will make mess for 'Just Analysis'.
                // Non-analysed items leave JustPrice out. Example: Price 200, B 10, D 1.50 gives C
                // 210 and OriginalPrice 211.50.
                sql = sql + "Update " + GlobalClass.tableEstItems + " Set C = Price + B, ";
                sql += "OriginalPrice = Price + B + D ";
                sql += "WHERE SubId = @SubId And GorI = 5 And Analysis = 0";   //Items
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Computes JustAmount and AgreedAmount for each item row as price times Qty divided by
        /// NUnit, then writes all rows back in one adapter update.
        /// </summary>
        public void updateEstJustTot()  // Do this after postAll; make the EstItems ready for dispatching
        {
            try
            {
                double origPrice, theAgreedPrice;
                string sql;
                sql = "Select * From " + GlobalClass.tableEstItems + " WHERE SubId = @SubId And GorI = 5 "; //Items
                DataSet ds;
                ds = new DataSet();

                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubId", GlobalClass.subID);

                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                    {
                        using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da))
                        {
                            da.Fill(ds, GlobalClass.tableEstItems);

                            double theQty, thenUnit, theJustAmount, theAgreedAmount;

                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // JustPrice is used first, then OriginalPrice, then Price; Convert
                                // throws if Price is also null.
                                origPrice = dr["JustPrice"].Equals(DBNull.Value) ?		 //This is Orginal Price
                                    dr["OriginalPrice"].Equals(DBNull.Value) ? Convert.ToDouble(dr["Price"]) : // JustPrice is ''                                                                                               
                                    Convert.ToDouble(dr["OriginalPrice"])   //JustPrice is '' But Orig. Price is not'' 
                                        : Convert.ToDouble(dr["JustPrice"]);   //JustPrice is not ''

                                theAgreedPrice = dr["AgreedPrice"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["AgreedPrice"]);

                                theQty = dr["Qty"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(dr["Qty"]);
                                // NUnit defaults to 1 when null, but a stored 0 divides by zero
                                // and gives Infinity or NaN, not an exception.
                                thenUnit = dr["NUnit"].Equals(DBNull.Value) ? 1 : Convert.ToDouble(dr["NUnit"]);
                                // Example: price 150, Qty 12, NUnit 10 gives 180.
                                theJustAmount = (origPrice * theQty) / thenUnit;

                                if (GlobalClass.roundJustAmount)
                                {
                                    theJustAmount = rnd.RoundedToRupees(theJustAmount);
                                }
                                else
                                {
                                    theJustAmount = rnd.RoundedTo1Paisa(theJustAmount);
                                }

                                theAgreedAmount = (theAgreedPrice * theQty) / thenUnit;
                                theAgreedAmount = rnd.RoundedTo1Paisa(theAgreedAmount);
                                //' Updating values into database for this row
                                if (GlobalClass.tableEstItems.Equals("EstItems"))
                                {
                                    // Throws if Just is null. Rows not marked Just are zeroed so
                                    // they drop out of the Just total.
                                    if (Convert.ToBoolean(dr["Just"]))
                                    {
                                        dr["JustPrice"] = origPrice;
                                        dr["JustAmount"] = theJustAmount;	//Items
                                    }
                                    else
                                    {
                                        dr["JustPrice"] = 0;
                                        dr["JustAmount"] = 0;	//Items
                                    }
                                }
                                else
                                {
                                    dr["JustPrice"] = origPrice;  // For Dispatch to work it is essential to have JustPrice filled, but the colum may be named AAApportionedPrice
                                    dr["JustAmount"] = theJustAmount;	//Items
                                }

                                dr["AgreedAmount"] = theAgreedAmount;
                            }

                            // Update in one go; rowstates are maintained internally by dataset
                            da.Update(ds, GlobalClass.tableEstItems);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "updateEstJustTot");
            }
        }

        /// <summary>
        /// Writes each group's summed JustAmount and AgreedAmount into that group's subtotal row,
        /// and the sum over all groups into the grand-total row.
        /// </summary>
        private void updateSubHeadTotals()
        {   //Update in row (99,x) with sum of Amounts of rows (0(m)..xx(9999)) for entire subHead i.e. is like a grandtotal
            try
            {
                string sql;
                string theGroupID = "";
                double theAmt, tot = 0;
                double theAmt2, tot2 = 0;  //this is the AgreedPrice amt
                string theSortID = "";

                sql = "Select GroupID, Sum(JustAmount) TotAmt, Sum(AgreedAmount) TotAAmt From " + GlobalClass.tableEstItems + " Where SubId = @SubID And GorI = 5 Group By GroupID"; //Items
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    using (SqlCeDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            theGroupID = rdr["GroupID"].ToString();

                            theAmt = rdr["TotAmt"] == System.DBNull.Value ? 0 : Convert.ToDouble(rdr["TotAmt"]);
                            tot = tot + theAmt;

                            theAmt2 = rdr["TotAAmt"] == System.DBNull.Value ? 0 : Convert.ToDouble(rdr["TotAAmt"]);
                            tot2 = tot2 + theAmt2;

                            theSortID = theGroupID;  //'Make it spl enough to come at the top.
                            if (theSortID.Length == 1)
                            {
                                theSortID = "0" + theGroupID;  //Pad zero in front to make it sort well
                            }

                            // Example: group "3" becomes subtotal SortId "039999"; group "12"
                            // becomes "129999". A group with three or more characters is not
                            // padded.
                            theSortID = theSortID + "9999";
                            updateSHeadTotal(theSortID, theAmt, theAmt2);// Update subTotal for each group  
                        }
                    }
                }
                // Grand total goes in SortId 99999950; if no such row exists the update changes
                // nothing, with no error.
                updateSHeadTotal("99999950", tot, tot2);   // Update GrandTotal rowno 50 in S.no in row (99,50) for the whole subHead
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "updateSubHeadTotals");
            }
        }

        private void updateSHeadTotal(string sortID, double Amt, double AAmt)
        {
            try
            {
                string sql;
                // A missing subtotal row is silently not created; this only updates existing rows.
                sql = "Update " + GlobalClass.tableEstItems + " Set JustAmount = @Amt, AgreedAmount = @AAmt Where SubId = @SubId And SortId = @SortID"; //Items        
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("SortID", sortID);
                    cmd.Parameters.AddWithValue("Amt", Amt);
                    cmd.Parameters.AddWithValue("AAmt", AAmt);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "updateSHeadTotal");
            }
        }

        /// <summary>
        /// Rebuilds the VAT (46), surcharge (47) and net (48) rows from the Just total. Deleting
        /// them first keeps reruns from adding duplicates.
        /// </summary>
        private void JustAddProvRows()  // Credit is negative so task is straightforward.
        {
            double tot = 0, net = 0;
            double gTotVAT = 0, gTotSurcharge = 0;
            double gVATPer = 0, gSurchargePer = 0;
            string gVATText = "", gSurchargeText = "";

            //variables for VAT column
            string gVAT = "";
            string gSur = "";

            try
            {
                myDataAccessEst obj = new myDataAccessEst();
                DataTable dtUser = new DataTable();
                dtUser = obj.getJustProvConst(GlobalClass.cnEstCurrent);
                // Throws if the settings table has no rows; the catch then reports it.
                DataRow dr = dtUser.Rows[0];

                gVATText = dr["JustOth1Text"].ToString();
                gSurchargeText = dr["JustOth2Text"].ToString();
                gVAT = dr["JustOth1Perc"].ToString();
                gSur = dr["JustOth2Perc"].ToString();

                // A blank or unparsable percentage leaves 0, which suppresses that row.
                double.TryParse(gVAT, out gVATPer);
                double.TryParse(gSur, out gSurchargePer);



                cdFormat obFormat = new cdFormat();
                DataTable dtFormat = new DataTable();
                dtFormat = obFormat.getFormat();
                // Fetched but not used afterwards; if no format row exists it still throws.
                DataRow drFormat = dtFormat.Rows[0];  // Min 1 row

                string sql = "";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    sql = "Delete EstItems Where GorI in (46, 47, 48)";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();

                    // Not filtered by SubId. Special = 0 keeps total and tax rows out of the sum.
                    sql = "SELECT SUM(JustAmount) AS JustTotal FROM EstItems Where Special = 0 And Just = 1";
                    cmd.CommandText = sql;
                    using (SqlCeDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            tot = rdr["JustTotal"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(rdr["JustTotal"]);
                        }
                    }

                    // Example: total 100000 at 12.5% gives VAT 12500.00.
                    gTotVAT = tot * gVATPer * 0.01;
                    gTotSurcharge = tot * gSurchargePer * 0.01;
                    gTotVAT = Math.Round(gTotVAT, 2);
                    gTotSurcharge = Math.Round(gTotSurcharge, 2);

                    net = tot + gTotVAT + gTotSurcharge;

                    cEstSubTotals cesst = new cEstSubTotals();
                    //'tableName As String, subHeadID As Integer, groupID As String, sortID As String, qty As Double, k As Double, dRate As Double, price As Double, amount As Double, grpItem As Integer
                    if (!gVATPer.Equals(0))
                    {
                        cesst.insertSHeadTotal("EstItems", 1, "99", "99999946", 0, gTotVAT, 0, 0, 0, 46, gVATText + " @" + gVAT + " %");
                    }

                    if (!gSurchargePer.Equals(0))
                    {
                        cesst.insertSHeadTotal("EstItems", 1, "99", "99999947", 0, gTotSurcharge, 0, 0, 0, 47, gSurchargeText + " @" + gSur + " %");
                    }

                    // The net row is written only when both VAT and surcharge apply.
                    if ((!gVATPer.Equals(0)) && (!gSurchargePer.Equals(0)))
                    {
                        cesst.insertSHeadTotal("EstItems", 1, "99", "99999948", 0, net, 0, 0, 0, 48, "");
                    }

                    // Cost rows (GorI 20) get the pre-tax total.
                    sql = "Update EstItems Set JustAmount = " + tot.ToString(CultureInfo.InvariantCulture) + " Where GorI = 20";  // Cost@CR special is 20, ApprovalCost is 30, set it to the Total of Item b4 CR, deCR etc.
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();

                    sql = "";
                    // Marks the generated rows as kept out of the estimate.
                    sql = sql + "Update " + GlobalClass.tableEstItems + " Set CementItem = 1, InEst = 0 ";	//Items
                    sql += "Where GorI In (46, 47, 48)";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "JustAddProvRows");
            }
        }
    }
}
