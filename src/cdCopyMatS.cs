/*
 * Copies a material record from a master Materials table into the current estimate's EstItems
 * table, and lets the caller edit, delete, renumber, price and total those items. Except for the
 * Materials lookup, which uses the connection passed in, every query runs on the shared
 * GlobalClass.cnEstCurrent connection, and GlobalClass settings (subID, Order and the two rounding
 * flags) steer the results. updateAmount writes the per-row OriginalAmount and JustAmount that
 * UpdateTotal later sums, so totals reflect new prices only after updateAmount has run.
 * UpdateTotal also reads the Round value that saveFormat stores. Every method catches its own
 * exceptions and shows them in a MessageBox, so callers never see a failure.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Linq;

namespace Esta14
{
    /// <summary>
    /// Holds no state of its own; everything it needs comes from arguments, GlobalClass or the
    /// database.
    /// </summary>
    class cdCopyMatS
    {
        /// <summary>
        /// Adds the material only when no EstItems row already has that ItemID, so calling it twice
        /// with the same id inserts one row. If MatFound fails, it reports the error and returns
        /// false, and the insert is still attempted.
        /// </summary>
        public void addMat(string MatID, SqlCeConnection conMast)
        {
            try
            {
                bool retValue = MatFound(MatID);
                // Every row added through this path starts with an Occurs value of 1.
                int occ = 1;
                if (!retValue)
                {
                    adMat1("EstItems", GlobalClass.subID, MatID, occ, conMast);
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "addItem");
            }
        }

        /// <summary>
        /// Builds one EstItems row for each Materials row matching MatID, filling prices and
        /// descriptions from the master record. If nothing matches, no row is added and the final
        /// Update writes nothing. If several rows match, each one becomes a row.
        /// </summary>
        private void adMat1(string toTable, Int64 SubID, string MatID, int occurs, SqlCeConnection conMast)
        {
            try
            {
                // Filling from this select gives the DataSet the table's full column schema, which
                // NewRow needs. The command builder also derives its INSERT command from this
                // select.
                string qryStg = "Select * From " + toTable;

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(qryStg, GlobalClass.cnEstCurrent))
                {
                    SqlCeCommandBuilder cb;
                    cb = new SqlCeCommandBuilder(da);

                    DataSet ds = new DataSet();
                    // Every existing row is loaded but stays Unchanged, so da.Update later inserts
                    // only the rows added below.
                    da.Fill(ds, toTable);

                    // GlobalClass.DSR is appended directly to the table name, so the master table
                    // read depends on that global at call time.
                    qryStg = "Select * From Materials" + GlobalClass.DSR + " Where MatId = @MatId";
                    using (SqlCeCommand command = new SqlCeCommand(qryStg, conMast))
                    {
                        command.Parameters.AddWithValue("MatId", MatID);
                        using (SqlCeDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Price seeds four columns (Price, OriginalPrice, JustPrice,
                                // AgreedPrice), and MatName and Unit each seed both description
                                // and unit pairs. updateAmount later recomputes AgreedPrice from
                                // JustPrice.
                                DataRow newRow = ds.Tables[0].NewRow();
                                newRow["SubID"] = SubID;
                                newRow["ItemId"] = reader["MatId"];
                                newRow["EFDescr"] = reader["MatName"];
                                newRow["EUnit"] = reader["Unit"];
                                newRow["HFDescr"] = reader["MatName"];
                                newRow["HUnit"] = reader["Unit"];
                                newRow["NUnit"] = reader["NUnit"];
                                newRow["NAUnit"] = 1;
                                newRow["Price"] = reader["Price"];
                                newRow["OriginalPrice"] = reader["Price"];
                                newRow["JustPrice"] = reader["Price"];
                                newRow["AgreedPrice"] = reader["Price"];
                                newRow["Analysis"] = false;
                                // GorI 5 marks these rows as the ones that makeSlNoW, updateAmount
                                // and UpdateTotal select with "GorI = 5".
                                newRow["GroupId"] = 5;
                                newRow["GorI"] = 5;
                                newRow["Special"] = 0;
                                newRow["SortId"] = reader["MatId"];
                                newRow["SRItem"] = reader["SRItem"];
                                // A DBNull SRItem makes Convert.ToBoolean throw. The catch then
                                // reports it and skips da.Update, so no rows from this call are
                                // saved.
                                if (Convert.ToBoolean(reader["SRItem"]))
                                {
                                    newRow["OrgAmtText"] = "SR";
                                }
                                else
                                {
                                    newRow["OrgAmtText"] = "MR";
                                }
                                newRow["LeadType"] = 0;
                                newRow["Occurs"] = occurs;
                                // Both this column and SubID receive GlobalClass.subID when called
                                // from addMat.
                                newRow["FromSubID"] = GlobalClass.subID;
                                ds.Tables[0].Rows.Add(newRow);
                            }
                        }
                    }
                    da.Update(ds, toTable);
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "addMat");
            }
        }

        /// <summary>
        /// Returns true when at least one EstItems row has this ItemID. On any error it shows the
        /// message and returns false.
        /// </summary>
        public bool MatFound(string MatID)
        {
            object obj;
            bool itemFound = false;
            try
            {
                string cmdStg = "Select Count(*) Cnt From EstItems Where ItemID = @MatID";
                using (SqlCeCommand command = new SqlCeCommand(cmdStg, GlobalClass.cnEstCurrent))
                {
                    command.Parameters.AddWithValue("MatID", MatID);
                    obj = command.ExecuteScalar();
                }
                // COUNT(*) always yields one number, which is converted through its string form.
                int cnt = int.Parse(obj.ToString());
                if (cnt > 0)
                {
                    itemFound = true;
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "MatFound");
            }
            return itemFound;
        }

        /// <summary>
        /// Overwrites Qty, EFDescr and JustPrice on every EstItems row with this ItemID. Amounts
        /// are not recalculated here; updateAmount does that.
        /// </summary>
        public void UpdateMat(string MatID, double Qty, string EFDescr, double JustPrice)
        {
            try
            {
                string cmdStg = "Update EstItems Set Qty = @Qty, EFDescr = @EFDescr, JustPrice = @JustPrice Where ItemID = @MatID";
                using (SqlCeCommand command = new SqlCeCommand(cmdStg, GlobalClass.cnEstCurrent))
                {
                    command.Parameters.AddWithValue("MatID", MatID);
                    command.Parameters.AddWithValue("EFDescr", EFDescr);
                    command.Parameters.AddWithValue("Qty", Qty);
                    command.Parameters.AddWithValue("JustPrice", JustPrice);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "MatFound");
            }
        }

        /// <summary>
        /// Removes every EstItems row whose ItemID matches. No rows match, nothing is deleted and
        /// no error is raised.
        /// </summary>
        public void DelMat(string MatID)
        {
            try
            {
                string cmdStg = " Delete EstItems Where ItemID = @MatID";
                using (SqlCeCommand command = new SqlCeCommand(cmdStg, GlobalClass.cnEstCurrent))
                {
                    command.Parameters.AddWithValue("MatID", MatID);
                    command.ExecuteNonQuery();
                }
            }

            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "MatFound");
            }
        }

        /// <summary>
        /// Renumbers SlNo as 1, 2, 3… across the GorI 5 rows in display order. With three rows,
        /// they get 1, 2 and 3 in the chosen order.
        /// </summary>
        public void makeSlNoW()
        {
            try
            {
                // The trailing space is needed because the ORDER BY clause is appended directly.
                string cmdStg = "Select * From EstItems WHERE GorI = 5 ";
                // An Order of "O" sorts by ID; any other value sorts by SortID, matching
                // getEstItems1.
                if (GlobalClass.Order.Equals("O"))
                {
                    cmdStg += "Order By ID";
                }
                else
                {
                    cmdStg += "Order By SortID";
                }

                SqlCeCommandBuilder cb;
                DataSet ds = new DataSet();
                using (SqlCeCommand command = new SqlCeCommand(cmdStg, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(command))
                    {
                        using (cb = new SqlCeCommandBuilder(da))
                        {
                            da.Fill(ds, "EstItems");
                            int slNo = 0;
                            foreach (DataRow r in ds.Tables[0].Rows)
                            {
                                slNo++;
                                r["SlNo"] = slNo;
                            }
                            // The command builder generates the UPDATE that writes back only the
                            // SlNo changes, which requires the selected table to have a primary
                            // key.
                            da.Update(ds, "EstItems");
                        }
                    }
                }
            }

            catch (Exception e)
            {
                MessageBox.Show(e.Message, "makeSlNoW");
            }
        }

        /// <summary>
        /// Returns every EstItems row, total rows included, ordered by ItemNo, then ID or SortID,
        /// then Special. On error, the message is shown and an empty DataTable is returned.
        /// </summary>
        public DataTable getEstItems1()
        {
            DataTable d = new DataTable();
            try
            {
                DataSet ds = new DataSet();

                string sql = "SELECT * FROM EstItems";
                if (GlobalClass.Order.Equals("O"))
                {
                    sql += " ORDER BY ItemNo, ID, Special ";
                }
                else
                {
                    sql += " ORDER BY ItemNo, SortID, Special ";
                }

                using (SqlCeCommand command = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(command))
                    {
                        da.Fill(ds);
                    }
                }
                d = ds.Tables[0];
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "getEstItems1");
            }
            return d;
        }

        /// <summary>
        /// Recomputes the quoted and agreed prices and amounts of every GorI 5 row from the
        /// estimate's cost-index and contingency percentages.
        /// </summary>
        public void updateAmount()
        {
            try
            {
                clsRoundAmt obj = new clsRoundAmt();
                double CostIndxPerc = 0; double ContPerc = 0;
                string cmdStg = "Select CostIndxPerc, ContPerc From EstNames ";
                using (SqlCeCommand command = new SqlCeCommand(cmdStg, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataReader reader = command.ExecuteReader())
                    {
                        // If EstNames has several rows, the last row read wins. If it has none or
                        // the values are null, both percentages stay 0 and the prices pass through
                        // unchanged apart from rounding.
                        while (reader.Read())
                        {
                            CostIndxPerc = reader["CostIndxPerc"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(reader["CostIndxPerc"]);
                            ContPerc = reader["ContPerc"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(reader["ContPerc"]);
                        }
                    }
                }

                cmdStg = "Select * From EstItems WHERE GorI = 5 ";
                {
                    DataSet ds = new DataSet();
                    using (SqlCeCommand command = new SqlCeCommand(cmdStg, GlobalClass.cnEstCurrent))
                    {
                        using (SqlCeDataAdapter da = new SqlCeDataAdapter(command))
                        {
                            using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da))
                            {

                                da.Fill(ds, "EstItems");
                                foreach (DataRow r in ds.Tables[0].Rows)
                                {
                                    // Worked example: OriginalPrice 100 with CostIndxPerc 10 gives
                                    // quotPrice 110. ContPerc 5 then gives quotAmount 115.5.
                                    double originalPrice = Convert.ToDouble(r["OriginalPrice"]);
                                    double quotPrice = originalPrice + (originalPrice * CostIndxPerc / 100);
                                    quotPrice = Math.Round(quotPrice, 2);

                                    double quotAmount = quotPrice + (quotPrice * ContPerc / 100);
                                    quotAmount = Math.Round(quotAmount, 2);

                                    // The agreed price comes from JustPrice, not OriginalPrice,
                                    // and takes only the cost index, not the contingency.
                                    // JustPrice 80 with 10 percent gives 88.
                                    double agreedPrice = Convert.ToDouble(r["JustPrice"]);
                                    agreedPrice = agreedPrice + (agreedPrice * CostIndxPerc / 100);
                                    agreedPrice = Math.Round(agreedPrice, 2);

                                    double qty = r["Qty"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(r["Qty"]);
                                    double nUnit = r["NUnit"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(r["NUnit"]);
                                    // A zero or null NUnit is treated as 1 so the divisions below
                                    // never divide by zero.
                                    if (nUnit.Equals(0))
                                    {
                                        nUnit = 1;
                                    }

                                    // With quotAmount 115.5, Qty 4 and NUnit 2, this gives 231. A
                                    // null Qty yields 0. Math.Round uses banker's rounding at
                                    // midpoints.
                                    double originalAmount = quotAmount * qty / nUnit;
                                    // When roundEstAmount is true, the amount keeps two decimals;
                                    // otherwise clsRoundAmt.RoundedToRupees decides it.
                                    if (GlobalClass.roundEstAmount)
                                    {
                                        originalAmount = Math.Round(originalAmount,2);
                                    }
                                    else
                                    {
                                        originalAmount = obj.RoundedToRupees(originalAmount);
                                    }

                                    // With agreedPrice 88, Qty 4 and NUnit 2, this gives 176.
                                    double justAmount = agreedPrice * qty / nUnit;
                                    // Here the flag's sense runs the other way: true selects
                                    // RoundedToRupees, false keeps two decimals.
                                    if (GlobalClass.roundJustAmount)
                                    {
                                        justAmount = obj.RoundedToRupees(justAmount);
                                    }
                                    else
                                    {
                                        justAmount = Math.Round(justAmount, 2);
                                    }
                                    r["QuotPrice"] = quotPrice;
                                    r["QuotAmount"] = quotAmount;
                                    r["AgreedPrice"] = agreedPrice;
                                    r["OriginalAmount"] = originalAmount;
                                    r["JustAmount"] = justAmount;
                                }
                                da.Update(ds, "EstItems");
                            }
                        }
                    }
                }
            }

            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "updateAmount");
            }
        }

        /// <summary>
        /// Writes two summary rows: "Total" (ItemID 99999970) holds the raw sums of the GorI 5
        /// amounts, and "Say" (ItemID 99999995) holds the same sums rounded by the estimate's Round
        /// setting. Each row is updated if it exists and inserted otherwise.
        /// </summary>
        public void UpdateTotal()
        {
            try
            {
                bool itemFound;
                cdCopyItem obj1 = new cdCopyItem();
                cEstSubTotals EstTotM = new cEstSubTotals();
                string cmdStg;
                double origAmount = 0; double justAmount = 0;

                // Only GorI 5 rows are summed, so the summary rows never count themselves. With no
                // rows, SUM returns NULL and both totals become 0.
                cmdStg = "Select Sum(OriginalAmount) TotAmt, Sum(JustAmount) TotJAmt From EstItems Where GorI = 5 ";
                using (SqlCeCommand command = new SqlCeCommand(cmdStg, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataReader reader = command.ExecuteReader())
                    {
                        command.Dispose();
                        // An aggregate query returns one row, so the Total row is written once.
                        while (reader.Read())
                        {

                            origAmount = reader["TotAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(reader["TotAmt"].ToString());
                            justAmount = reader["TotJAmt"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(reader["TotJAmt"].ToString());
                            itemFound = obj1.ItemFound("99999970", "EstItems", "1");
                            if (itemFound)
                            {
                                EstTotM.updateSHeadTotal("EstItems", 1, "99999970", origAmount, justAmount, 0, 0, 0, 70);
                            }
                            else
                            {
                                EstTotM.insertSHeadTotal("EstItems", 1, "99", "99999970", origAmount, justAmount, 0, 0, 0, 70, "Total");
                            }
                        }
                    }
                }
                // cmdStg still holds the sum query here, but the CommandText is replaced before
                // each execution.
                using (SqlCeCommand command = new SqlCeCommand(cmdStg, GlobalClass.cnEstCurrent))
                {
                    // update say total
                    cmdStg = "Select Round From EstNames";
                    command.CommandText = cmdStg;
                    // If EstNames has no rows, ExecuteScalar returns null, which Convert.ToInt16
                    // turns into 0, so the amounts round to whole numbers.
                    object objRound = command.ExecuteScalar();
                    Int16 roundP = Convert.ToInt16(objRound);
                    clsRoundAmt roundM = new clsRoundAmt();
                    // A negative Round goes to clsRoundAmt.doMinusRnd. Otherwise it is the number
                    // of decimals: 1234.567 becomes 1234.57 with 2 and 1235 with 0.
                    if (roundP < 0)
                    {
                        origAmount = roundM.doMinusRnd(origAmount, roundP);
                    }
                    else
                    {
                        origAmount = Math.Round(origAmount, roundP);
                    }
                    if (roundP < 0)
                    {
                        justAmount = roundM.doMinusRnd(justAmount, roundP);
                    }
                    else
                    {
                        justAmount = Math.Round(justAmount, roundP);
                    }
                    // The Say row is written after rounding, so it always holds the rounded form
                    // of the sums just stored in Total.
                    itemFound = obj1.ItemFound("99999995", "EstItems", "1");
                    if (itemFound)
                    {
                        EstTotM.updateSHeadTotal("EstItems", 1, "99999995", origAmount, justAmount, 0, 0, 0, 95);
                    }
                    else
                    {
                        EstTotM.insertSHeadTotal("EstItems", 1, "99", "99999995", origAmount, justAmount, 0, 0, 0, 95, "Say");
                    }

                    // remove quotprice, quotamount, agreedprice from Total row
                    cmdStg = "Update EstItems Set QuotPrice = null, QuotAmount = null, AgreedPrice = null Where GorI in (70, 95)";
                    // These statements target GorI 70 and 95, the same numbers passed as the last
                    // numeric argument to the Total and Say calls above. The descriptions are
                    // reset on each run, whether the rows were just inserted or updated.
                    command.CommandText = cmdStg;
                    command.ExecuteNonQuery();
                    cmdStg = "Update EstItems Set EFDescr = 'Total' Where GorI = 70";
                    command.CommandText = cmdStg;
                    command.ExecuteNonQuery();
                    cmdStg = "Update EstItems Set EFDescr = 'Say' Where GorI = 95";
                    command.CommandText = cmdStg;
                    command.ExecuteNonQuery();
                }
            }

            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "addTotal");
            }
        }

        /// <summary>
        /// Stores the estimate's name, description and rounding and ordering options. The UPDATE
        /// has no WHERE clause, so it rewrites every EstNames row and sets each EstId to 1.
        /// </summary>
        public void saveFormat(cFormat pCF)
        {
            try
            {
                string cmdStg = "";
                cmdStg += "Update EstNames Set EstId = 1, ";
                cmdStg += "EstName= @EstName, EstDesc= @EstDesc, ";
                // The Round value saved here is the one UpdateTotal reads back to round the Say
                // row.
                cmdStg += "Round = @Round, PrintOR = @PrintOR, ItemOrder = @ItemOrder, strCond = @strCond ";

                using (SqlCeCommand command = new SqlCeCommand(cmdStg, GlobalClass.cnEstCurrent))
                {
                    command.Parameters.AddWithValue("EstName", pCF.EstName);
                    command.Parameters.AddWithValue("EstDesc", pCF.EstDesc);
                    command.Parameters.AddWithValue("Round", pCF.Round);
                    // NoRounding is stored as the integer 1 or 0.
                    command.Parameters.AddWithValue("PrintOR", pCF.NoRounding ? 1 : 0);
                    command.Parameters.AddWithValue("ItemOrder", pCF.ItemOrder);
                    // The RoundJustAmt option is stored in the strCond column.
                    command.Parameters.AddWithValue("strCond", pCF.RoundJustAmt);
                    command.ExecuteNonQuery();
                }
            }

            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "saveFormat");
            }
        }
    }
}
