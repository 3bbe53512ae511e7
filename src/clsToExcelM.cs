/*
 * Moves measurement rows for estimate items between the application's SQL Server Compact database
 * and Excel, using COM automation, and each public method ends by making its own Excel instance
 * visible. xlMeasExp writes the rows from getEstMeasAll to a new sheet in columns A to K.
 * xlMeasImp reads that same layout back from a file, cleans the numeric cells and inserts each row
 * through addEstMeas, which stamps it with the current sub ID and today's date. xlMeas2Print and
 * xlMeas2PrintDT build printable layouts: the first lists measurements under each item flagged for
 * measurement, and the second groups them by entry date and serial number with totals for each
 * group. Shared state comes from GlobalClass, mainly the open estimate connection, the title texts
 * and the rounding setting.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Microsoft.Office.Interop;
using Excel = Microsoft.Office.Interop.Excel;


namespace Esta14
{
    /// <summary>
    /// Has no fields, and each method creates its own Excel application, workbook and sheet, so the
    /// methods do not depend on each other and can be called in any order.
    /// </summary>
    class clsToExcelM
    {
        //// Export to Excel
        public void xlMeasExp(byte ItemIn)
        {
            Excel.Application xlApp;
            Excel.Workbook xlWorkBook;
            Excel.Worksheet xlWorkSheet;
            // Missing.Value stands for an omitted optional COM argument, because Workbooks.Add and
            // Workbooks.Open expect a value in every parameter position.
            object oMiss = System.Reflection.Missing.Value;

            xlApp = new Excel.Application(); //Add Excel Appliction
            xlWorkBook = xlApp.Workbooks.Add(oMiss); // Add workbook
            xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);  // Get first worksheet


            Excel.Range rng;
            // Formatting covers fixed ranges that end at row 999, so any rows written below that
            // keep Excel's default font size, alignment and wrapping.
            rng = xlWorkSheet.get_Range("a1", "z999");
            rng.Font.Size = 8;
            rng = xlWorkSheet.get_Range("a1", "j1");
            rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);
            rng = xlWorkSheet.get_Range("a1", "a999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            // Text format on column A keeps item IDs exactly as written, so an ID such as 007 is
            // not turned into the number 7.
            rng.NumberFormat = "@";
            rng.ColumnWidth = 5;

            rng = xlWorkSheet.get_Range("b1", "b999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignJustify;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 50;
            rng.WrapText = true;

            rng = xlWorkSheet.get_Range("c1", "c999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignJustify;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 50;
            rng.WrapText = true;

            rng = xlWorkSheet.get_Range("d1", "d999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;

            rng = xlWorkSheet.get_Range("e1", "e999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;

            rng = xlWorkSheet.get_Range("f1", "f999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.WrapText = true;

            rng = xlWorkSheet.get_Range("g1", "g999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;

            rng = xlWorkSheet.get_Range("h1", "h999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;

            rng = xlWorkSheet.get_Range("i1", "i999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;

            rng = xlWorkSheet.get_Range("j1", "j999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;

            // Headings
            xlWorkSheet.Cells[1, 1] = "Item ID";
            xlWorkSheet.Cells[1, 2] = "Description";
            xlWorkSheet.Cells[1, 3] = "Number Det";
            xlWorkSheet.Cells[1, 4] = "Num";
            xlWorkSheet.Cells[1, 5] = "L";
            xlWorkSheet.Cells[1, 6] = "B";
            xlWorkSheet.Cells[1, 7] = "H";
            xlWorkSheet.Cells[1, 8] = "W";
            xlWorkSheet.Cells[1, 9] = "Qty";
            xlWorkSheet.Cells[1, 10] = "SNo";
            xlWorkSheet.Cells[1, 11] = "Occurs";

            DataTable dtItem = new DataTable();
            cdEstItemsM cdE = new cdEstItemsM();

            // The item class passed in selects which measurements getEstMeasAll returns on the
            // GlobalClass connection. An empty table leaves only the heading row.
            dtItem = cdE.getEstMeasAll(ItemIn, GlobalClass.cnEstCurrent);

            int rno;
            // Data starts at row 2, the same row where xlMeasImp begins reading.
            rno = 2;
            foreach (DataRow rw in dtItem.Rows)
            {
                xlWorkSheet.Cells[rno, 1] = rw["ItemID"].ToString();
                // The leading apostrophe makes Excel store the description and number detail as
                // text, so an entry like 1/2 is not turned into a date and one starting with = is
                // not evaluated as a formula.
                xlWorkSheet.Cells[rno, 2] = "'" + rw["Descr"].ToString();
                xlWorkSheet.Cells[rno, 3] = "'" + rw["NumDet"].ToString();
                xlWorkSheet.Cells[rno, 4] = rw["Num"].ToString();
                xlWorkSheet.Cells[rno, 5] = rw["L"].ToString();
                xlWorkSheet.Cells[rno, 6] = rw["B"].ToString();
                xlWorkSheet.Cells[rno, 7] = rw["H"].ToString();
                xlWorkSheet.Cells[rno, 8] = rw["W"].ToString();
                xlWorkSheet.Cells[rno, 9] = rw["Qty"].ToString();
                xlWorkSheet.Cells[rno, 10] = rw["SNo"].ToString();
                xlWorkSheet.Cells[rno, 11] = rw["Occurs"].ToString();
                rno += 1;
            }
            // The sheet is shown only after every row is written, and it is not saved, so saving
            // is left to the user.
            xlApp.Visible = true;
        }

        //// Import from Excel
        public void xlMeasImp(byte ItemIn, string fileName)
        {
            Excel.Application xlApp;
            Excel.Workbook xlWorkBook;
            Excel.Worksheet xlWorkSheet;
            object oMiss = System.Reflection.Missing.Value;

            xlApp = new Excel.Application(); //Add Excel Appliction

            // Opens the given file in a new Excel instance with all optional arguments left at
            // Excel's defaults, and the finally block later saves it back to the same file.
            xlWorkBook = xlApp.Workbooks.Open(fileName, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss);
            // Only the first worksheet is read, and any other sheets in the file are ignored.
            xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);  // Get first worksheet
           
            Excel.Range chartRange;
            // Row 1 is treated as headings, which matches the layout xlMeasExp writes.
            int rw = 2;
            double dblCheck;
            try
            {
                // The loop ends only through break or an exception. For example, with data in rows
                // 2 to 10 and row 11 empty, rows 2 to 10 are imported and the loop stops at row
                // 11, while a blank row 3 would just be skipped.
                while (true)
                {

                    string ItemID = "";
                    string desc = "";
                    string NumDet = "";
                    string ns = "";
                    string l = "";
                    string b = "";
                    string h = "";
                    string w = "";
                    string qty = "";
                    string SNo = "";
                    string Occurs = "";

                    desc = "";


                    string sKey = "A" + rw.ToString();

                    chartRange = xlWorkSheet.get_Range(sKey, sKey);
                    object v = chartRange.Value2;
                    // Column A decides whether a row holds data. The other cells are read only
                    // when it is filled, and each empty one becomes an empty string through
                    // getVal.
                    if (v != null)
                    {
                        ItemID = v.ToString();
                        desc = getVal(xlWorkSheet, chartRange, rw, "B");
                        NumDet = getVal(xlWorkSheet, chartRange, rw, "C");
                        ns = getVal(xlWorkSheet, chartRange, rw, "D");
                        l = getVal(xlWorkSheet, chartRange, rw, "E");
                        b = getVal(xlWorkSheet, chartRange, rw, "F");
                        h = getVal(xlWorkSheet, chartRange, rw, "G");
                        w = getVal(xlWorkSheet, chartRange, rw, "H");
                        qty = getVal(xlWorkSheet, chartRange, rw, "I");
                        SNo = getVal(xlWorkSheet, chartRange, rw, "J");
                        Occurs = getVal(xlWorkSheet, chartRange, rw, "K");
                        // Numeric fields that do not parse as a double in the current culture,
                        // blanks included, become "0". addEstMeas then stores "0" as NULL for Num,
                        // L, B, H and W but keeps it as 0 for Qty and SNo, and NumDet, Occurs and
                        // the description pass through unchecked.
                        if (!double.TryParse(ns, out dblCheck))
                        {
                            ns = "0";
                        }
                        if (!double.TryParse(l, out dblCheck))
                        {
                            l = "0";
                        }
                        if (!double.TryParse(b, out dblCheck))
                        {
                            b = "0";
                        }
                        if (!double.TryParse(h, out dblCheck))
                        {
                            h = "0";
                        }
                        if (!double.TryParse(w, out dblCheck))
                        {
                            w = "0";
                        }
                        if (!double.TryParse(qty, out dblCheck))
                        {
                            qty = "0";
                        }
                        if (!double.TryParse(SNo, out dblCheck))
                        {
                            SNo = "0";
                        }
                        // Arguments follow addEstMeas's order, where qty comes before w. Each row
                        // is inserted as soon as it is read, so if one insert fails, addEstMeas
                        // shows a message, the loop moves to the next row and rows already
                        // inserted stay in the database.
                        addEstMeas(ItemIn, ItemID, desc, ns, l, b, h, qty, w, NumDet, SNo, Occurs);
                    }
                    else
                    {
                        // Rows 2 to 5 may be blank without ending the import, but from row 6 on a
                        // blank column A is taken as the end of the data.
                        if (rw > 5)
                        {
                            break;
                        }
                    }
                    rw += 1;
                }
            }
            catch
            {
                // Any exception in the loop, such as a COM error while reading, ends the import.
                // The workbook is still saved, Excel is shown, and the exception is not passed to
                // the caller.
                xlWorkBook.Save();
                xlApp.Visible = true;
            }
            finally
            {
                // Runs on a normal exit and also after the catch, saving the opened workbook back
                // to its own file and leaving Excel open for the user.
                xlWorkBook.Save();
                xlApp.Visible = true;
            }
        }

        /// <summary>
        /// Returns the cell at column Col and row rno as a string, or an empty string when the cell
        /// is empty. Value2 gives the raw value, so a number arrives as a double whose ToString
        /// uses the current culture, the same culture double.TryParse uses later. The chartRange
        /// argument is only reused locally and the caller's variable is not changed.
        /// </summary>
        private string getVal(Excel.Worksheet xlWorkSheet, Excel.Range chartRange, int rno, string Col)
        {
            string val = "";
            // For example, Col "E" and rno 7 give the address E7.
            string sKey = Col + rno.ToString();
            chartRange = xlWorkSheet.get_Range(sKey, sKey);
            object v = chartRange.Value2;
            if (v != null)
            {
                val = v.ToString();
            }
            return val;
        }
        /// <summary>
        /// Inserts one measurement row into EstItemsQM on the shared estimate connection. That
        /// connection must already be open, because the command does not open it. SubID comes from
        /// GlobalClass, and DT is today's date as yyyyMMdd text, the form xlMeas2PrintDT later
        /// splits into day, month and year.
        /// </summary>
        private void addEstMeas(byte ItemIN, string ItemID, string desc, string n,
                    string l, string b, string h, string qty, string w , 
                    string NumDet, string SNo , string Occurs)
        {
            try
            {
                string strQ = "";
                strQ += "Insert Into EstItemsQM(SubID, ItemIN, ItemID, Descr, Num, L, B, H, Qty, W, NumDet, SNo, DT, Occurs) ";
                strQ += " Values ";
                strQ += "(@SubID, @ItemIN, @ItemID, @Descr, @n, @L, @B, @H, @Qty, @W, @NumDet, @SNo, @DT, @Occurs)";

                // The using block disposes only the command, so the shared connection stays open
                // for the next row.
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(strQ, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemIN", ItemIN);
                    cmd.Parameters.AddWithValue("ItemID", ItemID);
                    cmd.Parameters.AddWithValue("Occurs", Occurs);
                    cmd.Parameters.AddWithValue("Descr", desc);
                    cmd.Parameters.AddWithValue("NumDet", NumDet);
                    // An exact match with "0" sends NULL for these five measures, so a blank or
                    // unreadable cell from xlMeasImp is stored as missing rather than zero. A
                    // value such as "0.0" does not match and is stored as written.
                    if (n.Equals("0"))
                    {
                        cmd.Parameters.AddWithValue("n", DBNull.Value);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("n", n);

                    }
                    if (l.Equals("0"))
                    {
                        cmd.Parameters.AddWithValue("l", DBNull.Value);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("l", l);

                    }
                    if (b.Equals("0"))
                    {
                        cmd.Parameters.AddWithValue("b", DBNull.Value);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("b", b);
                    }
                    if (h.Equals("0"))
                    {
                        cmd.Parameters.AddWithValue("h", DBNull.Value);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("h", h);
                    }
                    if (w.Equals("0"))
                    {
                        cmd.Parameters.AddWithValue("w", DBNull.Value);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("w", w);
                    }

                    // Qty and SNo are always sent as given, so a "0" produced by cleaning is
                    // stored as zero.
                    cmd.Parameters.AddWithValue("qty", qty);
                    cmd.Parameters.AddWithValue("SNo", SNo);

                    // yyyyMMdd gives a fixed eight-character string, four year digits then two for
                    // month and two for day, which also sorts in date order as plain text.
                    string strDate = DateTime.Today.ToString("yyyyMMdd");
                    cmd.Parameters.AddWithValue("DT", strDate);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user and not rethrown, so the caller cannot tell that
                // this row was not inserted.
                MessageBox.Show(ex.Message, "addEstMeas");
            }
            
        }

        ///////Measurements layout
        public void xlMeas2Print(byte ItemIn)
        {
            Excel.Application xlApp;
            Excel.Workbook xlWorkBook;
            Excel.Worksheet xlWorkSheet;
            object oMiss = System.Reflection.Missing.Value;


            xlApp = new Excel.Application(); //Add Excel Appliction
            xlWorkBook = xlApp.Workbooks.Add(oMiss); // Add workbook
            xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);  // Get first worksheet

            
            Excel.Range rng;
            rng = xlWorkSheet.get_Range("a1", "z999");
            rng.Font.Size = 8;
            // Row 4 is the bordered heading row, and rows 5 onward hold the items and their
            // measurements.
            rng = xlWorkSheet.get_Range("a4", "j4");
            rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);
            rng = xlWorkSheet.get_Range("a5", "a999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 5;

            rng = xlWorkSheet.get_Range("b5", "b999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 5;

            rng = xlWorkSheet.get_Range("c5", "c999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignJustify;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 50;
            rng.WrapText = true;

            rng = xlWorkSheet.get_Range("d5", "d999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignJustify;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 20;
            rng.WrapText = true;

            rng = xlWorkSheet.get_Range("e5", "e999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;

            rng = xlWorkSheet.get_Range("f5", "f999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            // Columns F to J show two decimals for L, B, H, W and Qty, while column E (Num) keeps
            // the general format.
            rng.NumberFormat = "0.00";
            
            rng = xlWorkSheet.get_Range("g5", "g999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.WrapText = true;
            rng.NumberFormat = "0.00";

            rng = xlWorkSheet.get_Range("h5", "h999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = xlWorkSheet.get_Range("i5", "i999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = xlWorkSheet.get_Range("j5", "j999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            // Headings
            xlWorkSheet.Cells[1, 1] = "Measurements";
            xlWorkSheet.get_Range("a1", "j1").Merge(false);
            xlWorkSheet.get_Range("a1", "j1").HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            xlWorkSheet.get_Range("a1", "j1").Font.Name = "Ariel";
            xlWorkSheet.get_Range("a1", "j1").Font.Size = 12;
            xlWorkSheet.get_Range("a1", "j1").Font.Bold = true;

            xlWorkSheet.Cells[2, 1] = "N/W";
            // B2 to J2 are merged so that the name of work written into B2 below can span the
            // width of the sheet.
            xlWorkSheet.get_Range("b2", "j2").Merge(false);

            xlWorkSheet.get_Range("a4", "az4").Font.Bold = true;

            xlWorkSheet.Cells[4, 1] = "SLNo";
            xlWorkSheet.Cells[4, 2] = "Item No";
            xlWorkSheet.Cells[4, 3] = "Description";
            xlWorkSheet.Cells[4, 4] = "Num Det";
            xlWorkSheet.Cells[4, 5] = "Num";
            xlWorkSheet.Cells[4, 6] = "L";
            xlWorkSheet.Cells[4, 7] = "B";
            xlWorkSheet.Cells[4, 8] = "H";
            xlWorkSheet.Cells[4, 9] = "W";
            xlWorkSheet.Cells[4, 10] = "Qty";
            

            DataSet dsItems = new DataSet();
            DataTable dtItems = new DataTable();

            // Item class 4 takes items from cBill.getBillItems and later reads their EFDescr
            // column, while any other value uses the first table of cReport.GetDetEst and reads
            // Descr. Both sources must provide GorI, Lead, LeadUnit, NUnit, EUnit, MeasurYN, SLNo,
            // ItemID, Occurs and Qty.
            if (ItemIn.Equals((byte)4))
            {
                cBill cE = new cBill();
                dtItems = cE.getBillItems();
            }
            else
            {
                cReport cR = new cReport();
                dsItems = cR.GetDetEst();
                dtItems = dsItems.Tables[0];
            }

            int Rno = 5;
            // Row 2 holds the name of work in the merged B2 cell, and row 3 holds the estimate
            // name.
            xlWorkSheet.Cells[2, 2] = GlobalClass.NameOfWork;
            xlWorkSheet.Cells[3, 2] = "Estimate ID : " + GlobalClass.estName;

            string descr,eunits;
            foreach (System.Data.DataRow rw in dtItems.Rows)
            {
                // Only rows whose GorI is from 1 to 5 are considered, so rows with values such as
                // 0 or 6 are skipped.
                int g = Convert.ToInt16(rw["GorI"]);
                bool blnSecondCol = false;
                if ((g > 0) && (g <= 5))
                {
                    string lead, leadunit;
                    lead = "";
                    leadunit = "";
                    // A DBNull Lead or LeadUnit becomes an empty string. A non-empty lead is
                    // appended to the description, so Lead 5 with LeadUnit km adds " Lead - 5 km".
                    lead = rw["Lead"].Equals(DBNull.Value) ? "" : rw["Lead"].ToString();
                    leadunit = rw["LeadUnit"].Equals(DBNull.Value) ? "" : rw["LeadUnit"].ToString();

                    if (ItemIn.Equals((byte)4))
                    {
                        if (lead.Equals(""))
                        {
                            descr = rw["EFDescr"].ToString();
                        }
                        else
                        {
                            descr = rw["EFDescr"].ToString() + " Lead - " + lead + " " + leadunit;
                        }
                    }
                    else
                    {
                        if (lead.Equals(""))
                        {
                            descr = rw["Descr"].ToString();
                        }
                        else
                        {
                            descr = rw["Descr"].ToString() + " Lead - " + lead + " " + leadunit;
                        }
                    }

                    // When NUnit is exactly "1", only EUnit is shown. Otherwise the count comes
                    // first, so NUnit 10 with EUnit cum gives "10 cum".
                    if (rw["NUnit"].ToString().Equals("1"))
                    {
                        eunits = rw["EUnit"].ToString();
                    }
                    else
                    {
                        eunits = rw["NUnit"].ToString() + " " + rw["EUnit"].ToString();
                    }

                    // A DBNull MeasurYN leaves blnSecondCol false, so items with a null or false
                    // flag produce no rows at all.
                    if (!rw["MeasurYN"].Equals(DBNull.Value))
                    {
                        blnSecondCol = Convert.ToBoolean(rw["MeasurYN"]);
                    }

                    if (blnSecondCol)
                    {

                        // Item heading row with serial number, item ID and description, followed
                        // by that item's measurement rows.
                        xlWorkSheet.Cells[Rno, 1] = rw["SLNo"].ToString();
                        xlWorkSheet.Cells[Rno, 2] = rw["ItemID"].ToString();
                        xlWorkSheet.Cells[Rno, 3] = descr;
                        Rno += 1;

                        cdEstItemsM cdE = new cdEstItemsM();

                        DataTable dtItem = new DataTable();
                        // Measurements are fetched per item and occurrence, so an item that
                        // appears with two Occurs values gets two separate lists.
                        dtItem = cdE.getEstMeas(ItemIn, rw["ItemID"].ToString(), GlobalClass.cnEstCurrent, rw["Occurs"].ToString());
                        int MyCount = 0;
                        double dblq = 0;
                        double sumr = 0;
                        // Only rows with a non-null Num get a running number in column B and their
                        // Qty in column J, and rows with a null Num still show their other fields.
                        // Every row adds its Qty to sumr, and a Qty that does not parse counts as
                        // 0.
                        foreach (DataRow td in dtItem.Rows)
                        {
                            if (!td["Num"].Equals(DBNull.Value))
                            {
                                MyCount += 1;
                                xlWorkSheet.Cells[Rno, 2] = MyCount.ToString();
                            }
                            xlWorkSheet.Cells[Rno, 3] = "'" + td["Descr"].ToString();
                            xlWorkSheet.Cells[Rno, 4] = "'" + td["NumDet"].ToString();
                            xlWorkSheet.Cells[Rno, 5] = td["Num"].ToString();
                            xlWorkSheet.Cells[Rno, 6] = td["L"].ToString();
                            xlWorkSheet.Cells[Rno, 7] = td["B"].ToString();
                            xlWorkSheet.Cells[Rno, 8] = td["H"].ToString();
                            xlWorkSheet.Cells[Rno, 9] = td["W"].ToString();
                            if (!td["Num"].Equals(DBNull.Value))
                            {
                                xlWorkSheet.Cells[Rno, 10] = td["Qty"].ToString();
                            }
                            double.TryParse(td["Qty"].ToString(), out dblq);
                            sumr += dblq;
                            Rno += 1;
                        }
                        //---- Total

                        if (MyCount > 0)
                        {
                            // Runs only when at least one row had a Num. The sum of the measured
                            // quantities goes in column J under the last measurement, then the
                            // Total row shows the item's own Qty from the source table, not sumr.
                            // For example, measurements of 2.5 and 1.5 put 4 on the first row,
                            // while Total shows whatever the item row holds.
                            xlWorkSheet.Cells[Rno, 10] = sumr;
                            Rno += 1;
                            xlWorkSheet.Cells[Rno, 3] = "Total";
                            // When GlobalClass.b21btnITBP is set, the units share the quantity's
                            // cell, and otherwise they go in column K.
                            if (GlobalClass.b21btnITBP)
                            {
                                xlWorkSheet.Cells[Rno, 10] = rw["Qty"].ToString() + " " + eunits;
                            }
                            else
                            {
                                xlWorkSheet.Cells[Rno, 10] = rw["Qty"].ToString();
                                xlWorkSheet.Cells[Rno, 11] = eunits;
                            }
                            Rno += 1;
                        }
                    }
                }
            }


            xlApp.Visible = true;
        }

        ///////Measurements layout
        public void xlMeas2PrintDT(byte ItemIn)
        {
            Excel.Application xlApp;
            Excel.Workbook xlWorkBook;
            Excel.Worksheet xlWorkSheet;
            object oMiss = System.Reflection.Missing.Value;


            xlApp = new Excel.Application(); //Add Excel Appliction
            xlWorkBook = xlApp.Workbooks.Add(oMiss); // Add workbook
            xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);  // Get first worksheet


            Excel.Range rng;
            rng = xlWorkSheet.get_Range("a1", "z999");
            rng.Font.Size = 8;
            rng = xlWorkSheet.get_Range("a4", "j4");
            rng.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);
            rng = xlWorkSheet.get_Range("a5", "a999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 5;

            rng = xlWorkSheet.get_Range("b5", "b999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 5;

            rng = xlWorkSheet.get_Range("c5", "c999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignJustify;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 50;
            rng.WrapText = true;

            rng = xlWorkSheet.get_Range("d5", "d999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignJustify;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 20;
            rng.WrapText = true;

            rng = xlWorkSheet.get_Range("e5", "e999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;

            rng = xlWorkSheet.get_Range("f5", "f999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = xlWorkSheet.get_Range("g5", "g999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = xlWorkSheet.get_Range("h5", "h999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = xlWorkSheet.get_Range("i5", "i999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = xlWorkSheet.get_Range("j5", "j999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            // Headings
            xlWorkSheet.Cells[1, 1] = "Measurements";
            xlWorkSheet.get_Range("a1", "j1").Merge(false);
            xlWorkSheet.get_Range("a1", "j1").HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            xlWorkSheet.get_Range("a1", "j1").Font.Name = "Ariel";
            xlWorkSheet.get_Range("a1", "j1").Font.Size = 12;
            xlWorkSheet.get_Range("a1", "j1").Font.Bold = true;

            xlWorkSheet.Cells[2, 1] = "N/W";
            xlWorkSheet.get_Range("b2", "j2").Merge(false);

            xlWorkSheet.get_Range("a4", "az4").Font.Bold = true;

            xlWorkSheet.Cells[4, 1] = "SLNo";
            xlWorkSheet.Cells[4, 2] = "Item No";
            xlWorkSheet.Cells[4, 3] = "Description";
            xlWorkSheet.Cells[4, 4] = "Num Det";
            xlWorkSheet.Cells[4, 5] = "Num";
            xlWorkSheet.Cells[4, 6] = "L";
            xlWorkSheet.Cells[4, 7] = "B";
            xlWorkSheet.Cells[4, 8] = "H";
            xlWorkSheet.Cells[4, 9] = "W";
            xlWorkSheet.Cells[4, 10] = "Qty";


            DataSet dsItems = new DataSet();
            DataTable dtItems = new DataTable();

            cdEstItemsM cdE = new cdEstItemsM();
            // Each row of the first table carries item fields (SLNo, ItemID, Descr, EUnit),
            // measurement fields (Descr1, NumDet, Num, L, B, H, W, Qty1) and the entry date DT.
            dsItems = cdE.GetMeasure4XL(ItemIn);
            dtItems = dsItems.Tables[0];
            
            int Rno = 5;
            xlWorkSheet.Cells[2, 2] = GlobalClass.NameOfWork;
            xlWorkSheet.Cells[3, 2] = "Estimate ID : " + GlobalClass.estName;

            string eunit = "";
            // g2 holds the running Qty1 sum of the current group and myCount counts its rows. Both
            // are cleared whenever a total is written, and a new item heading also clears myCount.
            decimal g1 = 0, g2 = 0;
            int myCount = 0;
            
            // currDateOld starts as "Null", so a first row whose DT is empty or an eight-digit
            // date opens a date heading. SLNoOld starts empty, so a first row with a non-empty
            // SLNo opens an item heading.
            string currDateOld = "Null";
            string currDateNew = "Null";
            string SLNoOld = "";
            string SLNoNew = "";
            // Groups are found by comparing each row with the one before it, so the table must be
            // ordered by DT and then SLNo. Rows of one group that are not next to each other
            // produce repeated headings and split totals.
            foreach (System.Data.DataRow rw in dtItems.Rows)
            {
                currDateNew = rw["DT"].Equals(DBNull.Value) ? "" : rw["DT"].ToString();
                SLNoNew = rw["SLNo"].ToString();

                // A new date closes the open group with its totals, writes the date heading and
                // resets myCount. Because SLNoOld is kept, an item whose SLNo carries on into the
                // new date gets no new item heading.
                if (!currDateNew.Equals(currDateOld))
                {
                    if (myCount > 0)
                    {
                        xlWorkSheet.Cells[Rno, 3] = "Total";
                        xlWorkSheet.Cells[Rno, 10] = g2.ToString("N2");
                        Rno += 1;
                        xlWorkSheet.Cells[Rno, 3] = "Total (Round)";
                        // Total shows the raw sum to two places. Total (Round) then rounds to
                        // GlobalClass.roundMeas decimals with decimal.Round's default
                        // round-half-to-even, so Round(2.345, 2) gives 2.34 and Round(2.355, 2)
                        // gives 2.36. roundMeas must be between 0 and 28, or decimal.Round throws.
                        g2 = decimal.Round(g2, GlobalClass.roundMeas);
                        xlWorkSheet.Cells[Rno, 10] = g2.ToString();
                        // eunit still holds the unit of the last row of the group being closed,
                        // because it is updated only after these checks.
                        xlWorkSheet.Cells[Rno, 11] = eunit;
                        Rno += 1;
                        g2 = 0;
                        myCount = 0;
                    }
                    // A value of eight or more characters, such as addEstMeas's yyyyMMdd, is
                    // reordered to dd-MM-yyyy by taking characters 6 and 7 as day, 4 and 5 as
                    // month and 0 to 3 as year. Shorter values, including the empty string from
                    // DBNull, are written as they are. The apostrophe keeps Excel from turning the
                    // result into a date.
                    string dtstring = currDateNew.Length >= 8 ? "'" + currDateNew.Substring(6, 2) + "-" + currDateNew.Substring(4, 2) + "-" + currDateNew.Substring(0, 4) : "'" + currDateNew;
                    xlWorkSheet.Cells[Rno, 1] = dtstring;
                    currDateOld = currDateNew;
                    Rno += 1;
                }

                if (!SLNoNew.Equals(SLNoOld))
                {
                    // Within the same date, an item change closes the previous item's group. After
                    // a date change myCount is already zero, so its totals are not written twice.
                    if (myCount > 0)
                    {
                        xlWorkSheet.Cells[Rno, 3] = "Total";
                        xlWorkSheet.Cells[Rno, 10] = g2.ToString("N2");
                        Rno += 1;
                        xlWorkSheet.Cells[Rno, 3] = "Total (Round)";
                        g2 = decimal.Round(g2, GlobalClass.roundMeas);
                        xlWorkSheet.Cells[Rno, 10] = g2.ToString();
                        xlWorkSheet.Cells[Rno, 11] = eunit;
                        Rno += 1;
                        g2 = 0;
                    }
                    xlWorkSheet.Cells[Rno, 1] = rw["SLNo"].ToString();
                    xlWorkSheet.Cells[Rno, 2] = rw["ItemID"].ToString();
                    xlWorkSheet.Cells[Rno, 3] = rw["Descr"].ToString();
                    SLNoOld = SLNoNew;
                    myCount = 0;
                    Rno += 1;
                    
                }

                // Measurement row: Qty1 is written to the sheet as text and also added to the
                // group sum below.
                xlWorkSheet.Cells[Rno, 3] = rw["Descr1"].ToString();
                xlWorkSheet.Cells[Rno, 4] = rw["NumDet"].ToString();
                xlWorkSheet.Cells[Rno, 5] = rw["Num"].ToString();
                xlWorkSheet.Cells[Rno, 6] = rw["L"].ToString();
                xlWorkSheet.Cells[Rno, 7] = rw["B"].ToString();
                xlWorkSheet.Cells[Rno, 8] = rw["H"].ToString();
                xlWorkSheet.Cells[Rno, 9] = rw["W"].ToString();
                xlWorkSheet.Cells[Rno, 10] = rw["Qty1"].ToString();

                eunit = rw["EUnit"].ToString();
                // Qty1 must hold a number, because DBNull or non-numeric text makes
                // Convert.ToDecimal throw and stops the layout part way.
                g1 = Convert.ToDecimal(rw["Qty1"]);
                g2 = g2 + g1;
                Rno += 1;
                myCount += 1;
            }

            // Closes the last group after the loop. With an empty table, nothing is written beyond
            // the title and heading rows.
            if (myCount > 0)
            {
                xlWorkSheet.Cells[Rno, 3] = "Total";
                xlWorkSheet.Cells[Rno, 10] = g2.ToString("N2");
                Rno += 1;
                xlWorkSheet.Cells[Rno, 3] = "Total (Round)";
                g2 = decimal.Round(g2, GlobalClass.roundMeas);
                xlWorkSheet.Cells[Rno, 10] = g2.ToString();
                xlWorkSheet.Cells[Rno, 11] = eunit;
                Rno += 1;
                g2 = 0;
            }
            
            xlApp.Visible = true;
        }
    }

}
