/*
 * Applies fixed data corrections to SQL Server Compact databases. Most public methods open their
 * own connection, usually from GlobalClass.cnsMaster, run a set sequence of ALTER, UPDATE or
 * DELETE statements, and close it again. Each method picks its own way of handling failure: some
 * swallow errors silently, some show a message box, and some rethrow. UpdC2021AL and
 * UpdC2021ALunit_119_250 pass their open connection to updateAnalLevel, which rebuilds
 * AnalysisLevel in AnalysisC2021 through the scratch tables L2 to L5. updateAllC2018Ests walks the
 * estimate files under the Civil 2018 folder, copies item prices from master18_01 into each file,
 * and has other classes recompute amounts and totals.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.IO;

namespace Esta14
{
    /// <summary>
    /// Holds no fields of its own. The only state its methods share is in GlobalClass: the
    /// connection strings, the current estimate connection and the table-name settings.
    /// </summary>
    class cCorr01
    {
        /// <summary>
        /// Drops the DBID column from MaterialsH2021. Every exception is swallowed, including the
        /// one raised when the column is already gone, so a repeated call ends quietly with nothing
        /// reported.
        /// </summary>
        public void UpdH2021()
        {
            try
            {
                string strSQL = "Alter Table MaterialsH2021 Drop Column DBID";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Does the same DBID drop for MaterialsC2021, and also swallows every error silently.
        /// </summary>
        public void UpdC2021DBID()
        {
            try
            {
                string strSQL = "Alter Table MaterialsC2021 Drop Column DBID";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Runs four statements in order on one command object by replacing CommandText. There is
        /// no transaction, so if a later statement fails, the earlier ones stay committed and the
        /// exception reaches the caller.
        /// </summary>
        public void UpdC2021()
        {
            try
            {
                // The pattern '1.1.%' matches ItemIds that start with the text "1.1.". For
                // example, '1.1.3' matches, but '1.10.2' does not, because its fourth character is
                // '0' and not '.'.
                string strSQL = "Update ItemsC2021 set LeadUnit = 'km' where ItemId Like '1.1.%' And Gori = 5";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "Update ItemsC2021 set LeadUnit = 'm' where ItemId Like '1.2.%' And Gori = 5";
                        cmd.ExecuteNonQuery();

                        // This statement targets AnalysisO and not a C2021 table. It zeroes Qty on
                        // every row whose Matid is '5001'.
                        cmd.CommandText = "Update AnalysisO Set Qty = 0 Where Matid = '5001'";
                        cmd.ExecuteNonQuery();

                        // The "offsetno is null" filter leaves alone any row that already has an
                        // offset number, so a second run changes nothing. The '%' after "Add 1" is
                        // itself a LIKE wildcard, so any text may stand between "Add 1" and "
                        // Water charges".
                        strSQL = "Update AnalysisC2021 Set OffSetNo = 110 Where MatDesc Like 'Add 1% Water charges%' and offsetno is null";

                        cmd.CommandText = strSQL;
                        cmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception e)
            {
                // Rethrows, so the caller sees the failure. The DBID methods above swallow theirs
                // instead.
                throw e;
            }
        }


        /// <summary>
        /// Points item 11.7's analysis row away from material '4.1.2A' to item 4.1.3, and sets
        /// Price and Total to the same value. Only rows matching both ItemID and MatId change, so
        /// other items that use 4.1.2A keep it.
        /// </summary>
        public void UpdC2021AL()
        {
            try
            {
                string strSQL = "Update AnalysisC2021 Set MatID = '4.1.3', MatDesc = 'Rate as per Item No.4.1.3 of SH:CEMENT CONCRETE (CAST IN SITU)', Price = 7365.15, Total = 7365.15 Where ItemID = '11.7' And MatId = '4.1.2A'";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    // The levels are recomputed after the reference change on the still-open
                    // connection. updateAnalLevel reports its own errors in a message box, so a
                    // failure there never reaches this method's catch.
                    updateAnalLevel(cn);
                    cn.Close();
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Clears pUnit on every AnalysisC2021 row whose offsetno is 119 or 250, then recomputes
        /// the analysis levels on the same connection.
        /// </summary>
        public void UpdC2021ALunit_119_250()
        {
            try
            {
                string strSQL = "Update AnalysisC2021 Set pUnit = null Where offsetno in (119, 250)";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    updateAnalLevel(cn);
                    cn.Close();
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }




        /// <summary>
        /// Rebuilds AnalysisLevel for every AnalysisC2021 row. All rows first become 1. Then every
        /// material ID used by a row with OffSetNo 20, 21 or 58 goes into L2, and those items
        /// become level 2. Only rows already at level 2 feed L3, and so on up to L5, so each step
        /// deeper in the nesting adds one level and anything deeper stays at 5. Example: A lists B
        /// with OffSetNo 20, and B lists C with OffSetNo 21. L2 = {B, C}, then L3 = {C}, giving
        /// A=1, B=2, C=3. Levels 6, 7 and 8 are set last, so they override any computed level.
        /// </summary>
        private void updateAnalLevel(SqlCeConnection cn)
        {
            try
            {
                // The table suffix is fixed here, so only AnalysisC2021 and MaterialsC2021 are
                // ever touched, whichever caller runs this.
                string fileName = "C2021";
                string strSQL = "";
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = cn;

                // The scratch tables are emptied first so that IDs from an earlier run cannot
                // raise levels in this one.
                cmd.CommandText = "Delete L2";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "Delete L3";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "Delete L4";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "Delete L5";
                cmd.ExecuteNonQuery();

                strSQL = "Update Analysis" + fileName + " Set AnalysisLevel = 1 ";
                cmd.CommandText = strSQL;
                cmd.ExecuteNonQuery();

                strSQL = "Insert Into L2 select distinct matid from Analysis" + fileName +
                    " where OffSetNo in (20, 21, 58)";
                cmd.CommandText = strSQL;
                cmd.ExecuteNonQuery();

                strSQL = "Update Analysis" + fileName + " set AnalysisLevel=2 " +
                    "Where ItemId in (Select MatId from L2)";
                cmd.CommandText = strSQL;
                cmd.ExecuteNonQuery();

                // The AnalysisLevel=2 filter limits L3 to materials used inside items that are
                // already level 2. This is what makes each level depend on the one before it.
                strSQL = "Insert Into L3 select distinct matid from Analysis" + fileName + "  " +
                    "where AnalysisLevel=2 And OffSetNo in (20, 21, 58)";
                cmd.CommandText = strSQL;
                cmd.ExecuteNonQuery();

                strSQL = "Update Analysis" + fileName + " set AnalysisLevel=3 " +
                    "Where ItemId in (Select MatId from L3)";
                cmd.CommandText = strSQL;
                cmd.ExecuteNonQuery();

                strSQL = "Insert Into L4 select distinct matid from Analysis" + fileName + "  " +
                    "where AnalysisLevel=3 And OffSetNo in (20, 21, 58)";
                cmd.CommandText = strSQL;
                cmd.ExecuteNonQuery();

                strSQL = "Update Analysis" + fileName + "  set AnalysisLevel=4 " +
                    "Where ItemId in (Select MatId from L4)";
                cmd.CommandText = strSQL;
                cmd.ExecuteNonQuery();

                strSQL = "Insert Into L5 select distinct matid from Analysis" + fileName + "  " +
                    "where AnalysisLevel=4 And OffSetNo in (20, 21, 58)";
                cmd.CommandText = strSQL;
                cmd.ExecuteNonQuery();

                strSQL = "Update Analysis" + fileName + " set AnalysisLevel=5 " +
                    "Where ItemId in (Select MatId from L5)";
                cmd.CommandText = strSQL;
                cmd.ExecuteNonQuery();

                // Every item whose ItemID is a type-4 material in MaterialsC2021 is set to level
                // 6, replacing whatever level the loop-like steps above gave it.
                cmd.CommandText = "Update Analysis" + fileName + " Set AnalysisLevel = 6 Where ItemID In (Select MatID from materials" + fileName + "  where type = 4)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "Update Analysis" + fileName + " Set AnalysisLevel = 7 Where ItemID In ('1.1.X', '1.1.Y', '1.1.Z', '1.2.A', '1.2.B', '1.2.C', '1.2.D')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "Update Analysis" + fileName + " Set AnalysisLevel = 8 Where ItemID In ('1.1.A', '1.1.B', '1.1.C', '1.1.D', '1.1.E', '1.1.F', '1.1.G', '1.1.H')";
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (System.Exception e)
            {
                // Errors are shown and not thrown, so the caller carries on and closes its
                // connection. The column may then be left partly rebuilt, for example with
                // everything still at level 1.
                MessageBox.Show(e.Message, "updateAnalLevel");
            }
        }




        /// <summary>
        /// Sets nunit to 100 and eunit to 'B.cost' on itemsp2021 rows with groupid 2 and gori 5.
        /// Errors are swallowed.
        /// </summary>
        public void UpdP2021()
        {
            try
            {
                string strSQL = "update itemsp2021 set nunit=100, eunit='B.cost' " +
                                " where groupid=2 and gori=5";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// Applies the same nunit/eunit change to itemsp2020, then sets item 4.5's Price to 20. The
        /// price update runs only if the first statement succeeded, because any exception skips
        /// straight to the empty catch.
        /// </summary>
        public void UpdP2020()
        {
            try
            {
                string strSQL = "update itemsp2020 set nunit=100, eunit='B.cost' " +
                                " where groupid=2 and gori=5";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "update itemsp2020 set Price = 20 where ItemID='4.5'";
                        cmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// Drops DBID from four H2018 tables in a fixed order. The first failure jumps to the
        /// silent catch. For example, if AnalysisH2018 already lacks DBID, the first ALTER throws
        /// and the other three tables keep their column.
        /// </summary>
        public void UpdH2018()
        {
            try
            {
                string strSQL = "";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();

                    strSQL = "Alter Table AnalysisH2018 Drop Column DBID";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "Alter Table ItemsH2018 Drop Column DBID";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "Alter Table MaterialsH2018 Drop Column DBID";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "Alter Table MarketRatesH2018 Drop Column DBID";
                        cmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception)
            {
            }
        }


        /// <summary>
        /// Repoints every AnalysisC2018 row that uses material '9.32', in any item, to '8.23' with
        /// a new description. It then sets AnalysisLevel 2 on all of item 8.23's own analysis rows.
        /// </summary>
        public void UpdAnal9_32to8_23()
        {
            try
            {
                string strSQL = "";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    strSQL = "Update AnalysisC2018 Set MatID = '8.23', MatDesc ='Rate as per Item No.8.23 of SH:CLADDING WORK' Where MatID = '9.32'";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "Update AnalysisC2018 Set AnalysisLevel = 2 Where ItemId = '8.23'";
                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "UpdAnal9_32to8_23()");
            }
        }

        public void UpdItem5_33_1And2Anal()
        {
            try
            {
                string strSQL = "";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    strSQL = "Update AnalysisC2018 Set MatID = '5.33.1.1' Where MatID = '5.33.1'";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "Update AnalysisC2018 Set MatID = '5.33.2.1' Where MatID = '5.33.2'";
                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "UpdItem5_33_1And2Anal()");
            }
        }

        public void UpdItem5_33_1And2()
        {
            try
            {
                string strSQL = "";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    strSQL = "Update ItemsC2018 Set Price = Null, Analysis = 0, Gori = 3 Where ItemId = '5.33.1'";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "Update ItemsC2018 Set Price = Null, Analysis = 0, Gori = 3 Where ItemId = '5.33.2'";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "Update ItemsC2018 Set SRItem = 1  Where ItemId in ('4.20.1.3', '4.20.1.4')";
                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "UpdItem5_33_1And2()");
            }
        }

        /// <summary>
        /// Sets material 2206's Price in MaterialsC2018 to 162.29.
        /// </summary>
        public void UpdMat2206()
        {
            try
            {
                string strSQL = "";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    strSQL = "Update MaterialsC2018 Set Price = 162.29 Where MatId = '2206'";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "UpdMat2206");
            }
        }

        /// <summary>
        /// Sets item 18.8.2's Price in ItemsC2018 to 478.15.
        /// </summary>
        public void UpdItem18_8_2()
        {
            try
            {
                string strSQL = "";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    strSQL = "Update ItemsC2018 Set Price = 478.15 Where ItemId = '18.8.2'";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "UpdItem18_8_2");
            }
        }


        /// <summary>
        /// Updates two analysis rows of item 16.93 in Analysisc2012, one for material 1003 and one
        /// for 1005. Each uses its own command. The second runs only if the first succeeded.
        /// </summary>
        public void DSR12UpdAnal16_93()
        {
            try
            {
                string strSQL = "";

                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    strSQL = "Update Analysisc2012 Set Qty = 99.2, Price = 4000 Where ItemId = '16.93' And MatId = '1003'";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    strSQL = "Update Analysisc2012 Set Qty = 12.3, Price = 4500 Where ItemId = '16.93' And MatId = '1005'";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }

            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "UpdItem18_8_2");
            }
        }


        /// <summary>
        /// Deletes the analysis rows of four items first, then the item rows, then resets item
        /// 26.43. An error stops the sequence at that point, and steps already run stay applied.
        /// </summary>
        public void DelAnal26_42_43_45_43A()
        {
            try
            {
                string strSQL = "";

                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    strSQL = "Delete AnalysisC2018 Where ItemId In ('26.42', '26.43', '26.45', '26.43A') ";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    // Both sides of the LIKE are wildcards, so this removes every ItemId that
                    // contains "26.43A", such as '26.43A' itself or '26.43A.1'.
                    strSQL = "Delete ItemsC2018 Where ItemId like '%26.43A%'";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    // Item 26.43 is kept but loses its price, and its GorI becomes 2.
                    strSQL = "Update ItemsC2018 Set Price = Null, GorI = 2 Where ItemId = '26.43' ";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "DelAnal26_42_43_45_43A");
            }
        }


        /// <summary>
        /// Sets AnalysisLevel 2 on every AnalysisC2018 row of items 26.42A and 26.42B.
        /// </summary>
        public void UpdateAnal26_42A_B()
        {
            try
            {
                string strSQL = "";

                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    strSQL = "Update AnalysisC2018 Set AnalysisLevel = 2 Where ItemId In ('26.42A', '26.42B') ";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    strSQL = "Update AnalysisC2018 Set AnalysisLevel = 2 Where ItemId In ('26.42A', '26.42B') ";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "UpdateAnal16_19_1to2");
            }
        }

        /// <summary>
        /// Only the row with SRNo 7 in item 17.31's analysis is repointed to item 8.23. The item's
        /// other rows are unchanged.
        /// </summary>
        public void UpdateAnal17_31()
        {
            try
            {
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    string strSQL = "Update AnalysisC2018 Set MatId = '8.23', MatDesc = 'Rate as per Item No.8.23 of SH:CLADDING WORK' Where ItemId = '17.31' And SRNo = 7";
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "UpdateAnal16_19_1to2");
            }
        }


        /// <summary>
        /// Runs the same DELETE against two databases, master16 and master18 under
        /// GlobalClass.DBPath, using connection strings built here instead of cnsMaster. If the
        /// first database fails, the second is never touched.
        /// </summary>
        public void delGstFromCarrAnal()
        {
            try
            {
                string strSQL = "Delete Analysiso Where OffSetNo in (119, 200, 293, 294)";
                string strCnsAn = "Data Source=" + GlobalClass.DBPath + "\\master16;Persist Security Info=False; Password =" + GlobalClass.dhearu;

                using (SqlCeConnection cn = new SqlCeConnection(strCnsAn))
                {
                    cn.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();
                }

                // The SQL text is reused unchanged. Only the data source switches to the second
                // database.
                strCnsAn = "Data Source=" + GlobalClass.DBPath + "\\master18;Persist Security Info=False; Password =" + GlobalClass.dhearu;

                using (SqlCeConnection cn = new SqlCeConnection(strCnsAn))
                {
                    cn.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "delGstFromCarrAnal()");
            }
        }



        /// <summary>
        /// Copies each item's Price from ItemsC2018 in master18_01 into both Price and OrigPrice of
        /// the matching ItemsC2018 row in the master database. Master items missing from the source
        /// keep their values. Source items missing from the master match no row and change nothing.
        /// </summary>
        public void updPriceFromOPrice()
        {
            try
            {
                string strCnsAn = "Data Source=" + GlobalClass.DBPath + "\\master18_01;Persist Security Info=False; Password =" + GlobalClass.dhearu;


                DataSet dts = new DataSet();
                DataTable dt = new DataTable();

                // Given a connection string, the adapter opens and closes its own connection for
                // Fill, so the source database is read completely before any write starts.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter("Select ItemID, Price From ItemsC2018", strCnsAn))
                {
                    da.Fill(dts, "ItemsC2018");
                    dt = dts.Tables[0];
                }


                string itemId = "";
                string strSQL = "";
                decimal price = 0;

                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    // One command is created and disposed per row, with no transaction. An
                    // exception partway through leaves the earlier rows updated and shows the
                    // error.
                    foreach (DataRow dr in dt.Rows)
                    {
                        itemId = dr["ItemId"].ToString();
                        // An item with a null Price is skipped, and the items after it are still copied.
                        if (dr.IsNull("Price"))
                            continue;
                        price = Convert.ToDecimal(dr["Price"]);

                        // @Price appears twice but is bound once, so Price and OrigPrice always
                        // receive the same value.
                        strSQL = "Update ItemsC2018 Set Price = @Price, OrigPrice = @Price Where ItemID = @ItemID ";
                        using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cn))
                        {
                            cmd.Parameters.AddWithValue("ItemID", itemId);
                            cmd.Parameters.AddWithValue("Price", price);
                            cmd.ExecuteNonQuery();
                        }



                    }
                    cn.Close();
                }

            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "updPriceFromOPrice");
            }
        }



        /// <summary>
        /// Processes the files directly in the Civil 2018 folder, then the files in each immediate
        /// subfolder. The search goes one level deep only: Civil 2018\a and Civil 2018\X\b are
        /// visited, but Civil 2018\X\Y\c is not. Nothing here catches exceptions, so a missing
        /// folder or a failing file ends the run.
        /// </summary>
        public void updateAllC2018Ests()
        {
            string sourceDirName = GlobalClass.DBPath + "\\Civil 2018";
            DirectoryInfo mainDir = new DirectoryInfo(sourceDirName);
            updateAllinDir(sourceDirName, mainDir);
            DirectoryInfo[] subDir = mainDir.GetDirectories();
            foreach (DirectoryInfo d in subDir)
            {
                sourceDirName = GlobalClass.DBPath + "\\Civil 2018\\" + d.Name;
                updateAllinDir(sourceDirName, d);
            }
        }

        /// <summary>
        /// Treats every file in the directory as an estimate database, whatever its extension. The
        /// file's connection string goes into GlobalClass.cnsEstCurrent before the estimate
        /// connection is opened. The rate and amount steps then work only through GlobalClass
        /// state, between the open and the close.
        /// </summary>
        public void updateAllinDir(string sourceDirName, DirectoryInfo dir)
        {
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string strConnEst = "Data Source=" + sourceDirName + "\\" + file.Name + ";Persist Security Info=False; Password =" + GlobalClass.dhearu;
                GlobalClass.cnsEstCurrent = strConnEst;

                cdOpenConn OpenCn = new cdOpenConn();
                OpenCn.openCurrentEstConnection();

                // Prices are written into the estimate before its amounts and totals are
                // recomputed.
                doUpdateRateInEstimate();
                doUpdateAmtInEst();

                // This close is reached only when the steps above return without an exception. If
                // one throws, the rest of the directory is abandoned.
                OpenCn.closCurrentEstConnection();
            }
        }

        /// <summary>
        /// Rereads all prices from master18_01 for each estimate. It writes each price into the
        /// current estimate's EstItems, ExtraItems and SubsItems (OriginalPrice and Price) and into
        /// BillsItems (EstRate). Item IDs absent from a table update zero rows there.
        /// </summary>
        private void doUpdateRateInEstimate()
        {
            try
            {
                string strCnsAn = "Data Source=" + GlobalClass.DBPath + "\\master18_01;Persist Security Info=False; Password =" + GlobalClass.dhearu;


                DataSet dts = new DataSet();
                DataTable dt = new DataTable();

                using (SqlCeDataAdapter da = new SqlCeDataAdapter("Select ItemID, Price From ItemsC2018", strCnsAn))
                {
                    da.Fill(dts, "ItemsC2018");
                    dt = dts.Tables[0];
                }


                string itemId = "";
                string strSQL = "";
                decimal price = 0;

                foreach (DataRow dr in dt.Rows)
                {
                    itemId = dr["ItemId"].ToString();
                    // An item with a null Price is skipped, so the remaining items of this
                    // estimate are still updated.
                    if (dr.IsNull("Price"))
                        continue;
                    price = Convert.ToDecimal(dr["Price"]);

                    strSQL = "Update EstItems Set OriginalPrice = @Price, Price = @Price Where ItemID = @ItemID ";
                    // The command runs on the shared GlobalClass.cnEstCurrent and does not open or
                    // close that connection itself, so the caller must already have it open.
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                    {
                        cmd.Parameters.AddWithValue("ItemID", itemId);
                        cmd.Parameters.AddWithValue("Price", price);
                        cmd.ExecuteNonQuery();

                        // Only CommandText changes. The two parameters stay attached, so every
                        // table in this row gets the same item ID and price.
                        cmd.CommandText = "Update ExtraItems Set OriginalPrice = @Price, Price = @Price Where ItemID = @ItemID ";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update SubsItems Set OriginalPrice = @Price, Price = @Price Where ItemID = @ItemID ";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update BillsItems Set EstRate = @Price Where ItemID = @ItemID ";
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "updRateInEstimate");
            }
        }

        /// <summary>
        /// Recomputes amounts through other classes after the price copy. It covers the main
        /// estimate items with subID 1, then every extra and substitute sub-list by SubID, then
        /// every bill by BillID. The GlobalClass table-name fields are set before each group and
        /// are still "EstItems2" and "Subs" when this method returns.
        /// </summary>
        private void doUpdateAmtInEst()
        {
            cEstSubTotals objUpd = new cEstSubTotals();

            GlobalClass.tableEstItems = "EstItems";
            objUpd.updateAmount(GlobalClass.tableEstItems, 1);

            // Subtotals and totals are computed after the EstItems amounts are updated, using a
            // second cEstSubTotals instance.
            cEstSubTotals objT = new cEstSubTotals();
            objT.EstSubTotals();
            objT.EstTotals();

            int subID = 0;

            cExtra objExtra = new cExtra();

            GlobalClass.tableEstItems = "ExtraItems";
            GlobalClass.tableExtraSubs = "Extra";
            DataTable dtxt = objExtra.getExtraList();
            foreach (DataRow drxt in dtxt.Rows)
            {
                subID = Convert.ToInt32(drxt["SubID"]);
                objUpd.updateAmount("ExtraItems", subID);
            }

            cSubs objsubs = new cSubs();

            // The global table name is set to "EstItems2" while updateAmount is explicitly given
            // "SubsItems".
            GlobalClass.tableEstItems = "EstItems2";
            GlobalClass.tableExtraSubs = "Subs";
            DataTable dt = objsubs.getSubsList();
            foreach (DataRow dr in dt.Rows)
            {
                subID = Convert.ToInt32(dr["SubID"]);

                objUpd.updateAmount("SubsItems", subID);

            }

            cBill objB = new cBill();
            DataTable dtb = objB.getBillIDList();
            foreach (DataRow drb in dtb.Rows)
            {
                subID = Convert.ToInt32(drb["BillID"]);

                // updateBillAmountAll takes no argument. The bill ID reaches it only through
                // GlobalClass.subID, which is set just before each call.
                GlobalClass.subID = subID;
                objB.updateBillAmountAll();
            }


        }



    }
}
