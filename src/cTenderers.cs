/*
 * Reads and writes the tender data of the current estimate database over the shared
 * GlobalClass.cnEstCurrent connection. That data covers the Tenderer list, each tenderer's item
 * rates in TendererRatesV, the estimate settings in EstNames and the text blocks of the printed
 * forms in the Forms table. Several methods pass state through GlobalClass instead of arguments:
 * addTendererRates sets ContractorID, which getTendererRates, updateTendererTotal, getTendererData
 * and saveAgreement read, and getEstParams loads the flags (Abc, shead, Order, subest, AAESNO)
 * that shape the rate queries. The data needs this order: addTenderer, then addTendererRates, then
 * updateTendererRate per item, then updateTendererTotal and updateTendererRank. Every method
 * catches its own exceptions, shows the message in a box and returns a default value.
 */
using System;

using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Has no fields; each method builds its own command or adapter on GlobalClass.cnEstCurrent, so
    /// an instance can be created where needed and dropped. Methods using ExecuteNonQuery,
    /// ExecuteScalar or ExecuteReader need that connection already open. The SqlCeDataAdapter.Fill
    /// calls open and close it themselves when it is closed.
    /// </summary>
    class cTenderers
    {
        /// <summary>
        /// Sets AAESHA on every EstNames row, because the UPDATE has no WHERE clause. getEstParams
        /// reads the column back into GlobalClass.AAESHA and uses "E" when it is NULL.
        /// </summary>
        public void UpdateAAESHA(string sAAESHA)
        {
            try
            {
                string SQL = "Update EstNames Set AAESHA = @AAESHA";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("AAESHA", sAAESHA);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "UpdateAAESHA");
            }
        }

        /// <summary>
        /// Returns the first EstNames row holding the four percentage columns, or null when
        /// anything fails. On an empty table, reading Rows[0] throws, and the empty catch swallows
        /// that without a message, unlike every other method here. Callers must test for null
        /// before reading columns.
        /// </summary>
        public DataRow getMatLabSummRow()
        {
            DataRow dr = null;

            try
            {
                string SQL = "Select SDPercent, STPercent, ITPercent, SCPercent from EstNames";
                DataTable dt = new DataTable();

                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt);
                }

                dr = dt.Rows[0];
            }
            catch (Exception)
            {
            }

            return dr;
        }

        /// <summary>
        /// Loads all tenderers in ID order. The fill goes into a DataSet so a failure can be seen
        /// afterwards, and the method then returns a new empty DataTable instead of null.
        /// </summary>
        public DataTable getTenderers()
        {
            DataSet dt = new DataSet();
            try
            {
                string SQL = "SELECT ID, Name, Address, Phone, Total, Perc, Enhance, Net, Rank FROM Tenderer Order By ID";
                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getTenderers");
            }

            // Tables.Count is 0 only when Fill threw before adding a table; a query with no rows
            // still adds a table with its columns and no rows.
            return dt.Tables.Count > 0 ? dt.Tables[0] : new DataTable();
        }

        /// <summary>
        /// Touches only the Tenderer table; the rate rows keyed to the same ID through ContractorID
        /// are removed by deleteTendererRates.
        /// </summary>
        public void deleteTenderer(long ID)
        {
            try
            {
                string SQL = "Delete Tenderer Where ID = @ID";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", ID);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "deleteTenderer");
            }
        }

        /// <summary>
        /// Deletes every rate row whose ContractorID equals the argument, which is the Tenderer ID
        /// written by addTendererRates. An ID with no rows deletes nothing and raises no error.
        /// </summary>
        public void deleteTendererRates(long ContrID)
        {
            try
            {
                string SQL = "Delete TendererRatesV Where ContractorID = @ContractorID";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ContractorID", ContrID);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "deleteTendererRates");
            }
        }

        /// <summary>
        /// Counts a tenderer as existing only when a row matches both Name and Phone exactly; the
        /// same name with another phone does not count. Any failure shows a message and returns
        /// false.
        /// </summary>
        public Boolean TendererExists(cCompany compny)
        {
            Boolean RetVal = false;
            try
            {
                int iCnt = 0;
                string SQL = "Select Count(*) Cnt From Tenderer Where Name = @Name And Phone = @Phone"; 
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("Name", compny.CompanyName);
                    cmd.Parameters.AddWithValue("Phone", compny.CompanyPhone);
                    // ExecuteScalar returns the COUNT boxed; it is narrowed to Int16 here, and
                    // only whether it is above zero matters below.
                    iCnt = Convert.ToInt16(cmd.ExecuteScalar());
                }
                if (iCnt > 0)
                {
                    RetVal = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addTenderer");
            }

            return RetVal;
        }

        /// <summary>
        /// Inserts name, address and phone only. Perc, Total, Net, Enhance and Rank get whatever
        /// the table gives missing columns until updateTendererTotal and updateTendererRank fill
        /// them. This method makes no duplicate check; TendererExists is the separate test.
        /// </summary>
        public void addTenderer(cCompany compny)
        {
            try
            {
                string SQL = "Insert Into Tenderer(Name, Address, Phone) Values (@Name, @Address, @Phone)";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("Name", compny.CompanyName);
                    cmd.Parameters.AddWithValue("Address", compny.CompanyAddress);
                    cmd.Parameters.AddWithValue("Phone", compny.CompanyPhone);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addTenderer");
            }
        }

        /// <summary>
        /// Changes the contact details of the tenderer with this ID and leaves its amounts and rank
        /// as they are. An ID that matches no row updates nothing, without error.
        /// </summary>
        public void updateTenderer(cCompany compny, long id)
        {
            try
            {
                string SQL = "Update Tenderer Set Name = @Name, Address = @Address, Phone = @Phone Where ID=@ID";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", id);
                    cmd.Parameters.AddWithValue("Name", compny.CompanyName);
                    cmd.Parameters.AddWithValue("Address", compny.CompanyAddress);
                    cmd.Parameters.AddWithValue("Phone", compny.CompanyPhone);
                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateTenderer");
            }
        }

        public void updateTenderer(cCompany compny, long id, double perc)
        {
            try
            {
                double factor = (100.0 + perc) / 100;
                // getEstTotal returns 0 after showing its own message when TotAftCI cannot be
                // read; the row is then still written with a total of 0.
                double tEst = getEstTotal();
                // Math.Round with two digits rounds midpoints to even by default, so a value lying
                // exactly on a half cent can round down.
                double tTen = Math.Round(tEst * factor, 2);


                string SQL = "Update Tenderer Set Name = @Name, Address = @Address, Phone = @Phone, Perc = @Perc, Total = @Total, Net = @Total Where ID=@ID";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", id);
                    cmd.Parameters.AddWithValue("Name", compny.CompanyName);
                    cmd.Parameters.AddWithValue("Address", compny.CompanyAddress);
                    cmd.Parameters.AddWithValue("Phone", compny.CompanyPhone);
                    cmd.Parameters.AddWithValue("Perc", perc);
                    cmd.Parameters.AddWithValue("Total", tTen);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateTenderer");
            }
        }

        /// <summary>
        /// Adds a tenderer quoted as a percentage over or under the estimate, computing the amount
        /// as the percentage overload of updateTenderer does. With TotAftCI = 150000 and perc = 5,
        /// the factor is 1.05 and Total and Net are both stored as 157500. No rate rows are created
        /// here; addTendererRates makes them for the newest tenderer.
        /// </summary>
        public void addTenderer(cCompany compny, double perc)
        {
            try
            {
                double factor = (100.0 + perc) / 100;
                double tEst = getEstTotal();
                double tTen = Math.Round(tEst * factor, 2);
                string SQL = "Insert Into Tenderer(Name, Address, Phone, Perc, Total, Net) Values (@Name, @Address, @Phone, @Perc, @Total, @Total)";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("Name", compny.CompanyName);
                    cmd.Parameters.AddWithValue("Address", compny.CompanyAddress);
                    cmd.Parameters.AddWithValue("Phone", compny.CompanyPhone);
                    cmd.Parameters.AddWithValue("Perc", perc);
                    cmd.Parameters.AddWithValue("Total", tTen);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addTenderer");
            }
        }

        /// <summary>
        /// Creates one rate row per estimate item for the tenderer with the highest ID and makes
        /// that tenderer current. The tenderer is found by Max(ID), not passed in, so this must run
        /// after the tenderer's INSERT. Called at any other time, the rows go to whichever tenderer
        /// holds the top ID.
        /// </summary>
        public void addTendererRates()
        {
            try
            {
                Object obj = new object();
                string SQL = "Select Max(ID) LastTenderer From Tenderer";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    // With no tenderers, Max returns DBNull, whose ToString is empty.
                    // Convert.ToInt64 then throws a FormatException, so nothing is inserted and
                    // ContractorID keeps its old value.
                    obj = cmd.ExecuteScalar();
                    Int64 LastID = Convert.ToInt64(obj.ToString());
                    // Stored before the insert so that getTendererRates and the other readers of
                    // ContractorID work on this tenderer straight away.
                    GlobalClass.ContractorID = LastID;

                    // LastID is a number parsed above, so joining it into the text gives a
                    // literal, for example "Select ItemID, 7 From EstItems". Only items with
                    // Special = 0 are copied. Rate is not listed, so each new row holds the column
                    // default until updateTendererRate sets it.
                    SQL = "Insert Into TendererRatesV (ItemId, ContractorID) Select ItemID, " + LastID.ToString() + " From EstItems Where Special = 0";
                    cmd.CommandText = SQL;
                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addTendererRates");
            }
        }

        /// <summary>
        /// Builds the rate grid for the tenderer in GlobalClass.ContractorID by joining its
        /// TendererRatesV rows to EstItems. The column list is fixed apart from the source of the
        /// serial number, so positions stay as the trailing comments note. Total is worked out per
        /// row as Rate * Qty / NUnit: Rate 250, Qty 40 and NUnit 10 give 1000.
        /// </summary>
        public DataTable getTendererRates()
        {
            DataSet dt = new DataSet();

            try
            {
                string SQL = "";
                // Abc picks the other serial column but aliases it SLNo, so readers of the result
                // see the same column name either way.
                if (GlobalClass.Abc)
                {
                    SQL += "SELECT I.SLNoAbc SLNo, ";      // 0
                }
                else
                {
                    SQL += "SELECT I.SLNo, ";      // 0
                }
                SQL += "R.ItemId, I.EFDescr, I.Lead, I.LeadUnit, Rate, ";  // 1,2,3,4,5 
                SQL += "I.NUnit, I.EUnit, I.GorI, I.EstID, I.Qty, I.SortId, R.ID, I.OriginalPrice, Rate*I.Qty/I.NUnit Total, I.LeadType ";
                SQL += "FROM  TendererRatesV AS R INNER JOIN EstItems AS I ON R.ItemId = I.ItemId ";
                SQL += "WHERE ContractorID = @ContractorID ";
                // With sub-heads shown or in "O" order, rows with GorI 0 and 1 are dropped;
                // otherwise every GorI up to 5 is kept. Rows with GorI above 5 never appear.
                if (GlobalClass.shead || GlobalClass.Order.Equals("O"))
                {
                    SQL += " And GorI > 1 And GorI <= 5 ";
                }
                else
                {
                    SQL += " And GorI <= 5 ";
                }
                // Order "O" sorts by ID within ItemNo; any other value, including the default "I"
                // from getEstParams, sorts by SortID.
                if (GlobalClass.Order.Equals("O"))
                {
                    SQL += "Order By ItemNo, ID";    
                }
                else
                {
                    SQL += "Order By ItemNo, SortID";
                }

                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    // Read from GlobalClass.ContractorID, so the current tenderer must be set
                    // first, for example by addTendererRates.
                    cmd.Parameters.AddWithValue("ContractorID", GlobalClass.ContractorID);
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getTendererRates");
            }

            // If the fill failed, the set has no tables and an empty table is returned after the
            // message box.
            return dt.Tables.Count > 0 ? dt.Tables[0] : new DataTable();
        }

        /// <summary>
        /// Sets the rate of one TendererRatesV row, addressed by its own ID (the R.ID column of
        /// getTendererRates), not by item or tenderer. The totals stored in Tenderer do not change
        /// here; updateTendererTotal recomputes them from these rates.
        /// </summary>
        public void updateTendererRate(long RowID, double tRate)
        {
            try
            {
                string SQL = "UPDATE TendererRatesV SET Rate = @Rate WHERE (ID = @ID)";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", RowID);
                    cmd.Parameters.AddWithValue("Rate", tRate);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateTendererRate");
            }
        }

        /// <summary>
        /// Reads the agreed tenderer name and the discount percentage that saveAgreement and
        /// updateAgreementDisc write to EstNames.
        /// </summary>
        public DataTable getAgreement()
        {
            DataTable dt = new DataTable();

            try
            {
                string SQL = "SELECT Tenderer, DiscPerc FROM EstNames";

                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getAgreement");
            }

            return dt;
        }

        /// <summary>
        /// Returns the current tenderer's row with DiscAmt added as Total * Enhance / 100: Total
        /// 50000 with Enhance 4 gives 2000. The tenderer comes from GlobalClass.ContractorID, and
        /// an ID with no row gives an empty table, not an error.
        /// </summary>
        public DataTable getTendererData()
        {
            DataTable dt = new DataTable();

            try
            {
                string SQL = "";
                SQL += "SELECT Name, Address, Phone, Total, Total*Enhance*0.01 DiscAmt, Perc, Enhance, Net, Rank FROM Tenderer ";
                SQL += "Where ID = @ID";

                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ID", GlobalClass.ContractorID);
                    using (SqlCeDataAdapter ad = new SqlCeDataAdapter(cmd))
                    {
                        ad.Fill(dt);
                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "button1_Click");
            }

            return dt;


        }

        /// <summary>
        /// Sums OriginalAmount over rows with GorI = 5. When there are none, SUM still returns one
        /// row whose AgreedAmount is DBNull, so readers must check before converting.
        /// </summary>
        public DataTable getAgreedTotalP()
        {
            DataTable dt = new DataTable();

            try
            {
                string SQL = "SELECT Sum(OriginalAmount) AgreedAmount FROM EstItems Where GorI = 5 ";

                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt);
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "button1_Click");
            }

            return dt;

        }

        /// <summary>
        /// Same shape as getAgreedTotalP but sums AgreedAmount, so both results share the alias
        /// AgreedAmount and can be read the same way.
        /// </summary>
        public DataTable getAgreedTotalI()
        {
            DataTable dt = new DataTable();

            try
            {
                string SQL = "SELECT Sum(AgreedAmount) AgreedAmount FROM EstItems Where GorI = 5";

                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt);
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "button1_Click");
            }

            return dt;


        }

        /// <summary>
        /// Returns only the Tenderer column of EstNames, which is the name saveAgreement stores.
        /// </summary>
        public DataTable getAgreedTenderer()
        {
            DataTable dt = new DataTable();

            try
            {
                string SQL = "SELECT Tenderer FROM EstNames ";

                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt);
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "button1_Click");
            }

            return dt;


        }

        /// <summary>
        /// Totals the current tenderer's rates over GorI = 5 rows, then stores Total, the Enhance
        /// percentage and Net = Total plus Enhance percent of Total. With rates summing to 120000
        /// and enhance = -3, eAmt is -3600.00 and Net is 116400. Only eAmt is rounded to two
        /// places; Total is stored as summed.
        /// </summary>
        public void updateTendererTotal(double enhance)
        {
            try
            {
                Object obj = new object();
                string SQL = "";
                SQL += "SELECT Sum(R.Rate* E.Qty/E.NUnit) TotAmt ";
                SQL += "FROM EstItems AS E INNER JOIN TendererRatesV AS R ON E.ItemId = R.ItemId ";
                SQL += "Where R.ContractorID = @ContractorID And E.GorI = 5";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ContractorID", GlobalClass.ContractorID);
                    obj = cmd.ExecuteScalar();
                    double tAmt = Convert.ToDouble(obj.ToString());
                    double eAmt = tAmt * enhance * .01;
                    eAmt = Math.Round(eAmt, 2);
                    double nAmt = tAmt + eAmt;

                    // The command is reused, so the earlier @ContractorID parameter stays in its
                    // collection and now feeds the WHERE ID clause; that is why it is not added
                    // again. ExecuteScalar runs the UPDATE just as ExecuteNonQuery would.
                    SQL = "Update Tenderer Set Total = @Total, Enhance = @Enhance, Net = @Net Where ID = @ContractorID";
                    cmd.Parameters.AddWithValue("Total", tAmt);
                    cmd.Parameters.AddWithValue("Enhance", enhance);
                    cmd.Parameters.AddWithValue("Net", nAmt);
                    cmd.CommandText = SQL;
                    cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateTendererTotal");
            }
        }      

        /// <summary>
        /// Renumbers Rank from 1 in ascending Net order, so the lowest Net gets rank 1. Equal Net
        /// values get consecutive ranks in the order the query returned them. It reads the stored
        /// Net, so Net must be up to date before it runs. The command builder derives the UPDATE
        /// from this SELECT, which needs ID to be the table's primary key.
        /// </summary>
        public void updateTendererRank()
        {
            try
            {
                string SQL = "Select ID, Rank  From Tenderer Order By Net";
                DataSet dt = new DataSet();

                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(ad))
                    {

                        // Filling under the name Tenderer lets Update below address the same table
                        // by that name.
                        ad.Fill(dt, "Tenderer");
                        int iRank = 0;

                        foreach (DataRow dr in dt.Tables[0].Rows)
                        {
                            iRank++;

                            dr["Rank"] = iRank;
                        }

                        // Sends the modified rows back through the UPDATE the command builder
                        // generated.
                        ad.Update(dt, "Tenderer");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateTendererRank");
            }

        }

        /// <summary>
        /// Loads the estimate settings from EstNames into the GlobalClass fields that the query
        /// builders branch on. Each row read overwrites the values before it, so with several rows
        /// the last one wins. The direct Boolean casts throw on NULL; the catch then shows the
        /// message, and only the fields assigned before the failing column hold new values.
        /// </summary>
        public void getEstParams()
        {
            try
            {
                string SQL = "Select * from EstNames";

                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            // MeasRepNo, RoundMeas and RoundMeas1 go through Convert.ToInt16,
                            // which throws on NULL and on values outside the Int16 range.
                            GlobalClass.MeasRepNo = Convert.ToInt16(rd["MeasRepNo"]);
                            GlobalClass.BillDiscOnTotal = (Boolean)rd["BillDiscOnTotal"];
                            GlobalClass.Abc = (Boolean)rd["Abc"];
                            GlobalClass.GST18 = (Boolean)rd["GST18"];
                            GlobalClass.GST18onSR = (Boolean)rd["GST18onSR"];
                            GlobalClass.itemRate = (Boolean)rd["TenderType"];
                            GlobalClass.subest = (Boolean)rd["subest"];
                            GlobalClass.shead = (Boolean)rd["SHead"];
                            // A NULL AAESHA becomes "E" and a NULL ItemOrder becomes "I". Any
                            // order other than "O" chooses the SortID ordering in the rate
                            // queries.
                            GlobalClass.AAESHA = (rd["AAESHA"].Equals(DBNull.Value) ? "E" : rd["AAESHA"].ToString());
                            GlobalClass.Order = (rd["ItemOrder"].Equals(DBNull.Value) ? "I" : rd["ItemOrder"].ToString());
                            // NoCarriageAnal is true when Hindi holds a positive number; NULL
                            // counts as 0 and gives false.
                            int iHindi = (rd["Hindi"].Equals(DBNull.Value) ? 0 : Convert.ToInt16(rd["Hindi"]));
                            GlobalClass.NoCarriageAnal = (iHindi > 0 ? true : false);

                            GlobalClass.roundEstAmount = (Boolean)rd["PrintOR"];
                            // roundJustAmount is true only when strCond is exactly the text "1";
                            // NULL turns into an empty string and gives false.
                            GlobalClass.roundJustAmount = (rd["strCond"].ToString().Equals("1") ? true : false);
                            GlobalClass.NameOfWork = rd["EstDesc"].ToString();
                            GlobalClass.TS = rd["TSNo"].ToString();
                            GlobalClass.AGREE = rd["AgreeNo"].ToString();
                            GlobalClass.ciText = rd["strDC"].ToString();
                            // A NULL TenderNo sets the global to 0; otherwise the value is turned
                            // into Int64 through its string form. That value is the tenderer ID
                            // stored by saveAgreement.
                            if (!rd["TenderNo"].Equals(DBNull.Value))
                            {
                                GlobalClass.TenderNo = Convert.ToInt64(rd["TenderNo"].ToString());
                            }
                            else
                            {
                                GlobalClass.TenderNo = 0;
                            }
                            GlobalClass.AAESNO = rd["AAESNO"].ToString();
                            GlobalClass.roundMeas = Convert.ToInt16(rd["RoundMeas"]);
                            GlobalClass.roundMeas1 = Convert.ToInt16(rd["RoundMeas1"]);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstParams");
            }


        }

        /// <summary>
        /// Lists every tenderer sorted by name. getTendererRates4Item sorts by the same Name
        /// column, so its rows follow this order.
        /// </summary>
        public DataTable getTendererNames()
        {
            DataTable dt = new DataTable();

            try
            {
                string SQL = "SELECT ID, Name, Total, Perc, Enhance, Net, EnhanceVal, Rank FROM Tenderer ORDER BY Name";

                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getTendererNames");
            }

            return dt;
        }

        /// <summary>
        /// Returns one item's rate from every tenderer, sorted by tenderer name. The name column
        /// itself is not returned, so the Rate values match up with tenderers only through that
        /// sort order. itemID goes in as a string parameter compared with ItemId.
        /// </summary>
        public DataTable getTendererRates4Item(string itemID)
        {
            DataTable dt = new DataTable();

            try
            {
                string SQL = "";
                SQL += "Select Itemid, Rate From TendererRatesV R Inner Join Tenderer T On R.contractorID = T.ID ";
                SQL += "Where ItemId = @ItemID ";
                SQL += "Order By T.Name";

                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ItemID", itemID);
                    using (SqlCeDataAdapter ad = new SqlCeDataAdapter(cmd))
                    {
                        ad.Fill(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getTendererNames");
            }

            return dt;
        }

        /// <summary>
        /// Builds the comparative statement set from EstItems joined to TendererRatesP, which gives
        /// the page number and three rate/amount column pairs, R1/A1 to R3/A3. Only rows with inEst
        /// = 1 and cType = 0 are kept. The Abc and Order flags choose the serial column and the
        /// sort, as in getTendererRates.
        /// </summary>
        public DataSet getComparative()
        {
            DataSet dt = new DataSet();

            try
            {
                string SQL = "";
                SQL += "SELECT I.EstID, R.Page PageNo, I.SortId, I.GorI, ";
                if (GlobalClass.Abc)
                {
                    SQL += "I.SLNoAbc SLNo, ";
                }
                else
                {
                    SQL += "I.SLNo, ";
                }
                // Qty is cast to nvarchar in the SQL, so it arrives as text, while EstRate and
                // EstAmount stay numeric.
                SQL += "I.EFDescr Descr, Cast(I.Qty As nVarChar) Qty, I.NUnit, I.EUnit, I.OriginalPrice EstRate, I.OriginalAmount EstAmount, ";      
                SQL += "R.R1, R.A1, R.R2, R.A2, R.R3, R.A3, I.Lead, I.LeadUnit "; 
                SQL += "FROM EstItems AS I INNER JOIN TendererRatesP AS R ON I.ItemId = R.ItemId ";
                SQL += " Where inEst = 1 And cType = 0 ";
                if (GlobalClass.Order.Equals("O"))
                {
                    SQL += " ORDER BY ItemNo, I.ID";
                }
                else
                {
                    SQL += " ORDER BY ItemNo, SortID";
                }


                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    // The table is named DataTable1; if Fill throws, the returned set has no table
                    // of that name.
                    ad.Fill(dt, "DataTable1");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getComparative");
            }

            return dt;
        }

        /// <summary>
        /// Fills a set with a table named EstNames holding the ID, name and description of every
        /// EstNames row.
        /// </summary>
        public DataSet getEstName()
        {
            DataSet dt = new DataSet();

            try
            {
                string SQL = null;
                SQL = "Select EstID, EstName, EstDesc from EstNames ";
                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt, "EstNames");
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstName");
            }

            return dt;
        }

        /// <summary>
        /// Records the chosen tender on every EstNames row: the discount percentage, the tenderer
        /// name and GlobalClass.ContractorID as TenderNo. getEstParams later reads TenderNo into
        /// GlobalClass.TenderNo, so the current tenderer must be set before this call.
        /// </summary>
        public void saveAgreement(double dDiscPerc, string sTenderer)
        {
            try
            {
                string SQL = "Update EstNames Set DiscPerc = @DiscPerc, TenderNo = @TenderNo, Tenderer = @Tenderer";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    // Parameters are matched by name, so the order they are added in can differ
                    // from the order in the SQL.
                    cmd.Parameters.AddWithValue("TenderNo", GlobalClass.ContractorID);
                    cmd.Parameters.AddWithValue("Tenderer", sTenderer);
                    cmd.Parameters.AddWithValue("DiscPerc", dDiscPerc);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saveAgreement");
            }
        }

        /// <summary>
        /// Changes only DiscPerc and keeps the tenderer name and TenderNo written by saveAgreement.
        /// </summary>
        public void updateAgreementDisc(double dDiscPerc)
        {
            try
            {
                string SQL = "Update EstNames Set DiscPerc = @DiscPerc";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("DiscPerc", dDiscPerc);
                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateAgreementDisc");
            }
        }
        
        /// <summary>
        /// Returns the agreed-rate view of EstItems: quoted and agreed price, quantity and agreed
        /// amount per row. The WHERE and ORDER BY clauses come from the settings getEstParams
        /// loaded, so it must have run first.
        /// </summary>
        public DataTable getAgreedRates()
        {
            DataSet dt = new DataSet();

            try
            {
                string SQL = "";
                if (GlobalClass.Abc)
                {
                    SQL += "SELECT SLNoAbc SLNo, ";      // 0
                }
                else
                {
                    SQL += "SELECT SLNo, ";      // 0
                }
                SQL += "EFDescr, QuotPrice, Qty, AgreedPrice, NUnit, EUnit, AgreedAmount, GorI, ID ";
                SQL += "FROM EstItems ";
                // In a sub-estimate, or when AAESNO is "KERALA", rows are filtered by SubID.
                if (GlobalClass.subest || GlobalClass.AAESNO.Equals("KERALA"))
                {
                    SQL += " WHERE [SubID] = @SubEstID ";
                    // In this branch, GorI 0 and 1 are dropped only with sub-heads or "O" order,
                    // and no upper GorI limit applies.
                    if (GlobalClass.shead || GlobalClass.Order.Equals("O"))
                    {
                        SQL += " And GorI > 1 ";
                    }
                }
                else if (GlobalClass.shead)
                {
                    // Outside a sub-estimate, GorI 70 rows are kept along with 2 to 5; the plain
                    // case below also keeps 0 and 1.
                    SQL += " Where GorI IN (2,3,4,5,70) ";
                }
                else
                {
                    SQL += " Where GorI IN (0,1,2,3,4,5,70) ";
                }
                // Special is the last sort key, so it orders rows that share ItemNo and the ID or
                // SortID.
                if (GlobalClass.Order.Equals("O"))
                {
                    SQL += " ORDER BY ItemNo, ID, Special ";
                }
                else
                {
                    SQL += " ORDER BY ItemNo, SortID, Special ";
                }
                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    // Bound from GlobalClass.subID; only the SubID branch refers to it in the SQL.
                    ad.SelectCommand.Parameters.AddWithValue("SubEstID", GlobalClass.subID);
                    ad.Fill(dt);
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getAgreedRates");
            }

            // If the fill failed the set has no tables and an empty table is returned.
            return dt.Tables.Count > 0 ? dt.Tables[0] : new DataTable();
        }

        private double getEstTotal()
        {
            double value = 0;
            try
            {
                Object obj = new object();

                string SQL = "Select TotAftCI From EstNames";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    obj = cmd.ExecuteScalar();
                }

                value = Convert.ToDouble(obj.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstTotal");
            }
            return value;
        }

        /// <summary>
        /// Sums QuotAmount over GorI = 5 rows and fails as getEstTotal does: when no such rows
        /// exist, the NULL sum leads to a message and a result of 0.
        /// </summary>
        private double getQuotTotal()
        {
            double value = 0;
            
            try
            {
                Object obj = new object();

                string SQL = "Select Sum(QuotAmount) GTotal From EstItems Where GorI = 5";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    obj = cmd.ExecuteScalar(); 
                }

                value = Convert.ToDouble(obj.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getQuotTotal");
            }
            return value;
        }

        /// <summary>
        /// Reads the four Forms columns that updatePGData writes.
        /// </summary>
        public DataTable getPGData()
        {
            DataTable dt = new DataTable();

            try
            {
                string SQL = "SELECT AwardText5, AwardText6, AwardText7, AwardText9 FROM Forms";

                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getPGData");
            }

            return dt;
        }

        /// <summary>
        /// Reads twenty NIT columns, NITText2 and NITText4 to NITText22, which are exactly the
        /// columns the 20-argument updateNITData writes. NITText1, NITText3, NITText23 and
        /// NITText24 are not read here; the 24-argument overload writes them.
        /// </summary>
        public DataTable getNITData()
        {
            DataTable dt = new DataTable();

            try
            {

                string SQL = "";

                SQL += "SELECT ";
                SQL += "NITText2, NITText4, NITText5, NITText6, NITText7, NITText8, NITText9, ";
                SQL += "NITText10, NITText11, NITText12, NITText13, NITText14, NITText15, NITText16, ";
                SQL += "NITText17, NITText18, NITText19, NITText20, NITText21, NITText22 FROM Forms";
                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getNITData");
            }

            return dt;
        }

        /// <summary>
        /// Reads AwardText1 to AwardText19, the full set written by the 19-argument
        /// updateAwardData. AwardText5 to 7 and 9 are the same columns getPGData reads.
        /// </summary>
        public DataTable getAwardData()
        {
            DataTable dt = new DataTable();

            try
            {
                string SQL = "SELECT AwardText1, AwardText2, AwardText3, AwardText4, AwardText5, AwardText6, AwardText7, AwardText8, AwardText9, AwardText10, AwardText11, AwardText12, AwardText13, AwardText14, AwardText15, AwardText16, AwardText17, AwardText18, AwardText19 FROM Forms";

                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getAwardData");
            }

            return dt;
        }

        /// <summary>
        /// Writes the award amount, percentage and amount as numbers into AwardText5, 6 and 7, and
        /// tme into AwardText9, on every Forms row. The text those numbers become depends on the
        /// column types.
        /// </summary>
        public void updatePGData(double awardAmt, double pgPerc, double pgAmt, string tme)
        {
            try
            {
                string SQL = "Update Forms Set AwardText5 = @AwardText5, AwardText6 = @AwardText6, AwardText7 = @AwardText7, AwardText9 = @AwardText9 ";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("AwardText5", awardAmt);
                    cmd.Parameters.AddWithValue("AwardText6", pgPerc);
                    cmd.Parameters.AddWithValue("AwardText7", pgAmt);
                    cmd.Parameters.AddWithValue("AwardText9", tme);
                    cmd.ExecuteNonQuery();
                }

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updatePGData");
            }
        }

        /// <summary>
        /// Updates only AwardText10, 18 and 19 on every Forms row. The other award texts stay as
        /// they are, including those set by updatePGData.
        /// </summary>
        public void updateAwardData(string awardText10, string awardText18, string awardText19)
        {
            try
            {
                string SQL = "Update Forms Set AwardText10 = @AwardText10, AwardText18 = @AwardText18, AwardText19 = @AwardText19 ";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("AwardText10", awardText10);
                    cmd.Parameters.AddWithValue("AwardText18", awardText18);
                    cmd.Parameters.AddWithValue("AwardText19", awardText19);
                    cmd.ExecuteNonQuery();
                }

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateAwardData");
            }
        }

        /// <summary>
        /// Overwrites all nineteen award texts at once, each argument going to the column of the
        /// same number. The values written by updatePGData and the 3-argument overload are replaced
        /// as well.
        /// </summary>
        public void updateAwardData(string awardText1, string awardText2, string awardText3, string awardText4, string awardText5, string awardText6, string awardText7, string awardText8, string awardText9, string awardText10, string awardText11, string awardText12, string awardText13, string awardText14, string awardText15, string awardText16, string awardText17, string awardText18, string awardText19)
        {
            try

            {
                string SQL = "";
                SQL += "Update Forms Set ";
                SQL += "AwardText1 = @AwardText1, ";
                SQL += "AwardText2 = @AwardText2, ";
                SQL += "AwardText3 = @AwardText3, ";
                SQL += "AwardText4 = @AwardText4, ";
                SQL += "AwardText5 = @AwardText5, ";
                SQL += "AwardText6 = @AwardText6, ";
                SQL += "AwardText7 = @AwardText7, ";
                SQL += "AwardText8 = @AwardText8, ";
                SQL += "AwardText9 = @AwardText9, ";
                SQL += "AwardText10 = @AwardText10, ";
                SQL += "AwardText11 = @AwardText11, ";
                SQL += "AwardText12 = @AwardText12, ";
                SQL += "AwardText13 = @AwardText13, ";
                SQL += "AwardText14 = @AwardText14, ";
                SQL += "AwardText15 = @AwardText15, ";
                SQL += "AwardText16 = @AwardText16, ";
                SQL += "AwardText17 = @AwardText17, ";
                SQL += "AwardText18 = @AwardText18, ";
                SQL += "AwardText19 = @AwardText19 ";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("AwardText1", awardText1);
                    cmd.Parameters.AddWithValue("AwardText2", awardText2);
                    cmd.Parameters.AddWithValue("AwardText3", awardText3);
                    cmd.Parameters.AddWithValue("AwardText4", awardText4);
                    cmd.Parameters.AddWithValue("AwardText5", awardText5);
                    cmd.Parameters.AddWithValue("AwardText6", awardText6);
                    cmd.Parameters.AddWithValue("AwardText7", awardText7);
                    cmd.Parameters.AddWithValue("AwardText8", awardText8);
                    cmd.Parameters.AddWithValue("AwardText9", awardText9);
                    cmd.Parameters.AddWithValue("AwardText10", awardText10);
                    cmd.Parameters.AddWithValue("AwardText11", awardText11);
                    cmd.Parameters.AddWithValue("AwardText12", awardText12);
                    cmd.Parameters.AddWithValue("AwardText13", awardText13);
                    cmd.Parameters.AddWithValue("AwardText14", awardText14);
                    cmd.Parameters.AddWithValue("AwardText15", awardText15);
                    cmd.Parameters.AddWithValue("AwardText16", awardText16);
                    cmd.Parameters.AddWithValue("AwardText17", awardText17);
                    cmd.Parameters.AddWithValue("AwardText18", awardText18);
                    cmd.Parameters.AddWithValue("AwardText19", awardText19);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateAwardData");
            }

        }

        public void updateNITData(string NITText1, string NITText2, string NITText3, string NITText4, string NITText5, string NITText6, string NITText7, string NITText8, string NITText9, string NITText10, string NITText11, string NITText12, string NITText13, string NITText14, string NITText15, string NITText16, string NITText17, string NITText18, string NITText19, string NITText20)
        {
            try
            {
                string SQL = "";
                SQL += "Update Forms Set ";
                SQL += "NITText2 = @NITText1, ";
                SQL += "NITText4 = @NITText2, ";
                SQL += "NITText5 = @NITText3, ";
                SQL += "NITText6 = @NITText4, ";
                SQL += "NITText7 = @NITText5, ";
                SQL += "NITText8 = @NITText6, ";
                SQL += "NITText9 = @NITText7, ";
                SQL += "NITText10 = @NITText8, ";
                SQL += "NITText11 = @NITText9, ";
                SQL += "NITText12 = @NITText10, ";
                SQL += "NITText13 = @NITText11, ";
                SQL += "NITText14 = @NITText12, ";
                SQL += "NITText15 = @NITText13, ";
                SQL += "NITText16 = @NITText14, ";
                SQL += "NITText17 = @NITText15, ";
                SQL += "NITText18 = @NITText16, ";
                SQL += "NITText19 = @NITText17, ";
                SQL += "NITText20 = @NITText18, ";
                SQL += "NITText21 = @NITText19, ";
                SQL += "NITText22 = @NITText20 ";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("NITText1", NITText1);
                    cmd.Parameters.AddWithValue("NITText2", NITText2);
                    cmd.Parameters.AddWithValue("NITText3", NITText3);
                    cmd.Parameters.AddWithValue("NITText4", NITText4);
                    cmd.Parameters.AddWithValue("NITText5", NITText5);
                    cmd.Parameters.AddWithValue("NITText6", NITText6);
                    cmd.Parameters.AddWithValue("NITText7", NITText7);
                    cmd.Parameters.AddWithValue("NITText8", NITText8);
                    cmd.Parameters.AddWithValue("NITText9", NITText9);
                    cmd.Parameters.AddWithValue("NITText10", NITText10);
                    cmd.Parameters.AddWithValue("NITText11", NITText11);
                    cmd.Parameters.AddWithValue("NITText12", NITText12);
                    cmd.Parameters.AddWithValue("NITText13", NITText13);
                    cmd.Parameters.AddWithValue("NITText14", NITText14);
                    cmd.Parameters.AddWithValue("NITText15", NITText15);
                    cmd.Parameters.AddWithValue("NITText16", NITText16);
                    cmd.Parameters.AddWithValue("NITText17", NITText17);
                    cmd.Parameters.AddWithValue("NITText18", NITText18);
                    cmd.Parameters.AddWithValue("NITText19", NITText19);
                    cmd.Parameters.AddWithValue("NITText20", NITText20);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateNITData");
            }

        }

        /// <summary>
        /// Writes NITText1 to NITText24, each argument to the column of the same number, unlike the
        /// 20-argument overload. NITText1, 3, 23 and 24 are set only here.
        /// </summary>
        public void updateNITData(string NITText1, string NITText2, string NITText3, string NITText4, string NITText5, string NITText6, string NITText7, string NITText8, string NITText9, string NITText10, string NITText11, string NITText12, string NITText13, string NITText14, string NITText15, string NITText16, string NITText17, string NITText18, string NITText19, string NITText20, string NITText21, string NITText22, string NITText23, string NITText24)
        {
            try
            {
                string SQL = "";
                SQL += "Update Forms Set ";
                SQL += "NITText1 = @NITText1, ";
                SQL += "NITText2 = @NITText2, ";
                SQL += "NITText3 = @NITText3, ";
                SQL += "NITText4 = @NITText4, ";
                SQL += "NITText5 = @NITText5, ";
                SQL += "NITText6 = @NITText6, ";
                SQL += "NITText7 = @NITText7, ";
                SQL += "NITText8 = @NITText8, ";
                SQL += "NITText9 = @NITText9, ";
                SQL += "NITText10 = @NITText10, ";
                SQL += "NITText11 = @NITText11, ";
                SQL += "NITText12 = @NITText12, ";
                SQL += "NITText13 = @NITText13, ";
                SQL += "NITText14 = @NITText14, ";
                SQL += "NITText15 = @NITText15, ";
                SQL += "NITText16 = @NITText16, ";
                SQL += "NITText17 = @NITText17, ";
                SQL += "NITText18 = @NITText18, ";
                SQL += "NITText19 = @NITText19, ";
                SQL += "NITText20 = @NITText20, ";
                SQL += "NITText21 = @NITText21, ";
                SQL += "NITText22 = @NITText22, ";
                SQL += "NITText23 = @NITText23, ";
                SQL += "NITText24 = @NITText24 ";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("NITText1", NITText1);
                    cmd.Parameters.AddWithValue("NITText2", NITText2);
                    cmd.Parameters.AddWithValue("NITText3", NITText3);
                    cmd.Parameters.AddWithValue("NITText4", NITText4);
                    cmd.Parameters.AddWithValue("NITText5", NITText5);
                    cmd.Parameters.AddWithValue("NITText6", NITText6);
                    cmd.Parameters.AddWithValue("NITText7", NITText7);
                    cmd.Parameters.AddWithValue("NITText8", NITText8);
                    cmd.Parameters.AddWithValue("NITText9", NITText9);
                    cmd.Parameters.AddWithValue("NITText10", NITText10);
                    cmd.Parameters.AddWithValue("NITText11", NITText11);
                    cmd.Parameters.AddWithValue("NITText12", NITText12);
                    cmd.Parameters.AddWithValue("NITText13", NITText13);
                    cmd.Parameters.AddWithValue("NITText14", NITText14);
                    cmd.Parameters.AddWithValue("NITText15", NITText15);
                    cmd.Parameters.AddWithValue("NITText16", NITText16);
                    cmd.Parameters.AddWithValue("NITText17", NITText17);
                    cmd.Parameters.AddWithValue("NITText18", NITText18);
                    cmd.Parameters.AddWithValue("NITText19", NITText19);
                    cmd.Parameters.AddWithValue("NITText20", NITText20);
                    cmd.Parameters.AddWithValue("NITText21", NITText21);
                    cmd.Parameters.AddWithValue("NITText22", NITText22);
                    cmd.Parameters.AddWithValue("NITText23", NITText23);
                    cmd.Parameters.AddWithValue("NITText24", NITText24);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateNITData");
            }

        }
        /// <summary>
        /// Reads TEXText1 to TEXText4, the columns updateTimeExtData writes.
        /// </summary>
        public DataTable getTimeExtData()
        {
            DataTable dt = new DataTable();

            try
            {
                string SQL = "SELECT TEXText1, TEXText2, TEXText3, TEXText4 FROM Forms";

                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getTimeExtData");
            }

            return dt;
        }

        /// <summary>
        /// Replaces all four TEXText columns on every Forms row.
        /// </summary>
        public void updateTimeExtData(string TEXText1, string TEXText2, string TEXText3, string TEXText4)
        {
            try
            {
                string SQL = "Update Forms Set TEXText1 = @TEXText1, TEXText2 = @TEXText2, TEXText3 = @TEXText3, TEXText4 = @TEXText4";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("TEXText1", TEXText1);
                    cmd.Parameters.AddWithValue("TEXText2", TEXText2);
                    cmd.Parameters.AddWithValue("TEXText3", TEXText3);
                    cmd.Parameters.AddWithValue("TEXText4", TEXText4);
                    cmd.ExecuteNonQuery();
                }

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateAwardData");
            }
        }

        /// <summary>
        /// ScnText1 is also read by getFNoticeData, so both notices show the same first text.
        /// </summary>
        public DataTable getNoticeData()
        {
            DataTable dt = new DataTable();

            try
            {
                string SQL = "SELECT ScnText1, ScnText2 FROM Forms";

                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getNoticeData");
            }

            return dt;
        }

        /// <summary>
        /// Saving ScnText1 here also changes the value getFNoticeData and updateFNoticeData work
        /// on, since they use the same column.
        /// </summary>
        public void updateNoticeData(string scnText1, string scnText2)
        {
            try
            {
                string SQL = "Update Forms Set ScnText1 = @ScnText1, ScnText2 = @ScnText2";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ScnText1", scnText1);
                    cmd.Parameters.AddWithValue("ScnText2", scnText2);
                    cmd.ExecuteNonQuery();
                }

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateNoticeData");
            }
        }

        /// <summary>
        /// Reads ScnText1, 3 and 4; ScnText2 is read only by getNoticeData.
        /// </summary>
        public DataTable getFNoticeData()
        {
            DataTable dt = new DataTable();

            try
            {
                string SQL = "SELECT ScnText1, ScnText3, ScnText4 FROM Forms";

                using (SqlCeDataAdapter ad = new SqlCeDataAdapter(SQL, GlobalClass.cnEstCurrent))
                {
                    ad.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getFNoticeData");
            }

            return dt;
        }

        /// <summary>
        /// Writes ScnText1, 3 and 4 on every Forms row and leaves ScnText2 as updateNoticeData set
        /// it.
        /// </summary>
        public void updateFNoticeData(string scnText1, string scnText3, string scnText4)
        {
            try
            {
                string SQL = "Update Forms Set ScnText1 = @ScnText1, ScnText3 = @ScnText3, ScnText4 = @ScnText4";
                using (SqlCeCommand cmd = new SqlCeCommand(SQL, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("ScnText1", scnText1);
                    cmd.Parameters.AddWithValue("ScnText3", scnText3);
                    cmd.Parameters.AddWithValue("ScnText4", scnText4);
                    cmd.ExecuteNonQuery();
                }

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateFNoticeData");
            }
        }

    }
}
