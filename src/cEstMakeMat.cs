/*
 * Builds the material list of the current estimate for the active sub-estimate,
 * `GlobalClass.subID`. `doML` runs three steps in a fixed order. First, `CopyMaterials` takes each
 * distinct material id from the analysis table and copies the matching master rows into the
 * estimate's materials table. Then `MaterialHeads` adds one heading row per distinct `Cat1`
 * category. Finally, `DeleteMatItems` empties the mat-items table. Every query except the master
 * lookup in `addMaterial` runs on the shared `GlobalClass.cnEstCurrent` connection, which must
 * already be open. Each step except `DeleteMatItems` catches its own errors and shows a message
 * box titled with its name, so a failure there does not stop the following steps.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cEstMakeMat
    {

        /// <summary>
        /// `MaterialHeads` must run after `CopyMaterials` because it reads the `Cat1` values that
        /// `addMaterial` writes. `DeleteMatItems` has no catch of its own, so its errors appear
        /// under the "doML" title.
        /// </summary>
        public void doML()
        {
            try
            {
                CopyMaterials();
                MaterialHeads();
                DeleteMatItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doML");

            }
        }

        void CopyMaterials()
        {
            try
            {
                String MatId;

                String strSQL = "";
                strSQL += "SELECT DISTINCT MatId FROM " + GlobalClass.tableAnalysis;
                strSQL += " WHERE SubID = @SubID And MatId IS NOT NULL";

                using (SqlCeCommand cmd4 = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    cmd4.Parameters.AddWithValue("SubID", GlobalClass.subID);

                    using (SqlCeDataReader rdr = cmd4.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            MatId = rdr["MatId"].ToString();
                            // Ids whose first dot is past the first character are skipped. For
                            // example, "12.3" gives 2 and is skipped, "M12" gives -1 and is
                            // copied, and ".7" gives 0 and is copied.
                            if (MatId.IndexOf(".") <= 0)
                            {
                                // The existence check keeps a second row with the same `SubID` and
                                // `MatId` out of the estimate when the analysis uses that id
                                // again.
                                if (!MatExists(MatId))
                                {
                                    addMaterial(MatId);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "CopyMaterials");

            }

        }

        /// <summary>
        /// Fills a `DataSet` with the whole estimate materials table so the command builder can
        /// generate the INSERT. It then adds one new row for each master row with this `MatID`,
        /// read over a separate connection to the master database, and writes the additions back
        /// with `Update`.
        /// </summary>
        void addMaterial(String MatID)
        {
            try
            {
                // The valid `Cat1` codes. Any category not found in this string is stored as "E".
                String ss = "12345ABCDE";
                String Cat = "";
                String strSQL = "Select * From " + GlobalClass.tableMaterials;

                using (SqlCeDataAdapter daEst = new SqlCeDataAdapter(strSQL, GlobalClass.cnEstCurrent))
                using (SqlCeCommandBuilder objCmdBldr = new SqlCeCommandBuilder(daEst))
                {
                    System.Data.DataSet ds = new System.Data.DataSet();

                    daEst.Fill(ds, GlobalClass.tableMaterials);

                    strSQL = "Select * From Materials" + GlobalClass.DSR + " Where MatID = @MatID";

                    SqlCeConnection cnT = new SqlCeConnection(GlobalClass.cnsMaster);
                    SqlCeCommand cmd = new SqlCeCommand(strSQL, cnT);
                    try
                    {
                        cnT.Open();
                        cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                        cmd.Parameters.AddWithValue("MatID", MatID);

                        using (SqlCeDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                System.Data.DataRow myRow;

                                myRow = ds.Tables[0].NewRow();

                                myRow["MatId"] = dr["MatId"];
                                myRow["MatName"] = dr["MatName"];
                                myRow["NUnit"] = dr["NUnit"];
                                myRow["Unit"] = dr["Unit"];
                                // `OriginalPrice`, `JustPrice` and `BP` all start from the master
                                // `Price`.
                                myRow["OriginalPrice"] = dr["Price"];
                                myRow["JustPrice"] = dr["Price"];
                                myRow["BP"] = dr["Price"];
                                myRow["ForPurchase"] = dr["ForPurchase"];
                                myRow["Type"] = dr["Type"];
                                myRow["BillQty"] = 0;
                                myRow["SubId"] = GlobalClass.subID;

                                // Master `Type` 0 is stored as 5, but the category fallback below
                                // still reads the master value. For example, Type 0 with a null
                                // `Cat` gives Type 5 and `Cat` "0`"; since "0" is not in `ss`,
                                // `Cat1` becomes "E".
                                if (dr["Type"].ToString() == "0")
                                {
                                    myRow["Type"] = 5;
                                }
                                if (dr["Type"].ToString() == "4")
                                {
                                    // Master `Type` 4 rows get `lead` 5. Other rows keep whatever
                                    // default the table gives that column.
                                    myRow["lead"] = 5;
                                }

                                // A null or empty master `Cat` falls back to the master `Type`.
                                if (dr["Cat"].Equals(DBNull.Value))
                                {
                                    myRow["Cat"] = dr["Type"];
                                }
                                else if (dr["Cat"].ToString().Equals(string.Empty))
                                {
                                    myRow["Cat"] = dr["Type"];
                                }
                                else
                                {
                                    myRow["Cat"] = dr["Cat"];
                                }

                                // The same fallback as above, repeated into the string that
                                // decides `Cat1`. For example, `Cat` "B" stays "B", while `Cat`
                                // "7" becomes "E".
                                if (dr["Cat"].Equals(DBNull.Value))
                                {
                                    Cat = dr["Type"].ToString();
                                }
                                else if (dr["Cat"].ToString().Equals(string.Empty))
                                {
                                    Cat = dr["Type"].ToString();
                                }
                                else
                                {
                                    Cat = dr["Cat"].ToString();
                                }
                                if (ss.IndexOf(Cat) < 0) { Cat = "E"; }
                                myRow["Cat1"] = Cat;

                                ds.Tables[0].Rows.Add(myRow);
                            }
                        }
                    }
                    finally
                    {
                        // The `finally` releases the master command and connection even if reading
                        // fails. The exception then reaches the outer catch, and `Update` is
                        // skipped, so no rows from this call are saved.
                        cmd.Dispose();
                        cnT.Close();
                        cnT.Dispose();
                    }

                    daEst.Update(ds, GlobalClass.tableMaterials);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addMaterial");

            }

        }

        private void DeleteMatItems()
        {
            // Removes every row of the mat-items table, with no `SubID` filter.
            String strSQL = "Delete " + GlobalClass.tableMatItems;

            using (SqlCeCommand cmdLbr1 = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
            {
                cmdLbr1.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// For each distinct `Cat1` of this sub-estimate, adds a heading row whose `MatId` is the
        /// category code itself, unless a row with that `MatId` already exists. Because a heading's
        /// `Cat1` equals its own code, running this again finds the heading and adds nothing new.
        /// </summary>
        public void MaterialHeads()
        {
            try
            {
                String MatCat = "";

                String strSQL = "SELECT DISTINCT Cat1 FROM " + GlobalClass.tableMaterials + " WHERE SubID = @SubID";

                using (SqlCeCommand cmd4 = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    cmd4.Parameters.AddWithValue("SubID", GlobalClass.subID);

                    using (SqlCeDataReader rdr = cmd4.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            MatCat = rdr["Cat1"].ToString();
                            if (!MatExists(MatCat))
                            {
                                addHead(MatCat);
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "MaterialHeads");

            }

        }

        /// <summary>
        /// Maps a category code to a heading name and type. Codes 1 to 6 use their own number as
        /// `Type`, and A to E use 5. An unknown code inserts an empty name with `Type` 5. The row
        /// is written with `Special` -1, `BillQty` 0 and a null `Lead`. `Special` -1 is the value
        /// `doMatTypefor` uses to tell these rows apart from `Special` 0 rows.
        /// </summary>
        void addHead(String matCat)
        {
            byte matType = 5;
            try
            {

                String matName = "";

                if (matCat.Equals("1"))
                {
                    matName = "MACHINERY"; matType = 1;
                }
                else if (matCat.Equals("2"))
                {
                    matName = "L A B O U R"; matType = 2;
                }
                else if (matCat.Equals("3"))
                {
                    matName = "L A B O U R  C H A R G E S"; matType = 3;
                }
                else if (matCat.Equals("4"))
                {
                    matName = "C A R R I A G E"; matType = 4;
                }
                else if (matCat.Equals("5"))
                {
                    matName = "M A T E R I A L S"; matType = 5;
                }
                else if (matCat.Equals("6"))
                {
                    matName = "L A B O U R (Elec)"; matType = 6;
                }
                else if (matCat.Equals("A"))
                {
                    matName = "CEMENT"; matType = 5;
                }
                else if (matCat.Equals("B"))
                {
                    matName = "BITUMEN"; matType = 5;
                }
                else if (matCat.Equals("C"))
                {
                    matName = "DIESEL & POL"; matType = 5;
                }
                else if (matCat.Equals("D"))
                {
                    matName = "IRON & STEEL"; matType = 5;
                }
                else if (matCat.Equals("E"))
                {
                    matName = "OTHERS"; matType = 5;
                }

                String strSQL = "";

                strSQL += "Insert Into " + GlobalClass.tableMaterials + " (SubID, MatId, MatName, Type, Special, BillQty, Lead, Cat1) Values ";
                strSQL += "(@SubID, @MatId, @MatName, @Type, -1, 0, null, @Cat1)";

                using (SqlCeCommand cmdIns = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    cmdIns.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    cmdIns.Parameters.AddWithValue("MatId", matCat);
                    cmdIns.Parameters.AddWithValue("MatName", matName);
                    cmdIns.Parameters.AddWithValue("Type", matType);
                    cmdIns.Parameters.AddWithValue("Cat1", matCat);

                    // The insert returns no result set, so the value from `ExecuteScalar` is
                    // ignored.
                    cmdIns.ExecuteScalar();
                }


            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addHead");

            }
        }



        /// <summary>
        /// Counts the rows of this sub-estimate with the given `MatId` and returns true when the
        /// count is above zero. If the query fails, it shows a message and returns false, so
        /// callers go on to add the row.
        /// </summary>
        bool MatExists(String MatId)
        {

            bool Exists = false;

            try
            {
                object ct;
                String strSQL = "Select Count(*) RCnt From " + GlobalClass.tableMaterials + " WHERE SubID = @SubID And MatId = @MatId";

                using (SqlCeCommand cmd = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("MatId", MatId);

                    ct = cmd.ExecuteScalar();
                }

                int nCnt; nCnt = Convert.ToInt16(ct);

                if (nCnt > 0) { Exists = true; }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "MatExists");
            }

            return Exists;

        }


        /// <summary>
        /// A separate public step that `doML` does not call. On `Special` 0 rows, `Type` 0 becomes
        /// 5. The `Type` 0 rows with `Special` -1 are then deleted. Because the two conditions
        /// differ on `Special`, the update does not change which rows the delete removes.
        /// </summary>
        public void doMatTypefor()
        {
            try
            {
                String strSQL;

                strSQL = "";
                strSQL += "Update " + GlobalClass.tableMaterials + " Set Type = 5 ";
                strSQL += " WHERE SubID = @SubID ";
                strSQL += " And Type = 0 And Special = 0";
                using (SqlCeCommand cmdUpd = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    cmdUpd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmdUpd.ExecuteNonQuery();

                    strSQL = "";
                    strSQL += "Delete " + GlobalClass.tableMaterials;
                    strSQL += " WHERE SubID = @SubID ";
                    strSQL += " And Type = 0 And Special = -1";
                    // Swapping `CommandText` reuses the command, so the `@SubID` parameter added
                    // above still applies to the delete.
                    cmdUpd.CommandText = strSQL;
                    cmdUpd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doMatTypefor");

            }


        }

    }
}
