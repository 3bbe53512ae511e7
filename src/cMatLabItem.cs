/*
 * Recomputes, for the current GlobalClass.subID in GlobalClass.cnEstCurrent, the material
 * quantities and cost totals of estimate items. doMat_Lab runs a fixed order: it zeroes quantities
 * and totals, walks the analysis rows of each analysed item recursively to add material quantities
 * into tableMatItems and amounts into EstNames, rounds the quantities, prices them by category
 * into tableEstItems, and then sums those into the GorI 50 row. The recursive walkers share state
 * through fields: estItemId names the top item whose rows receive the quantities, OffsetNoListSA
 * lists the offsets that mean "descend into a child item", and chainItems stops cycles. Every
 * method catches its own exceptions and shows them in a message box, so later steps still run on
 * whatever earlier steps left behind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Linq;

namespace Esta14
{
    /// <summary>
    /// Fields hold the state of the run in progress; doMat_Lab resets OffsetNoListSA and
    /// CalcMatLabSumm1 resets the summary fields, but estItemId keeps the last item read.
    /// </summary>
    class cMatLabItem
    {
        // Items on the current sub-analysis chain in MatLab1_Item, MatLabWaterContr and MatLabOthers.
        private HashSet<string> chainItems = new HashSet<string>();

        string dbID;
        /// <summary>
        /// The top-level item being processed. UpdateQty, MatFound and AddMat key their rows by it
        /// rather than by the item passed down the recursion, so all child materials accumulate
        /// under the top item.
        /// </summary>
        string estItemId;
        /// <summary>
        /// Per-item money totals by category, filled by CalcMatLabSumm1 and written out by
        /// UpdateQtySumm.
        /// </summary>
        double mat;
        double lab;
        double carr;
        double mach;
        double other;

        // Init the Summ fields
        double A;
        double B;
        double C;
        double D;
        double E;

        /// <summary>
        /// Offset numbers, held as strings, whose analysis rows name a child item to expand rather
        /// than a material. They are compared with offsetNo.ToString(), so entries must be plain
        /// integer text.
        /// </summary>
        string[] OffsetNoListSA;

        public void doMat_Lab()
        {
            try
            {
                // With NoCarriageAnal set, offset 4 is left out of the descend list, so
                // MatLab1_Item adds offset 4 rows directly as materials instead of expanding them,
                // and the other two walkers ignore them.
                if (GlobalClass.NoCarriageAnal)
                {
                    OffsetNoListSA = new string[] { "255", "20", "21", "22", "27", "28", "31", "32", "33", "34", "35", "36", "37", "38" };
                }
                else
                {
                    OffsetNoListSA = new string[] { "4", "255", "20", "21", "22", "27", "28", "31", "32", "33", "34", "35", "36", "37", "38" };
                }
                // Init/Clear the ML fields.
                InitML();
                // Calc MatLab
                CalcMatLab();
                // RoundMatLabQty
                RoundMatLabQty();
                // Calc Summary
                CalcMatLabSumm();
                // Add to Grand Total
                addTotalSumm();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "doMat_Lab");
            }
        }

        private void InitML()
        {
            try
            {
                string sqlS = "";

                // One command runs three statements; the SubId parameter is added once and serves
                // both updates that use @SubID.
                using (SqlCeCommand qS = new SqlCeCommand(sqlS, GlobalClass.cnEstCurrent))
                {
                    qS.CommandText = "Update " + GlobalClass.tableMatItems + " Set Qty = 0 Where SubId = @SubID";
                    qS.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    qS.ExecuteNonQuery();

                    qS.CommandText = "Update " + GlobalClass.tableEstItems + " Set Material = 0, Labour = 0, Carriage = 0, Machinery = 0, A = 0, B = 0, C = 0, D = 0, E = 0, Others = 0, TotalML = 0 Where SubId = @SubID";
                    qS.ExecuteNonQuery();

                    // This statement has no Where clause, so the four percent columns of every
                    // EstNames row restart at zero before MatLabWaterContr adds to them.
                    qS.CommandText = "Update EstNames Set SDPercent = 0, STPercent = 0, ITPercent = 0, SCPercent = 0";
                    qS.ExecuteNonQuery();
                }


            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "InitML");
            }
        }

        /// <summary>
        /// Reads each item of the current SubId with GorI 5 and Analysis 1 and passes its quantity
        /// to the three walkers. estItemId is set before the walkers run because the material
        /// helpers key their rows by it.
        /// </summary>
        private void CalcMatLab()
        {
            try
            {
                double itemqty;

                string sqlS = "Select ItemId, Qty From " + GlobalClass.tableEstItems + " WHERE SubId = @SubID And GorI = 5 And Analysis = 1";

                using (SqlCeCommand qS = new SqlCeCommand(sqlS, GlobalClass.cnEstCurrent))
                {
                    qS.Parameters.AddWithValue("SubId", GlobalClass.subID);

                    using (SqlCeDataReader rdrS = qS.ExecuteReader())
                    {
                        while (rdrS.Read())
                        {
                            estItemId = rdrS["ItemId"].ToString();
                            itemqty = Convert.ToDouble(rdrS["Qty"].ToString());
                            // ML1 Additions
                            MatLab1_Item(estItemId, itemqty);
                            // ML - Others
                            MatLabOthers(estItemId, itemqty);
                            // ML - STax & ST Surcharge - Water Contribution
                            MatLabWaterContr(estItemId, itemqty);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "CalcMatLab");
            }
        }

        /// <summary>
        /// Expands one item's analysis rows. Rows at descend offsets recurse with the scaled
        /// quantity, and all other selected rows add their scaled quantity to a material row under
        /// estItemId.
        /// </summary>
        private void MatLab1_Item(string itemid, double qty)
        {
            // A repeat of an item already on the path returns here, before the try, so the finally
            // below does not remove the outer call's entry.
            if (!chainItems.Add(itemid))
            {
                return;
            }
            string sqlS = "";

            try
            {
                cViewAnalysis va = new cViewAnalysis();

                // Get NAUnit from EstItems, the main item is for NAUnit of the child items.
                // You never get NAUnit from the Analysis table.
                double vNAtempUnit = va.getNAUnitEst(itemid);

                int offsetNo = 0;

                sqlS = "Select * From " + GlobalClass.tableAnalysis;
                sqlS += " Where SubID = @SubID And ItemId = @itemid ";
                // This filter holds the descend offsets plus 1, 2, 3 and 5, and also 4 when
                // NoCarriageAnal removes it from the list; those extra offsets fall to the
                // material branch.
                sqlS += "  And Offsetno in (1, 2, 3, 4, 5, 20, 21, 22, 27, 28, 31, 32, 33, 34, 35, 36, 37, 38, 255)";

                using (SqlCeCommand qS = new SqlCeCommand(sqlS, GlobalClass.cnEstCurrent))
                {
                    qS.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    qS.Parameters.AddWithValue("itemid", itemid);
                    using (SqlCeDataReader rdrS = qS.ExecuteReader())
                    {
                        while (rdrS.Read())
                        {
                            offsetNo = Convert.ToInt16(rdrS["OffsetNo"].ToString());

                            string matid = rdrS["Matid"].ToString();
                            string xitemid = rdrS["ItemId"].ToString();
                            double dNUnit,setqty, calcqty;

                            // A null or empty Qty counts as zero. The row then gives a zero
                            // quantity, but it still recurses or still creates a material row.
                            if (rdrS["Qty"].Equals(DBNull.Value) ||
                                        rdrS["Qty"].Equals(String.Empty))
                            {
                                setqty = 0;
                            }
                            else
                            {
                                setqty = Convert.ToDouble(rdrS["Qty"].ToString());
                            }

                            dNUnit = Convert.ToDouble(rdrS["NUnit"].ToString());
                            dNUnit = (dNUnit == 0) ? 1 : dNUnit;  // Prevent Divide by Zero Error.

                            // Example: Qty 2 per NUnit 10, with a parent quantity of 50 and NAUnit
                            // 5, gives 2 / 10 * (50 / 5) = 2.0 as the child's share.
                            calcqty = setqty / dNUnit * (qty / vNAtempUnit);

                            // round up to 4 fixed decimal after every update.
                            calcqty = Math.Round(calcqty, 4);

                            if (OffsetNoListSA.Contains(offsetNo.ToString()))
                            {
                                // The recursion stops where rows reach offsets outside
                                // OffsetNoListSA, or an item already on the current chain. The
                                // call passes the child's scaled quantity as its qty.
                                MatLab1_Item(matid, calcqty);
                            }
                            else
                            {
                                // No point in fetching second match or puting 
                                // it in the materials table to multiply with FA
                                if (!MatFound(matid))
                                {
                                    AddMat(matid);
                                }
                                UpdateQty(matid, calcqty);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "MatLab1_Item");
            }
            finally
            {
                // Removing the item here lets it appear again in another branch or under another
                // top item; only repeats along a single path are cut.
                chainItems.Remove(itemid);
            }

        }

        /// <summary>
        /// Adds to the Qty of the existing row under estItemId, not the row of the item that was
        /// read. If no row matches, nothing changes, which is why callers run MatFound and AddMat
        /// first.
        /// </summary>
        private void UpdateQty(string MatId, double Qty)
        {
            try
            {
                string sqlS = "";
                sqlS = "UPDATE " + GlobalClass.tableMatItems + " SET Qty = Qty + @Qty WHERE (SubID = @SubID And MatID = @MatID And ItemID = @ItemID)";

                using (SqlCeCommand qS = new SqlCeCommand(sqlS, GlobalClass.cnEstCurrent))
                {
                    qS.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    qS.Parameters.AddWithValue("MatID", MatId);
                    qS.Parameters.AddWithValue("ItemID", estItemId);
                    qS.Parameters.AddWithValue("Qty", Qty);
                    qS.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "UpdateQty");
            }

        }

        /// <summary>
        /// Counts the rows for this material under estItemId. If the query fails, the method shows
        /// the error and returns false.
        /// </summary>
        private bool MatFound(string MatId)
        {
            bool blnMatFound = false;
            try
            {
                string sqlS = "";
                sqlS = "Select Count(*) MatCnt From " + GlobalClass.tableMatItems + " WHERE (SubID = @SubID And MatID = @MatID And ItemID = @ItemID)";

                object oResult;
                using (SqlCeCommand qS = new SqlCeCommand(sqlS, GlobalClass.cnEstCurrent))
                {
                    qS.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    qS.Parameters.AddWithValue("MatID", MatId);
                    qS.Parameters.AddWithValue("ItemID", estItemId);
                    oResult = qS.ExecuteScalar();
                }

                //Check Count
                Int32 count = 0;
                // A DBNull scalar counts as zero rows.
                if (!(oResult.Equals(System.DBNull.Value)))
                {
                    count = (int)oResult;
                }

                if (count > 0)
                {
                    blnMatFound = true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "UpdateQty");
            }
            return (blnMatFound);

        }

        /// <summary>
        /// Inserts a row with zero quantity so that UpdateQty has a row to add to.
        /// </summary>
        private void AddMat(string MatId)
        {
            try
            {
                string sqlS = "";
                sqlS = "Insert Into " + GlobalClass.tableMatItems + " (SubID, ItemID, MatID, Qty) Values (@SubID, @ItemID, @MatID, 0)";

                using (SqlCeCommand qS = new SqlCeCommand(sqlS, GlobalClass.cnEstCurrent))
                {
                    qS.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    qS.Parameters.AddWithValue("ItemID", estItemId);
                    qS.Parameters.AddWithValue("MatID", MatId);
                    qS.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "AddMat");
            }

        }

        /// <summary>
        /// Loads ID and Qty for every row of tableMatItems, not only the current SubId, rounds each
        /// Qty to 4 decimals, and writes the changes back through the command builder. The builder
        /// needs the ID key in the select to generate the update.
        /// </summary>
        private void RoundMatLabQty()
        {
            try
            {
                string sqlS = "Select ID, Qty From " + GlobalClass.tableMatItems;

                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sqlS, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(da))
                    {
                        // The DataSet table name here is only a mapping label; Update uses the
                        // same name, so the rows that were filled are the ones written back.
                        da.Fill(ds, GlobalClass.tableMaterials);

                        double qty;

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            qty = Convert.ToDouble(dr["Qty"]);
                            qty = Math.Round(qty, 4);
                            dr["Qty"] = qty;
                        }
                        da.Update(ds, GlobalClass.tableMaterials);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "RoundMatLabQty");
            }
        }

        /// <summary>
        /// Walks the same analysis tree as MatLab1_Item, over all rows with a non-null offset.
        /// Descend offsets recurse, and offsets 110, 250, 270 and 280 add the row's Total, scaled
        /// by the quantity, into the matching EstNames column.
        /// </summary>
        private void MatLabWaterContr(string itemid, double qty)
        {
            if (!chainItems.Add(itemid))
            {
                return;
            }
            try
            {
                int offsetNo = 0;
                string sqlS = "";
                sqlS = sqlS + "Select ItemId, MatId, Offsetno, SrNo, Qty, NUnit, NAUnit, Total From " + GlobalClass.tableAnalysis;
                sqlS += " Where SubID = @SubID And ItemId = @itemid And OffsetNo is not null";

                using (SqlCeCommand qS = new SqlCeCommand(sqlS, GlobalClass.cnEstCurrent))
                {
                    qS.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    qS.Parameters.AddWithValue("itemid", itemid);
                    using (SqlCeDataReader rdrS = qS.ExecuteReader())
                    {
                        while (rdrS.Read())
                        {
                            offsetNo = Convert.ToInt16(rdrS["OffsetNo"].ToString());
                            string matId = rdrS["Matid"].ToString();
                            string xitemId = rdrS["ItemId"].ToString();

                            double dNAUnit = Convert.ToDouble(rdrS["NAUnit"].ToString());
                            // Here NAUnit comes from each analysis row, whereas MatLab1_Item takes
                            // it from the estimate item.
                            dNAUnit = (dNAUnit == 0) ? 1 : dNAUnit;  // Prevent Divide by Zero Error.

                            // for additions continue search into the child item
                            if (OffsetNoListSA.Contains(offsetNo.ToString()))
                            {
                                double Qty, NUnit;
                                if (rdrS["Qty"].Equals(DBNull.Value) ||
                                        rdrS["Qty"].Equals(String.Empty))
                                {
                                    Qty = 0;
                                }
                                else
                                {
                                    Qty = Convert.ToDouble(rdrS["Qty"].ToString());
                                }

                                NUnit = Convert.ToDouble(rdrS["NUnit"].ToString());
                                NUnit = (NUnit == 0) ? 1 : NUnit;  // Prevent Divide by Zero Error.

                                // Example: Qty 3, NUnit 1, parent quantity 20 and NAUnit 4 give 3
                                // / 1 * (20 / 4) = 15, passed down without the rounding
                                // MatLab1_Item applies.
                                double rateCalc = Qty / NUnit * (qty / dNAUnit);

                                MatLabWaterContr(matId, rateCalc);
                            }
                            else if (offsetNo == 110
                                        || offsetNo == 250
                                        || offsetNo == 270
                                        || offsetNo == 280)
                            {
                                // water contribution
                                double thisTotal;
                                if (rdrS["Total"].Equals(DBNull.Value) ||
                                        rdrS["Total"].Equals(String.Empty))
                                {
                                    thisTotal = 0;
                                }
                                else
                                {
                                    thisTotal = Convert.ToDouble(rdrS["Total"].ToString());
                                }
                                // Example: Total 12.5 with qty 4 and NAUnit 10 gives 12.5 * 4 / 10
                                // = 5.00.
                                double rateCalc = thisTotal * qty / dNAUnit;

                                // round up.
                                rateCalc = Math.Round(rateCalc, 2);
                                UpdateWaterContr(offsetNo, rateCalc);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "MatLabWaterContr");
            }
            finally
            {
                chainItems.Remove(itemid);
            }
        }

        /// <summary>
        /// Called only with 110, 250, 270 or 280, each mapped to one EstNames percent column. The
        /// update has no Where clause, so the amount is added to every row.
        /// </summary>
        private void UpdateWaterContr(int OffSetNo, double Amount)
        {
            try
            {
                string sqlS = "UPDATE EstNames Set ";
                if (OffSetNo == 110)
                {
                    sqlS += " SDPercent = SDPercent + @Amount ";
                }
                else if (OffSetNo == 250)
                {
                    sqlS += " STPercent = STPercent + @Amount ";
                }
                else if (OffSetNo == 270)
                {
                    sqlS += " ITPercent = ITPercent + @Amount ";
                }
                else if (OffSetNo == 280)
                {
                    sqlS += " SCPercent = SCPercent + @Amount ";
                }

                using (SqlCeCommand qS = new SqlCeCommand(sqlS, GlobalClass.cnEstCurrent))
                {
                    qS.Parameters.AddWithValue("Amount", Amount);
                    qS.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "UpdateWaterContr");
            }
        }

        /// <summary>
        /// Follows the same walk as MatLabWaterContr. Offset 30, or offset 44 with SrNo below 10,
        /// adds the row's scaled Total into a material row with the fixed id 0000 under estItemId;
        /// CalcMatLabSumm1 reads that row as the Others amount.
        /// </summary>
        private void MatLabOthers(string itemid, double qty)
        {
            if (!chainItems.Add(itemid))
            {
                return;
            }
            try
            {
                int offsetNo = 0;
                int sno;
                string sqlS = "";
                sqlS = sqlS + "Select ItemId, MatId, Offsetno, SrNo, Qty, NUnit, NAUnit, Total From " + GlobalClass.tableAnalysis;
                sqlS += " Where SubID = @SubID And ItemId = @itemid And OffsetNo is not null";

                using (SqlCeCommand qS = new SqlCeCommand(sqlS, GlobalClass.cnEstCurrent))
                {
                    qS.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    qS.Parameters.AddWithValue("itemid", itemid);
                    using (SqlCeDataReader rdrS = qS.ExecuteReader())
                    {
                        while (rdrS.Read())
                        {
                            offsetNo = Convert.ToInt16(rdrS["OffsetNo"].ToString());
                            string matId = rdrS["Matid"].ToString();
                            string xitemId = rdrS["ItemId"].ToString();
                            // SrNo is converted for every row, including rows that do not use it,
                            // so a null SrNo throws and the catch abandons the rest of this item.
                            sno = Convert.ToInt16(rdrS["SrNo"].ToString());

                            double dNAUnit = Convert.ToDouble(rdrS["NAUnit"].ToString());

                            dNAUnit = (dNAUnit == 0) ? 1 : dNAUnit;  // Prevent Divide by Zero Error.

                            // for additions continue search into the child item
                            if (OffsetNoListSA.Contains(offsetNo.ToString()))
                            {
                                double Qty, NUnit;
                                if (rdrS["Qty"].Equals(DBNull.Value) ||
                                        rdrS["Qty"].Equals(String.Empty))
                                {
                                    Qty = 0;
                                }
                                else
                                {
                                    Qty = Convert.ToDouble(rdrS["Qty"].ToString());
                                }

                                NUnit = Convert.ToDouble(rdrS["NUnit"].ToString());
                                NUnit = (NUnit == 0) ? 1 : NUnit;  // Prevent Divide by Zero Error.

                                double rateCalc = Qty / NUnit * (qty / dNAUnit);

                                MatLabOthers(matId, rateCalc);
                            }
                            else if ((offsetNo == 30) || (offsetNo == 44 && sno < 10))
                            {
                                // Other cost items.
                                double Total;
                                double thisTotal;
                                if (rdrS["Total"].Equals(DBNull.Value) ||
                                        rdrS["Total"].Equals(String.Empty))
                                {
                                    thisTotal = 0;
                                }
                                else
                                {
                                    thisTotal = Convert.ToDouble(rdrS["Total"].ToString());
                                }
                                // Example: Total 80 with qty 3 and NAUnit 2 gives 80 * 3 / 2 =
                                // 120.00.
                                Total = thisTotal * qty / dNAUnit;

                                // round up.
                                Total = Math.Round(Total, 2);

                                // The fixed id 0000 collects all these amounts in one row per top
                                // item, so several matching rows add together.
                                matId = "0000";
                                if (!MatFound(matId))
                                {
                                    AddMat(matId);
                                }
                                UpdateQty(matId, Total);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "MatLabOthers");
            }
            finally
            {
                chainItems.Remove(itemid);
            }
        }

        /// <summary>
        /// Uses the same item selection as CalcMatLab and sets estItemId for each item before
        /// pricing it.
        /// </summary>
        private void CalcMatLabSumm()
        {
            try
            {
                // Calc Summaries
                string sqlS = "Select ItemId, Qty From " + GlobalClass.tableEstItems + " WHERE SubId = @SubID And GorI = 5 And Analysis = 1";

                using (SqlCeCommand qS = new SqlCeCommand(sqlS, GlobalClass.cnEstCurrent))
                {
                    qS.Parameters.AddWithValue("SubId", GlobalClass.subID);

                    using (SqlCeDataReader rdrS = qS.ExecuteReader())
                    {
                        while (rdrS.Read())
                        {
                            estItemId = rdrS["ItemId"].ToString();
                            CalcMatLabSumm1(estItemId);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "CalcMatLabSumm");
            }
        }

        /// <summary>
        /// Prices each material row of the item from EstMaterials, sums the amounts by Cat1 into
        /// the fields, and writes them with UpdateQtySumm. The fields are zeroed first because they
        /// still hold the previous item's sums.
        /// </summary>
        private void CalcMatLabSumm1(string ItemId)
        {
            try
            {
                string sqlQ = "";
                string matId = "";

                double dQty = 0;
                double dPrice = 0;

                double dNUnit = 0;
                double dTemp = 0;

                // init
                mat = 0;
                lab = 0;
                carr = 0;
                mach = 0;
                other = 0;
                A = 0;
                B = 0;
                C = 0;
                D = 0;
                E = 0;

                sqlQ += "Select I.ItemId, I.Matid, I.Qty, M.Cat1, M.OriginalPrice Price, M.NUnit ";
                // The left join keeps material rows that have no EstMaterials match. For those
                // rows Price converts from empty text and throws, so the catch skips UpdateQtySumm
                // and the item keeps the zeros set by InitML.
                sqlQ += "From EstMatItems I Left Join EstMaterials M On I.MatId = M.MatId ";
                sqlQ += "WHERE I.SubId = @SubID And I.ItemID = @ItemId";

                using (SqlCeCommand qQ = new SqlCeCommand(sqlQ, GlobalClass.cnEstCurrent))
                {
                    qQ.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    qQ.Parameters.AddWithValue("ItemId", ItemId);
                    using (SqlCeDataReader rdrQ = qQ.ExecuteReader())
                    {
                        while (rdrQ.Read())
                        {

                            matId = rdrQ["MatID"].ToString();
                            // The 0000 row holds an amount, not a quantity to price, so it is
                            // checked before any price columns are read. Plain assignment is
                            // enough because MatLabOthers keeps a single such row per item.
                            if (matId.Equals("0000"))
                            {
                                other = Convert.ToDouble(rdrQ["Qty"].ToString());
                            }
                            else
                            {
                                string cat;
                                cat = rdrQ["Cat1"].ToString();
                                dQty = Convert.ToDouble(rdrQ["Qty"].ToString());
                                dPrice = Convert.ToDouble(rdrQ["Price"].ToString());
                                dNUnit = Convert.ToDouble(rdrQ["NUnit"].ToString());
                                // Example: Qty 2.5 at Price 400 per NUnit 100 gives Round(2.5 *
                                // 400 / 100, 2) = 10.00 added to that category. A zero NUnit
                                // yields infinity or NaN here rather than an exception.
                                dTemp = Math.Round((dQty * dPrice) / dNUnit, 2);
                                // A Cat1 value not listed below adds nothing to any total, though
                                // the row was still read.
                                if (cat.Equals("1"))
                                {
                                    mach = mach + dTemp;
                                }
                                else if (cat.Equals("2"))
                                {
                                    lab = lab + dTemp;
                                }
                                else if (cat.Equals("4"))
                                {
                                    carr = carr + dTemp;
                                }
                                else if (cat.Equals("5"))
                                {
                                    mat = mat + dTemp;
                                }
                                else if (cat.Equals("A"))
                                {
                                    A = A + dTemp;
                                }
                                else if (cat.Equals("B"))
                                {
                                    B = B + dTemp;
                                }
                                else if (cat.Equals("C"))
                                {
                                    C = C + dTemp;
                                }
                                else if (cat.Equals("D"))
                                {
                                    D = D + dTemp;
                                }
                                else if (cat.Equals("E"))
                                {
                                    E = E + dTemp;
                                }
                            }
                        }
                    }
                }

                UpdateQtySumm(ItemId);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + ItemId, "CalcMatLabSumm1");
            }
        }

        /// <summary>
        /// Writes the ten category fields, and their sum as TotalML, to the item's row. It must
        /// follow CalcMatLabSumm1, which fills those fields.
        /// </summary>
        private void UpdateQtySumm(string ItemId)
        {
            try
            {
                string sqlS = "";
                double totSumm = 0;

                // Example: mat 10, lab 5 and other 2.5, with everything else zero, give TotalML
                // 17.5.
                totSumm = mat + lab + carr + mach + other + A + B + C + D + E;

                sqlS = sqlS + "UPDATE " + GlobalClass.tableEstItems;
                sqlS += " SET Material = @Material, Labour = @Labour, ";
                sqlS += " Carriage = @Carriage, Machinery = @Machinery, ";
                sqlS += " A = @A, B = @B, C = @C, D = @D, E = @E, ";
                sqlS += " Others = @Others, TotalML = @TotalML ";
                sqlS += " WHERE (SubID = @SubID And ItemID = @ItemID)";

                using (SqlCeCommand qS = new SqlCeCommand(sqlS, GlobalClass.cnEstCurrent))
                {
                    qS.Parameters.AddWithValue("SubId", GlobalClass.subID);
                    qS.Parameters.AddWithValue("ItemID", ItemId);
                    qS.Parameters.AddWithValue("Material", mat);
                    qS.Parameters.AddWithValue("Labour", lab);
                    qS.Parameters.AddWithValue("Carriage", carr);
                    qS.Parameters.AddWithValue("Machinery", mach);
                    qS.Parameters.AddWithValue("Others", other);
                    qS.Parameters.AddWithValue("A", A);
                    qS.Parameters.AddWithValue("B", B);
                    qS.Parameters.AddWithValue("C", C);
                    qS.Parameters.AddWithValue("D", D);
                    qS.Parameters.AddWithValue("E", E);
                    qS.Parameters.AddWithValue("TotalML", totSumm);


                    qS.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "UpdateQtySumm");
            }
        }

        /// <summary>
        /// Sums the per-item columns over every GorI 5 row of the SubId and writes the sums to the
        /// GorI 50 row. Items without Analysis 1 are included, but InitML left their columns at
        /// zero.
        /// </summary>
        private void addTotalSumm()
        {
            try
            {
                double dMat = 0, dCarr = 0, dA = 0, dB = 0, dC = 0, dD = 0, dE = 0;
                double dMach = 0, dOthers = 0, dTotalML = 0, dLab = 0;

                string strSql = "";
                strSql += "Select Sum(Material) TotMaterial, Sum(Labour) TotLabour, ";
                strSql += "Sum(Carriage) TotCarriage, Sum(Machinery) TotMachinery, ";
                strSql += "Sum(A) TotA, Sum(B) TotB, Sum(C) TotC, Sum(D) TotD, Sum(E) TotE, ";
                strSql += "Sum(Others) TotOthers, Sum(TotalML) TotTotalML ";
                strSql += "From " + GlobalClass.tableEstItems + " ";
                strSql += "Where SubId = @SubID And GorI = 5 ";

                using (SqlCeCommand qS = new SqlCeCommand(strSql, GlobalClass.cnEstCurrent))
                {
                    qS.Parameters.AddWithValue("SubID", GlobalClass.subID);

                    using (SqlCeDataReader rdrS = qS.ExecuteReader())
                    {
                        // The aggregate returns a single row; a Sum over no rows is DBNull, which
                        // becomes zero.
                        while (rdrS.Read())
                        {
                            dMat = rdrS["TotMaterial"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(rdrS["TotMaterial"].ToString());
                            dLab = rdrS["TotLabour"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(rdrS["TotLabour"].ToString());
                            dCarr = rdrS["TotCarriage"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(rdrS["TotCarriage"].ToString());
                            dMach = rdrS["TotMachinery"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(rdrS["TotMachinery"].ToString());
                            dOthers = rdrS["TotOthers"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(rdrS["TotOthers"].ToString());

                            dA = rdrS["TotA"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(rdrS["TotA"].ToString());
                            dB = rdrS["TotB"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(rdrS["TotB"].ToString());
                            dC = rdrS["TotC"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(rdrS["TotC"].ToString());
                            dD = rdrS["TotD"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(rdrS["TotD"].ToString());
                            dE = rdrS["TotE"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(rdrS["TotE"].ToString());

                            dTotalML = rdrS["TotTotalML"].Equals(DBNull.Value) ? 0 : Convert.ToDouble(rdrS["TotTotalML"].ToString());

                        }
                    }

                    // The category variables keep their zero start values if the read loop found
                    // no row.
                    strSql = "";
                    strSql = strSql + "UPDATE " + GlobalClass.tableEstItems;
                    strSql += " SET Material = @Material, Labour = @Labour, ";
                    strSql += " Carriage = @Carriage, Machinery = @Machinery, ";
                    strSql += " A = @A, B = @B, C = @C, D = @D, E = @E, ";
                    strSql += " Others = @Others, TotalML = @TotalML ";
                    strSql += " WHERE (SubID = @SubID And GOrI = 50)";

                    // The same command is reused, so the SubID parameter added for the select
                    // stays attached and serves the update's @SubID.
                    qS.CommandText = strSql;
                    qS.Parameters.AddWithValue("Material", dMat);
                    qS.Parameters.AddWithValue("Labour", dLab);
                    qS.Parameters.AddWithValue("Carriage", dCarr);
                    qS.Parameters.AddWithValue("Machinery", dMach);
                    qS.Parameters.AddWithValue("Others", dOthers);
                    qS.Parameters.AddWithValue("A", dA);
                    qS.Parameters.AddWithValue("B", dB);
                    qS.Parameters.AddWithValue("C", dC);
                    qS.Parameters.AddWithValue("D", dD);
                    qS.Parameters.AddWithValue("E", dE);
                    qS.Parameters.AddWithValue("TotalML", dTotalML);

                    qS.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "addTotalSumm");
            }
        }

    }
}
