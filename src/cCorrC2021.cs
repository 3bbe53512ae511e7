/*
 * Applies fixed, hard-coded corrections to the SQL Server Compact master database named by
 * GlobalClass.cnsMaster. The corrections cover offset numbers, item and material IDs,
 * descriptions, units, analysis levels and prices, and one group of items is deleted. Each method
 * opens its own connection, runs its UPDATE or DELETE statements one after another on one command,
 * closes, and reports any exception in a message box instead of throwing. Two methods import
 * cement, bitumen or price columns from another database file under GlobalClass.DBPath. One method
 * copies the master's cement columns into the current estimate through GlobalClass.cnEstCurrent.
 * Some pairs depend on call order, for example doChange0_1405 before doChange0_1405_1.
 */
namespace Esta14
{
    /// <summary>
    /// The class has no fields, so calls share no state; every method builds and disposes its own
    /// connection and commands. Because each method swallows its exceptions, a caller cannot tell
    /// from the call whether a correction ran.
    /// </summary>
    class cCorrC2021
    {
        /// <summary>
        /// Multiplies OffsetNo by ten on Analysise2022 rows whose offset is 110 or 118, except rows
        /// whose item ID begins "14.". For example, 110 becomes 1100 and 118 becomes 1180. Neither
        /// result is in the IN list, so a second run changes nothing.
        /// </summary>
        public void doRemoveWatCE2022()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();

                    sqlStr = "Update Analysise2022 Set Offsetno = Offsetno * 10 where offsetno in (110, 118) and itemid not like '14.%'";
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "doRemoveWatCE2022"); }
        }
        
        /// <summary>
        /// Replaces item 9.134.1.2.3 in the Items table chosen by GlobalClass.DSR with the row
        /// stored under the mistyped ID '9.134 1.2.3', which has a space. With a DSR of C2021, for
        /// instance, both statements act on ItemsC2021.
        /// </summary>
        public void doChange91341123()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();

                    // The correct ID is deleted first so that the rename that follows cannot leave
                    // two rows with the same ItemId. If no mistyped row exists, the net effect is
                    // that 9.134.1.2.3 is simply gone.
                    sqlStr = "Delete Items" + GlobalClass.DSR + " Where ItemId = '9.134.1.2.3'";
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.ExecuteNonQuery();
                        // SortId is set along with the ID because the renamed row keeps its old
                        // SortId otherwise. The same command object is reused with new text, which
                        // is why CommandText is reassigned before each ExecuteNonQuery.
                        sqlCmd.CommandText  = "Update Items" + GlobalClass.DSR + " Set Itemid = '9.134.1.2.3', Sortid='090134010203' Where Itemid = '9.134 1.2.3'";
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "doChange91341123"); }
        }

        public void doChangeCQtyTot2_10_1_1to3()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    sqlStr = "";
                    sqlStr += "Update AnalysisC2021 Set MatID = '2.8.1', MatDesc = 'Rate as per item no. 2.8.1 of SH: Earth work' ";
                    sqlStr += "Where itemid in ('2.10.1.1', '2.10.1.2', '2.10.1.3') ";
                    // Only the two mistyped forms '28.1' and '2.81' are rewritten. A row of these
                    // items already holding '2.8.1' or any other MatID keeps its value, while its
                    // description is left as it was.
                    sqlStr += "And (MatID = '28.1' or MatID = '2.81')";
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.ExecuteNonQuery();
                        // CQty is cleared on every row before the copy below. Without this step,
                        // rows whose OffsetNo is null would keep a stale CQty; with it, only rows
                        // that have an offset end up with CQty equal to Qty.
                        sqlCmd.CommandText = "Update AnalysisC2021 Set CQty = null ";
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "Update AnalysisC2021 Set CQty = Qty Where OffsetNo is not null ";
                        sqlCmd.ExecuteNonQuery();
                        // Total is nulled only where OffsetNo is null, so every row that got a
                        // CQty above keeps its Total.
                        sqlCmd.CommandText = "Update AnalysisC2021 Set Total = Null Where OffsetNo is null ";
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "Update AnalysisC2021 Set Qty=null, pUnit = null Where Itemid = '9.147.B4.2' And SRNo = 1";
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "doChange91341123"); }
        }

        /// <summary>
        /// Normalises MatID values in AnalysisC2021: it strips a leading space from two IDs,
        /// collapses two IDs that appear inside longer text, and maps 9114 to 0114. Each statement
        /// commits on its own, so an exception part way leaves the earlier ones applied.
        /// </summary>
        public void doUpdtWrongMatID()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    // The command starts with an empty text. Each ExecuteNonQuery below runs only
                    // after CommandText has been set.
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.CommandText = "Update Analysisc2021 Set MatID='0102' Where MatID=' 0102'";
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "Update Analysisc2021 Set MatID='0131' Where MatID=' 0131'";
                        sqlCmd.ExecuteNonQuery();
                        // The pattern matches any MatID that contains 2208 anywhere. For example,
                        // '12208', ' 2208' and '2208x' would all become '2208'. The same applies
                        // to 7181 in the next statement.
                        sqlCmd.CommandText = "Update Analysisc2021 Set MatID='2208' Where MatID Like '%2208%'";
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "Update Analysisc2021 Set MatID='7181' Where MatID Like '%7181%'";
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "Update Analysisc2021 Set MatID='0114' Where MatID='9114'";
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "doUpdtWrongMatID"); }
        }

        /// <summary>
        /// Sets LeadType to 2 for items 1.2.8 and 1.2.9, and sets both Price and OrigPrice of item
        /// 13.50.2 to 61.45 in ItemsC2021. Writing both columns keeps OrigPrice equal to the new
        /// Price for that item.
        /// </summary>
        public void doUpdt13502()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.CommandText = "Update itemsc2021 Set LeadType=2 where itemid in ('1.2.8', '1.2.9')";
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "Update itemsc2021 Set Price = 61.45, OrigPrice = 61.45 where itemid ='13.50.2'";
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "doUpdt13502"); }
        }

        /// <summary>
        /// Sets the quantity of one material in two pairs of items of AnalysisC2021. Material 7008
        /// in items 6.32.1 and 6.32.2 gets 0.494, and material 7737 in items 6.45.1 and 6.45.2 gets
        /// 0.565.
        /// </summary>
        public void doUpdt6_45_1_2()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        // Assigning sqlStr alone would not change the command. The CommandText
                        // assignment on the next line is what makes the new statement run.
                        sqlStr = "Update AnalysisC2021 Set Qty = 0.494 Where  MatId = '7008' And ItemId In ('6.32.1', '6.32.2')";
                        sqlCmd.CommandText = sqlStr;
                        sqlCmd.ExecuteNonQuery();
                        sqlStr = "Update AnalysisC2021 Set Qty = 0.565 Where  MatId = '7737' And ItemId In ('6.45.1', '6.45.2')";
                        sqlCmd.CommandText = sqlStr;
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "doUpdt13502"); }
        }

        /// <summary>
        /// Rewrites the description text of rows 1 to 4 of item 16.46.1 in AnalysisC2021, one row
        /// per statement matched by SrNo. Rows with other SrNo values are untouched.
        /// </summary>
        public void doUpdt16_46_1()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlStr = "Update AnalysisC2021 Set MatDesc = 'Details of cost for 12 mm wide 25 mm deep and 300 metres in length.' Where Itemid='16.46.1' And SrNo= 1";
                        sqlCmd.CommandText = sqlStr;
                        sqlCmd.ExecuteNonQuery();

                        // The text's figures agree: 300 × 0.012 × 0.025 = 0.09 cum. The row for
                        // SrNo 4 then gives 1020 kg per cum × 0.09 = 91.80 kg.
                        sqlStr = "Update AnalysisC2021 Set MatDesc = 'Sealing compound300x0.012x0.025 = 0.09cum.' Where Itemid='16.46.1' And SrNo= 2 ";
                        sqlCmd.CommandText = sqlStr;
                        sqlCmd.ExecuteNonQuery();

                        sqlStr = "Update AnalysisC2021 Set MatDesc = 'Weight 1020 kg. per cum.' Where Itemid='16.46.1' And SrNo= 3 ";
                        sqlCmd.CommandText = sqlStr;
                        sqlCmd.ExecuteNonQuery();

                        sqlStr = "Update AnalysisC2021 Set MatDesc = '= 1020x0.09 = 91.80 kg' Where Itemid='16.46.1' And SrNo= 4 ";
                        sqlCmd.CommandText = sqlStr;
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "doUpdt13502"); }
        }

        public void doUpdtWrongMatID2()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.CommandText = "update analysisc2021 set Matid = '13.35.1' Where Matid = '1335.1'";
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "update analysisc2021 set Matid = '5.9.3'  Where Matid = '39.3'";
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "update analysisc2021 set Matid = '2.25'  Where Matid = '2.75'";
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "update analysisc2021 set Matid = '13.9.1'  Where Matid = '139.1'";
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "update analysisc2021 set Matid = '5.33.2.1'  Where Matid = '5.33.21'";
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "update analysisc2021 set Matid = '4.1.11'  Where Matid = '4.1 11'";
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "doUpdtWrongMatID"); }
        }

        /// <summary>
        /// Sets the unit to 'sqm' for every child of item 9.124 in the DSR-selected Items table.
        /// The pattern '9.124.%' needs a dot after 124, so '9.124' itself and IDs such as '9.1240'
        /// are not matched.
        /// </summary>
        public void doChange9124_123()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();

                    sqlStr = "Update Items" + GlobalClass.DSR + " Set Eunit = 'sqm' Where ItemId Like '9.124.%'";
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "doChange9124_123"); }
        }
        /// <summary>
        /// Nulls Total on AnalysisC2021 rows whose MatDesc is exactly '0.1405'. The pattern has no
        /// wildcard, so LIKE acts as an equality test here. This must run before doChange0_1405_1,
        /// which nulls that same MatDesc; after that, this statement would match nothing.
        /// </summary>
        public void doChange0_1405()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();

                    sqlStr = "Update AnalysisC2021 Set Total = null Where Matdesc Like '0.1405'";
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "doChange0_1405"); }
        }

        /// <summary>
        /// Clears the '0.1405' description that doChange0_1405 uses to find its rows. If it runs
        /// first, the Total values on those rows can no longer be reached by that method.
        /// </summary>
        public void doChange0_1405_1()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();

                    sqlStr = "Update AnalysisC2021 Set Matdesc = null Where Matdesc Like '0.1405'";
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "doChange0_1405_1"); }
        }
        /// <summary>
        /// Marks four items of AnalysisC2021 with AnalysisLevel 1. All rows of those items are set,
        /// whatever their SrNo.
        /// </summary>
        public void doUpdALevel()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();

                    sqlStr = "Update AnalysisC2021 Set AnalysisLevel = 1 Where ItemID In ('12.26.1', '5.29.1.1', '9.105.4', '9.133.2.1')";
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "doUpdALevel"); }
        }

        /// <summary>
        /// Writes newMatName as the name of material 0367 in the DSR-selected Materials table, and
        /// as the MatDesc of every analysis row using 0367 in the matching Analysis table. It does
        /// this through one parameter.
        /// </summary>
        public void doChangeCementDescr(string newMatName)
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();

                    sqlStr = "Update Materials" + GlobalClass.DSR + " Set MatName = @MatName Where MatId = '0367'";
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.Parameters.AddWithValue("MatName", newMatName);
                        sqlCmd.ExecuteNonQuery();
                        // Changing CommandText does not clear the Parameters collection. The
                        // @MatName value added above is therefore still bound when the second
                        // statement runs.
                        sqlCmd.CommandText = "Update Analysis" + GlobalClass.DSR + " Set MatDesc = @MatName Where MatId = '0367'";
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "doChangeCementDescr"); }
        }

        /// <summary>
        /// Removes every item whose ID starts with '9.147' from the items, hierarchy and analysis
        /// tables of C2021. This also covers the 9.147.B4.2 row that doChangeCQtyTot2_10_1_1to3
        /// edits.
        /// </summary>
        public void del_9_147A_C2021()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();

                    // The prefix pattern has no dot after 147, so besides '9.147', '9.147A' and
                    // '9.147.B4.2' it would also match an ID such as '9.1470'. Each DELETE commits
                    // separately; if a later one throws, the earlier deletions remain.
                    sqlStr = "Delete ItemsC2021 Where Itemid Like '9.147%'";
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "Delete ItemHierC2021 Where Itemid like '9.147%'";
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "Delete AnalysisC2021 Where Itemid like '9.147%'";
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "del_9_147A_C2021"); }
        }

        /// <summary>
        /// Sets the price, unit, lead type and group of item 9.138 in ItemsC2021, then copies Price
        /// into OrigPrice for all items in group 5.
        /// </summary>
        public void updEUnitC2021_2()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();

                    sqlStr = "Update ItemsC2021 Set Price = 35982.00, NUnit = 1, EUnit = 'sqm', LeadType = 0, Gori = 5 Where ItemID = '9.138'";
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.ExecuteNonQuery();
                        // This must follow the first statement: setting Gori to 5 on item 9.138 is
                        // what brings it into this update, so its OrigPrice also becomes 35982.00.
                        // Every other item already in group 5 is reset to its own current Price as
                        // well.
                        sqlCmd.CommandText = "Update ItemsC2021 Set OrigPrice = Price Where GorI = 5";
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "updEUnitC2021_2"); }
        }

        /// <summary>
        /// Sets the Price of item 1.1.1B in ItemsP2023 to 24730. OrigPrice is not touched, unlike
        /// the C2021 price updates in this class.
        /// </summary>
        public void updRateP2023_1_1_1B()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();

                    sqlStr = "Update ItemsP2023 Set Price = 24730 Where ItemID = '1.1.1B'";
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "updRateP2023_1_1_1B"); }
        }

        /// <summary>
        /// Sets nUnit to 1 for item 13.63.1 in ItemsC2021; no other column changes.
        /// </summary>
        public void updEUnitC2021_1()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();

                    sqlStr = "Update ItemsC2021 Set nUnit = 1 Where ItemID = '13.63.1'";
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "updEUnitC2021_1"); }
        }

        /// <summary>
        /// Corrects the unit of three items in ItemsC2021. Item 5.48.3 also gets nUnit 1, and item
        /// 26.59A also moves to group 6, so it falls outside updEUnitC2021_2's group-5 OrigPrice
        /// copy.
        /// </summary>
        public void updEUnitC2021()
        {
            try
            {
                string sqlStr = "";
                using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cn.Open();

                    sqlStr = "Update ItemsC2021 Set EUnit = 'cum', nUnit = 1 Where ItemID = '5.48.3'";
                    using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                    {
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "Update ItemsC2021 Set EUnit = 'cum' Where ItemID = '16.75'";
                        sqlCmd.ExecuteNonQuery();
                        sqlCmd.CommandText = "Update ItemsC2021 Set EUnit = 'metre', Gori = 6 Where ItemID = '26.59A'";
                        sqlCmd.ExecuteNonQuery();
                    }
                    cn.Close();
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "updEUnitC2021"); }
        }

        /// <summary>
        /// Imports the Cement, WCement and Bitumen columns for ItemsC2021 from table CemWCBituC2021
        /// in the named file under GlobalClass.DBPath. The file is read in full into memory first,
        /// then the master is updated row by row on one open connection. If the file is missing,
        /// the method only shows a message, and the master is left unchanged.
        /// </summary>
        public void updPriceCemC2021(string fileName, bool bmaster21_Cem1)
        {
            try
            {
                if (System.IO.File.Exists(GlobalClass.DBPath + "\\" + fileName))
                {
                    // The source connection string is built from the same path that was checked
                    // for existence above.
                    string cnsFrom = "Data Source=" + GlobalClass.DBPath + "\\" + fileName +
                            ";Persist Security Info=False; Password =" + GlobalClass.dhearu;

                    System.Data.DataSet ds = new System.Data.DataSet();
                    System.Data.DataTable dt = new System.Data.DataTable();
                    using (System.Data.SqlServerCe.SqlCeDataAdapter adComboNew = new System.Data.SqlServerCe.SqlCeDataAdapter(
                                    "Select ItemID, Cement, WCement, Bitumen From CemWCBituC2021", cnsFrom))
                    {
                        // The adapter names the filled table "ItemsC2021", but the code reads it
                        // back as Tables[0]. That name has no effect on which rows are imported.
                        adComboNew.Fill(ds, "ItemsC2021");
                        dt = ds.Tables[0];
                    }

                    string itemId = "";
                    string sqlStr = "";
                    using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                    {
                        cn.Open();

                        // All three columns are cleared for every item before the import, so an
                        // item absent from the file, or with a null value there, ends up null
                        // rather than keeping its old figure. It runs only once the file has been
                        // read.
                        string clearStr = "Update ItemsC2021 Set Cement = Null, WCement = Null, Bitumen = Null ";
                        using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(clearStr, cn))
                        {
                            sqlCmd.ExecuteNonQuery();
                        }

                        // Each column is written only when the file holds a value for it, so a
                        // null stays as the null set by the clear step. If the file lists an
                        // ItemID twice, the later row's non-null values overwrite the earlier
                        // ones. An ItemID missing from ItemsC2021 updates zero rows.
                        foreach (System.Data.DataRow dr in dt.Rows)
                        {
                            itemId = dr["ItemId"].ToString();

                            if (!dr["Cement"].Equals(System.DBNull.Value))
                            {
                                sqlStr = "Update ItemsC2021 Set Cement = @Cement Where ItemID = @ItemID ";

                                using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                                {
                                    sqlCmd.Parameters.AddWithValue("Cement", dr["Cement"]);
                                    sqlCmd.Parameters.AddWithValue("ItemID", itemId);
                                    sqlCmd.ExecuteNonQuery();
                                }
                            }

                            if (!dr["WCement"].Equals(System.DBNull.Value))
                            {
                                sqlStr = "Update ItemsC2021 Set WCement = @WCement Where ItemID = @ItemID ";

                                using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                                {
                                    sqlCmd.Parameters.AddWithValue("WCement", dr["WCement"]);
                                    sqlCmd.Parameters.AddWithValue("ItemID", itemId);
                                    sqlCmd.ExecuteNonQuery();
                                }
                            }

                            if (!dr["Bitumen"].Equals(System.DBNull.Value))
                            {
                                sqlStr = "Update ItemsC2021 Set Bitumen = @Bitumen Where ItemID = @ItemID ";

                                using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                                {
                                    sqlCmd.Parameters.AddWithValue("Bitumen", dr["Bitumen"]);
                                    sqlCmd.Parameters.AddWithValue("ItemID", itemId);
                                    sqlCmd.ExecuteNonQuery();
                                }
                            }
                        }
                        cn.Close();
                    }
                    // The early return skips the "not found" message that follows, which is
                    // reached only when the file does not exist.
                    return;
                }
                System.Windows.Forms.MessageBox.Show("File : " + GlobalClass.DBPath + "\\" + fileName + " not found ");
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "updPriceCemC2021"); }
        }

        /// <summary>
        /// Copies Cement, WCement and Bitumen from the DSR-selected master Items table into the
        /// current estimate's table, GlobalClass.tableEstItems. It works through
        /// GlobalClass.cnEstCurrent, which this method never opens or closes, so that connection
        /// must already be open.
        /// </summary>
        public void updPriceCemC2021ToEst()
        {
            try
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                System.Data.DataTable dt = new System.Data.DataTable();
                using (System.Data.SqlServerCe.SqlCeDataAdapter adComboNew = new System.Data.SqlServerCe.SqlCeDataAdapter(
                                "Select ItemID, Cement, WCement, Bitumen From Items"+GlobalClass.DSR, GlobalClass.cnsMaster))
                {
                    adComboNew.Fill(ds, "Items"+GlobalClass.DSR);
                    dt = ds.Tables[0];
                }

                string itemId = "";
                string sqlStr = "";
                // There is no clearing step here. A null in the master leaves the estimate's
                // existing value in place, and a master item absent from the estimate updates
                // nothing.
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    itemId = dr["ItemId"].ToString();

                    if (!dr["Cement"].Equals(System.DBNull.Value))
                    {
                        sqlStr = "Update " + GlobalClass.tableEstItems + " Set Cement = @Cement Where ItemID = @ItemID ";

                        using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, GlobalClass.cnEstCurrent))
                        {
                            sqlCmd.Parameters.AddWithValue("Cement", dr["Cement"]);
                            sqlCmd.Parameters.AddWithValue("ItemID", itemId);
                            sqlCmd.ExecuteNonQuery();
                        }
                    }

                    if (!dr["WCement"].Equals(System.DBNull.Value))
                    {
                        sqlStr = "Update " + GlobalClass.tableEstItems + " Set WCement = @WCement Where ItemID = @ItemID ";

                        using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, GlobalClass.cnEstCurrent))
                        {
                            sqlCmd.Parameters.AddWithValue("WCement", dr["WCement"]);
                            sqlCmd.Parameters.AddWithValue("ItemID", itemId);
                            sqlCmd.ExecuteNonQuery();
                        }
                    }

                    if (!dr["Bitumen"].Equals(System.DBNull.Value))
                    {
                        sqlStr = "Update " + GlobalClass.tableEstItems + " Set Bitumen = @Bitumen Where ItemID = @ItemID ";

                        using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, GlobalClass.cnEstCurrent))
                        {
                            sqlCmd.Parameters.AddWithValue("Bitumen", dr["Bitumen"]);
                            sqlCmd.Parameters.AddWithValue("ItemID", itemId);
                            sqlCmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "updPriceCemC2021ToEst"); }
        }
        
        /// <summary>
        /// Reloads Price and OrigPrice in ItemsC2021 from the ItemsC2021 table of the
        /// master21_Rates file under GlobalClass.DBPath, which is named without an extension. Only
        /// master rows with CSNo 0 are changed.
        /// </summary>
        public void updPriceC2021()
        {
            try
            {
                if (System.IO.File.Exists(GlobalClass.DBPath + "\\master21_Rates"))
                {
                    string cnsFrom = "Data Source=" + GlobalClass.DBPath + "\\master21_Rates" +
                            ";Persist Security Info=False; Password =" + GlobalClass.dhearu;

                    System.Data.DataSet ds = new System.Data.DataSet();
                    System.Data.DataTable dt = new System.Data.DataTable();
                    using (System.Data.SqlServerCe.SqlCeDataAdapter adComboNew = new System.Data.SqlServerCe.SqlCeDataAdapter(
                                    "Select ItemID, Price From ItemsC2021", cnsFrom))
                    {
                        adComboNew.Fill(ds, "ItemsC2021");
                        dt = ds.Tables[0];
                    }

                    string itemId = "";
                    string sqlStr = "";
                    decimal Price = 0;
                    using (System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                    {
                        cn.Open();
                        foreach (System.Data.DataRow dr in dt.Rows)
                        {
                            itemId = dr["ItemId"].ToString();
                            // An item with a null Price is skipped, and the items after it are
                            // still repriced.
                            if (dr.IsNull("Price"))
                                continue;
                            // A Price that cannot be converted to decimal throws. The catch below
                            // then ends the loop, and the rows already processed keep their new
                            // prices.
                            Price = System.Convert.ToDecimal(dr["Price"]);

                            // Both columns take the same @Price parameter, so after the update
                            // OrigPrice equals Price for every matched row. The CSNo = 0 condition
                            // means rows with any other CSNo keep their prices even when their
                            // ItemID is in the file.
                            sqlStr = "Update ItemsC2021 Set Price = @Price, OrigPrice = @Price Where ItemID = @ItemID And CSNo = 0 ";

                            using (System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(sqlStr, cn))
                            {
                                sqlCmd.Parameters.AddWithValue("ItemID", itemId);
                                sqlCmd.Parameters.AddWithValue("Price", Price);
                                sqlCmd.ExecuteNonQuery();
                            }
                        }
                        cn.Close();
                    }
                    return;
                }
                // Reached only when master21_Rates does not exist in GlobalClass.DBPath; the
                // method then changes nothing.
                System.Windows.Forms.MessageBox.Show("File : " + GlobalClass.DBPath + "\\master21_Rates not found ");
            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "updPriceC2021"); }
        }
    }
}
