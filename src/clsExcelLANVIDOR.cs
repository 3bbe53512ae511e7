/*
 * Exports the current estimate to an Excel template stored next to the executable, in one of three
 * layouts. Each method loads the estimate rows from cReport.GetDetEst and opens its template
 * through Office interop. For each qualifying row it inserts a new sheet row below a template row,
 * copies that row into it and fills the cells. After the loop it writes a total formula or a
 * cost-index line, deletes the template rows so the output shifts up, and leaves Excel visible;
 * the workbook is not saved or closed here, and failures inside the try are shown in a message
 * box.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Reflection;
using Microsoft.Office.Interop.Excel;

namespace Esta14
{
    class clsExcelLANVIDOR
    {
        /// <summary>
        /// Builds the item-rate sheet from ItemRBOQ.xls, where row 13 is the template for GorI 1 to
        /// 4 rows and row 14 the template for GorI 5 rows, with output starting at row 15. The data
        /// set is fetched before the try, so a failure there reaches the caller instead of the
        /// message box.
        /// </summary>
        public void xlBOQItemRate(bool forMCL)
        {
            Microsoft.Office.Interop.Excel.Application xlApp;
            Microsoft.Office.Interop.Excel._Workbook xlWorkBook;
            Microsoft.Office.Interop.Excel._Worksheet xlWorkSheet;
            Microsoft.Office.Interop.Excel.Range range,rng , rngBold;
            DataSet dSet = new DataSet();
            cReport cRep = new cReport();
            dSet = cRep.GetDetEst();
            System.Data.DataTable dTab = new System.Data.DataTable();
            dTab = dSet.Tables[0];
            string preamble;
            // Running serial for column 1; it lasts across rows so that sub-items can step on from
            // their parent's number.
            double firstNum = 1.00;
            string filePath, appPath;
            int rowCnt;
            string rowStr;
            double qty, nunit;
            double ans;
            byte gOrINum;
            string[] sLNo;
            string Lead, LeadUnit,EUnit;
            try
            {
                xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                xlApp.Visible = true;
                appPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                filePath = appPath + "\\ItemRBOQ.xls";
                xlWorkBook = xlApp.Workbooks.Open(filePath, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                xlWorkSheet = (Microsoft.Office.Interop.Excel._Worksheet)xlWorkBook.ActiveSheet;
                // Rows 13 and 14 sit above every insertion point, so these ranges keep pointing at
                // the template rows while rows are inserted below them.
                range = xlWorkSheet.get_Range("A13", "BC13");
                rngBold = xlWorkSheet.get_Range("A14", "BC14");
                rowCnt = 15;
                rowStr = "";
                foreach (DataRow dRow in dTab.Rows)
                {
                    gOrINum = Convert.ToByte(dRow["GorI"]);
                    // Rows with GorI outside 1 to 5 are skipped and take no sheet row.
                    if (gOrINum >= 01 && gOrINum <= 05)
                    {
                        rowStr = rowCnt.ToString();
                        rng = xlWorkSheet.get_Range("A" + rowStr, "BC" + rowStr);
                        // Inserting pushes the row at rowCnt and everything below it down, and the
                        // old range reference moves with the shifted cells, so it is fetched again
                        // to target the new blank row.
                        rng.Insert(XlDirection.xlDown, XlInsertFormatOrigin.xlFormatFromLeftOrAbove);
                        rng = xlWorkSheet.get_Range("A" + rowStr, "BC" + rowStr);
                        if (gOrINum.Equals(05))
                        {
                            rngBold.Copy(rng);
                        }
                        else
                        {
                            range.Copy(rng);
                        }

                        // SLNo "3" has one part and resets firstNum to 3; a following "3.1" has
                        // two parts and adds 0.01, giving 3.01. The sub-item's own digits are not
                        // used, so column 1 counts sub-items in order while column 3 keeps the raw
                        // SLNo.
                        sLNo = dRow["SLNo"].ToString().Split('.');
                        if (sLNo.Length.Equals(1))
                        {
                            firstNum = Convert.ToDouble(sLNo[0]);
                        }
                        if (sLNo.Length > 1) { firstNum += Convert.ToDouble(00.01); }

                        xlWorkSheet.Cells[rowCnt, 1] = firstNum.ToString();
                        Lead = ""; LeadUnit = ""; EUnit = "";
                        // A DBNull Lead or LeadUnit becomes an empty string, and the Lead suffix
                        // is added to the description only when Lead is not empty.
                        Lead = dRow["Lead"].Equals(DBNull.Value) ? "" : dRow["Lead"].ToString();
                        LeadUnit = dRow["LeadUnit"].Equals(DBNull.Value) ? "" : dRow["LeadUnit"].ToString();
                        if (Lead.Equals(""))
                        {
                            preamble = dRow["Descr"].ToString();
                        }
                        else
                        {
                            preamble = dRow["Descr"].ToString() + " Lead - " + Lead + " " + LeadUnit;
                        }
                        xlWorkSheet.Cells[rowCnt, 2] = preamble;
                        xlWorkSheet.Cells[rowCnt, 3] = dRow["SLNo"].ToString();

                        // Only GorI 5 rows get quantity, unit and price; other rows carry only the
                        // serial, description and SLNo.
                        if (gOrINum.Equals(05))
                        {
                            qty = Convert.ToDouble(dRow["Qty"]);
                            nunit = Convert.ToDouble(dRow["NUnit"]);
                            // Quantity is given per NUnit: Qty 250 with NUnit 10 writes 25, and
                            // the unit cell gets "10 " followed by EUnit; with NUnit 1 the
                            // quantity and EUnit go in unchanged.
                            if (nunit.Equals(1.0))
                            { ans = qty; }
                            else { ans = qty / nunit; }
                            xlWorkSheet.Cells[rowCnt, 4] = ans;

                            if (dRow["NUnit"].ToString().Equals("1"))
                            {
                                EUnit = dRow["EUnit"].ToString();
                            }
                            else
                            {
                                EUnit = dRow["NUnit"].ToString() + " " + dRow["EUnit"].ToString();
                            }
                            xlWorkSheet.Cells[rowCnt, 5] = EUnit;
                            
                            xlWorkSheet.Cells[rowCnt, 6] = dRow["OriginalPrice"].ToString();
                                
                        }

                        // Advances only for written rows, so rowCnt is the next free row and
                        // rowStr the last row written.
                        rowCnt++;
                    }
                }
                // With forMCL the total goes one row lower, leaving a blank row. rowStr then names
                // that blank row, so the sum range ends just above the formula.
                if (forMCL)
                {
                    rowCnt++;
                    rowStr = (rowCnt - 1).ToString();
                }

                // Columns 53 and 54 are BA and BB; both formulas total column BA, one from row 13
                // and one from row 14, down to rowStr.
                xlWorkSheet.Cells[rowCnt, 53] = "=Sum(BA13:BA" + rowStr + ")";
                xlWorkSheet.Cells[rowCnt, 54] = "=Sum(BA14:BA" + rowStr + ")";
                
                // Deleting the two template rows shifts the output up two rows, and Excel shrinks
                // the formula ranges to match, so the first item ends on row 13.
                range = xlWorkSheet.get_Range("A13", "BC14");
                range.Delete(XlDeleteShiftDirection.xlShiftUp);
                xlApp.Visible = true;
                // Leaves Excel under the user's control so it stays open after the method returns.
                xlApp.UserControl = true;

            }
            catch (Exception err)
            {
                
                // The message joins the exception's Message and Source; Excel stays open with
                // whatever rows were written before the failure.
                string ErrorLine = "Error: ";
                ErrorLine += err.Message;
                ErrorLine += " Line: ";
                ErrorLine += err.Source;
                System.Windows.Forms.MessageBox.Show(ErrorLine, "Error");
            }
        }
        /// <summary>
        /// Builds the percentage-rate sheet from percBOQ.xls, where row 8 (A to G) is the single
        /// template for every GorI 1 to 5 row and output starts at row 9. Column 1 takes SLNo as it
        /// is, with no renumbering.
        /// </summary>
        public void xlBOQPercRate(bool forMCL)
        {
            Microsoft.Office.Interop.Excel.Application xlApp;
            Microsoft.Office.Interop.Excel._Workbook xlWorkBook;
            Microsoft.Office.Interop.Excel._Worksheet xlWorkSheet;
            Microsoft.Office.Interop.Excel.Range range, rng;
            DataSet dSet = new DataSet();
            cReport cRep = new cReport();
            dSet = cRep.GetDetEst();
            System.Data.DataTable dTab = new System.Data.DataTable();
            dTab = dSet.Tables[0];
            string preamble;
            string filePath, appPath;
            int rowCnt;
            string rowStr;
            double qty, nunit;
            double ans;
            byte gOrINum;
            string Lead, LeadUnit;
            try
            {
                xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                xlApp.Visible = true;
                appPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                filePath = appPath + "\\percBOQ.xls";
                xlWorkBook = xlApp.Workbooks.Open(filePath, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                xlWorkSheet = (Microsoft.Office.Interop.Excel._Worksheet)xlWorkBook.ActiveSheet;
                // This template takes the work name in row 2.
                xlWorkSheet.Cells[2, 1] = "Name of Work : " + GlobalClass.NameOfWork;
                range = xlWorkSheet.get_Range("A8", "G8");
                rowCnt = 9;
                rowStr = "";
                foreach (DataRow dRow in dTab.Rows)
                {
                    gOrINum = Convert.ToByte(dRow["GorI"]);
                    if (gOrINum >= 01 && gOrINum <= 05)
                    {
                        rowStr = rowCnt.ToString();
                        rng = xlWorkSheet.get_Range("A" + rowStr, "G" + rowStr);
                        rng.Insert(XlDirection.xlDown, XlInsertFormatOrigin.xlFormatFromLeftOrAbove);
                        rng = xlWorkSheet.get_Range("A" + rowStr, "G" + rowStr);
                        range.Copy(rng);
                        xlWorkSheet.Cells[rowCnt, 1] = dRow["SLNo"].ToString();
                        Lead = ""; LeadUnit = "";
                        Lead = dRow["Lead"].Equals(DBNull.Value) ? "" : dRow["Lead"].ToString();
                        LeadUnit = dRow["LeadUnit"].Equals(DBNull.Value) ? "" : dRow["LeadUnit"].ToString();
                        if (Lead.Equals(""))
                        {
                            preamble = dRow["Descr"].ToString();
                        }
                        else
                        {
                            preamble = dRow["Descr"].ToString() + " Lead - " + Lead + " " + LeadUnit;
                        }
                        xlWorkSheet.Cells[rowCnt, 2] = preamble;

                        if (gOrINum.Equals(05))
                        {
                            qty = Convert.ToDouble(dRow["Qty"]);
                            nunit = Convert.ToDouble(dRow["NUnit"]);
                            if (nunit.Equals(1.0))
                            { ans = qty; }
                            else { ans = qty / nunit; }
                            xlWorkSheet.Cells[rowCnt, 3] = ans;

                            // LeadUnit is reused here for the displayed unit: EUnit alone for
                            // NUnit "1", otherwise NUnit, a space and EUnit.
                            if (dRow["NUnit"].ToString().Equals("1"))
                                LeadUnit = dRow["EUnit"].ToString();
                            else
                                LeadUnit = dRow["NUnit"].ToString()+" "+ dRow["EUnit"].ToString();

                            xlWorkSheet.Cells[rowCnt, 4] = LeadUnit;
                            
                            xlWorkSheet.Cells[rowCnt, 5] = dRow["OriginalPrice"].ToString();
                        }
                        else
                        {
                            // range.Copy brings the template row's contents as well as its format,
                            // so rows other than GorI 5 have columns 6 and 7 emptied while GorI 5
                            // rows keep whatever the template holds there.
                            xlWorkSheet.Cells[rowCnt, 6] = "";
                            xlWorkSheet.Cells[rowCnt, 7] = "";
                        }


                        rowCnt++;
                    }
                }
                if (forMCL)
                {
                    rowCnt++;
                    rowStr = (rowCnt - 1).ToString();
                }

                // The total goes in column G below the last row and starts its range at template
                // row 8; once row 8 is deleted, Excel shrinks the range so it starts at the first
                // output row.
                xlWorkSheet.Cells[rowCnt, 7] = "=Sum(G8:G" + rowStr + ")";
                range = xlWorkSheet.get_Range("A8", "G8");

                range.Delete(XlDeleteShiftDirection.xlShiftUp);
                xlApp.Visible = true;
                xlApp.UserControl = true;

            }
            catch (Exception err)
            {
                
                string ErrorLine = "Error: ";
                ErrorLine += err.Message;
                ErrorLine += " Line: ";
                ErrorLine += err.Source;
                System.Windows.Forms.MessageBox.Show(ErrorLine, "Error");
            }
        }


        /// <summary>
        /// Builds the NIC percentage sheet from percBOQNIC.xls using only GorI 5 rows, numbered 1,
        /// 2, 3 in order instead of by SLNo, with HFDescr as the description. Row 13 is the
        /// template and output starts at row 14; a cost-index line follows the items, and no sum
        /// formula is written. The cost-index figures come from the first row of cdFormat.getFormat
        /// before the try, so an empty format table throws to the caller rather than reaching the
        /// message box.
        /// </summary>
        public void xlBOQPercRateNIC()
        {
            Microsoft.Office.Interop.Excel.Application xlApp;
            Microsoft.Office.Interop.Excel._Workbook xlWorkBook;
            Microsoft.Office.Interop.Excel._Worksheet xlWorkSheet;
            Microsoft.Office.Interop.Excel.Range range, rng;
            
            cdFormat crep = new cdFormat();
            System.Data.DataTable dTabF = crep.getFormat();
            DataRow drowF = dTabF.Rows[0];
            double wOrdVal = Convert.ToDouble(drowF["CostIndxVal"]);
            double wOrdPerc = Convert.ToDouble(drowF["CostIndxPerc"]);
            DataSet dSet = new DataSet();
            cReport cRep = new cReport();
            dSet = cRep.GetDetEst();
            System.Data.DataTable dTab = new System.Data.DataTable();
            dTab = dSet.Tables[0];
            string preamble;
            string filePath, appPath;
            int rowCnt, itemCnt;
            string rowStr;
            double qty, nunit;
            double ans;
            byte gOrINum;
            string Lead, LeadUnit;
            try
            {
                xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                xlApp.Visible = true;
                appPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                filePath = appPath + "\\percBOQNIC.xls";
                xlWorkBook = xlApp.Workbooks.Open(filePath, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                xlWorkSheet = (Microsoft.Office.Interop.Excel._Worksheet)xlWorkBook.ActiveSheet;
                // This template takes the work name in row 5.
                xlWorkSheet.Cells[5, 1] = "Name of Work : " + GlobalClass.NameOfWork;
                range = xlWorkSheet.get_Range("A13", "BC13");
                rowCnt = 14;
                itemCnt = 0;
                rowStr = "";
                foreach (DataRow dRow in dTab.Rows)
                {
                    gOrINum = Convert.ToByte(dRow["GorI"]);
                    if (gOrINum == 05)
                    {
                        rowStr = rowCnt.ToString();
                        rng = xlWorkSheet.get_Range("A" + rowStr, "BC" + rowStr);
                        rng.Insert(XlDirection.xlDown, XlInsertFormatOrigin.xlFormatFromLeftOrAbove);
                        rng = xlWorkSheet.get_Range("A" + rowStr, "BC" + rowStr);
                        range.Copy(rng);
                        itemCnt++;
                        xlWorkSheet.Cells[rowCnt, 1] = itemCnt;
                        Lead = ""; LeadUnit = "";
                        Lead = dRow["Lead"].Equals(DBNull.Value) ? "" : dRow["Lead"].ToString();
                        LeadUnit = dRow["LeadUnit"].Equals(DBNull.Value) ? "" : dRow["LeadUnit"].ToString();
                        if (Lead.Equals(""))
                        {
                            preamble = dRow["HFDescr"].ToString();
                        }
                        else
                        {
                            preamble = dRow["HFDescr"].ToString() + " Lead - " + Lead + " " + LeadUnit;
                        }
                        xlWorkSheet.Cells[rowCnt, 2] = preamble;
 
                        // A DBNull Qty counts as 0, while NUnit must hold a number; the same
                        // per-NUnit division as in the other methods then applies.
                        qty = Convert.ToDouble(dRow["Qty"].Equals(DBNull.Value) ? 0.00 :dRow["Qty"]);
                        nunit = Convert.ToDouble(dRow["NUnit"]);
                        if (nunit.Equals(1.0))
                        { ans = qty; }
                        else { ans = qty / nunit; }
                        xlWorkSheet.Cells[rowCnt, 4] = ans;

                        if (dRow["NUnit"].ToString().Equals("1"))
                            LeadUnit = dRow["EUnit"].ToString();
                        else
                            LeadUnit = dRow["NUnit"].ToString() + " " + dRow["EUnit"].ToString();

                        xlWorkSheet.Cells[rowCnt, 5] = LeadUnit;

                        xlWorkSheet.Cells[rowCnt, 6] = dRow["OriginalPrice"].ToString();
                        rowCnt++;
                    }
                }
                //adding cost index
                itemCnt++;
                // With three items written to rows 14 to 16, the cost index goes to row 17 as item
                // 4.
                xlWorkSheet.Cells[rowCnt, 1] = itemCnt;
                // N2 gives two decimals with the current culture's separators, so 7.5 shows as
                // "7.50%".
                xlWorkSheet.Cells[rowCnt, 2] = "Cost Index @" + wOrdPerc.ToString("N2") + "%";
                xlWorkSheet.Cells[rowCnt, 6] = wOrdVal;

                // Removing template row 13 shifts everything up one row, so in the example the
                // items end on rows 13 to 15 and the cost index on row 16.
                range = xlWorkSheet.get_Range("A13", "BC13");
                range.Delete(XlDeleteShiftDirection.xlShiftUp);
                xlApp.Visible = true;
                xlApp.UserControl = true;

            }
            catch (Exception err)
            {
                
                string ErrorLine = "Error: ";
                ErrorLine += err.Message;
                ErrorLine += " Line: ";
                ErrorLine += err.Source;
                System.Windows.Forms.MessageBox.Show(ErrorLine, "Error");
            }
        }


    }
}
