/*
 * Exports the items of the current estimate to a new Excel workbook through COM interop, laid out
 * as a supply-of-materials sheet. It first formats a fixed grid and writes a merged title, the
 * name of work, the estimate ID from GlobalClass and a twelve-column bold header in row 4. It then
 * writes one row per item returned by cdCopyMatS.getEstItems1, starting at row 5. Excel is made
 * visible only after every row is written. If any step throws, a started Excel instance is quit
 * without prompts and the error text is shown.
 */
using Esta14;
using Microsoft.Office.Interop.Excel;
using System.Data;
using System.Data.SqlServerCe;
using System.Reflection;
using _Excel = Microsoft.Office.Interop.Excel;

namespace Esta14
{
    internal class SupplyToExcel
    {
        public void xlEst()
        {
            // Starts as null so the catch block can tell whether Excel was ever started.
            _Excel.Application oXL = null;
            _Excel._Workbook oWB;
            _Excel._Worksheet oSheet;
            // Missing.Value stands for an omitted optional COM argument, so Workbooks.Add creates
            // a default blank workbook.
            object missing = Missing.Value;

            // Any failure, including Excel not being installed, is reported to the user in a
            // message box, and an Excel not yet shown is closed.
            try
            {

                //Start Excel and get Application object.
                oXL = new Microsoft.Office.Interop.Excel.Application();

                oWB = (_Excel._Workbook)(oXL.Workbooks.Add(missing));

                // COM collections in Excel are 1-based, so index 1 is the first worksheet.
                oSheet = (_Excel._Worksheet)oWB.Worksheets[1];

                _Excel.Range oRng = oSheet.get_Range("a1", "z999");
                // This sets a sheet-wide base size first; the title later raises a1:m1 to size 12.
                oRng.Font.Size = 8;

                oRng = oSheet.get_Range("a4", "l4");
                // The border spans a to l, matching the twelve header columns written below.
                oRng.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, XlColorIndex.xlColorIndexAutomatic);

                // Column formats cover only rows 5 to 999, so item rows past 999 keep Excel's
                // default formatting. Columns h to l get no width or alignment here.
                oRng = oSheet.get_Range("a5", "a999");
                oRng.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                oRng.VerticalAlignment = XlVAlign.xlVAlignTop;
                oRng.ColumnWidth = 5;

                oRng = oSheet.get_Range("b5", "b999");
                oRng.HorizontalAlignment = XlHAlign.xlHAlignJustify;
                oRng.VerticalAlignment = XlVAlign.xlVAlignTop;
                oRng.ColumnWidth = 50;
                // Wrapping lets long descriptions grow the row height instead of spilling into
                // column c.
                oRng.WrapText = true;

                oRng = oSheet.get_Range("c5", "c999");
                oRng.HorizontalAlignment = XlHAlign.xlHAlignRight;
                oRng.VerticalAlignment = XlVAlign.xlVAlignBottom;
                oRng.ColumnWidth = 8;

                oRng = oSheet.get_Range("d5", "d999");
                oRng.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                oRng.VerticalAlignment = XlVAlign.xlVAlignBottom;
                oRng.ColumnWidth = 8;
                oRng.WrapText = true;

                oRng = oSheet.get_Range("e5", "e999");
                oRng.HorizontalAlignment = XlHAlign.xlHAlignRight;
                oRng.VerticalAlignment = XlVAlign.xlVAlignBottom;
                oRng.ColumnWidth = 8;
                // Columns e and f show two decimals.
                oRng.NumberFormat = "0.00";

                oRng = oSheet.get_Range("f5", "f999");
                oRng.HorizontalAlignment = XlHAlign.xlHAlignRight;
                oRng.VerticalAlignment = XlVAlign.xlVAlignBottom;
                oRng.ColumnWidth = 8;
                oRng.NumberFormat = "0.00";

                oRng = oSheet.get_Range("g5", "g999");
                oRng.HorizontalAlignment = XlHAlign.xlHAlignRight;
                oRng.VerticalAlignment = XlVAlign.xlVAlignBottom;
                oRng.ColumnWidth = 5;

                oSheet.Cells[1, 1] = "Supply of Materials";
                oRng = oSheet.get_Range("a1", "m1");
                oRng.Merge(false);
                oRng.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                oRng.Font.Name = "Ariel";
                oRng.Font.Size = 12;
                oRng.Font.Bold = true;

                // A2 holds only the label; the name of work goes into B2, which is merged across
                // b2:m2.
                oSheet.Cells[2, 1] = "N/W";
                oRng = oSheet.get_Range("b2", "m2");
                oRng.Merge(false);

                oRng = oSheet.get_Range("a4", "az4");
                // Bold is applied out to column az, wider than the twelve header cells.
                oRng.Font.Bold = true;

                oSheet.Cells[4, 1] = "SLNo";
                oSheet.Cells[4, 2] = "Description";
                oSheet.Cells[4, 3] = "Qty";
                oSheet.Cells[4, 4] = "Unit";
                oSheet.Cells[4, 5] = "Rate";
                oSheet.Cells[4, 6] = "Rate(CI)";
                oSheet.Cells[4, 7] = "Rate(Cont)";
                oSheet.Cells[4, 8] = "Est.Amount";
                oSheet.Cells[4, 9] = "JustRate";
                oSheet.Cells[4, 10] = "JustRate(CI)";
                oSheet.Cells[4, 11] = "JustAmount";
                oSheet.Cells[4, 12] = "DSR No.";

                // get Table Collection for Estimate Item
                cdCopyMatS clEI = new cdCopyMatS();
                System.Data.DataTable tblEstItems = clEI.getEstItems1();

                // Row cursor; item rows start directly under the header in row 4.
                int i = 5;

                // The name of work and estimate ID are read from GlobalClass, so they must be set
                // before export.
                oSheet.Cells[2, 2] = GlobalClass.NameOfWork;
                oSheet.Cells[3, 2] = "Estimate ID : " + GlobalClass.estName;

                string strUnit;
                foreach (DataRow dr in tblEstItems.Rows)
                {


                    oSheet.Cells[i, 1] = dr["SLNo"].ToString();
                    oSheet.Cells[i, 2] = dr["EFDescr"].ToString();
                    oSheet.Cells[i, 3] = dr["Qty"].ToString();

                    // The unit shows a count prefix unless NUnit is the text "1". For example,
                    // NUnit 10 with EUnit "m" gives "10 m". Because the test is a string
                    // comparison, a stored "1.00" would still get the prefix.
                    if (dr["NUnit"].ToString().Equals("1"))
                        strUnit = dr["EUnit"].ToString();
                    else
                        strUnit = dr["NUnit"].ToString() + " " + dr["EUnit"].ToString();
                    oSheet.Cells[i, 4] = strUnit;

                    // Columns 5 to 12 take OriginalPrice, QuotPrice, QuotAmount, OriginalAmount,
                    // JustPrice, AgreedPrice, JustAmount and ItemID in that order. The header text
                    // in row 4 is the only link to these fields, so keep both lists aligned when
                    // reordering.
                    oSheet.Cells[i, 5] = dr["OriginalPrice"].ToString();
                    oSheet.Cells[i, 6] = dr["QuotPrice"].ToString();
                    oSheet.Cells[i, 7] = dr["QuotAmount"].ToString();
                    oSheet.Cells[i, 8] = dr["OriginalAmount"].ToString();
                    oSheet.Cells[i, 9] = dr["JustPrice"].ToString();
                    oSheet.Cells[i, 10] = dr["AgreedPrice"].ToString();
                    oSheet.Cells[i, 11] = dr["JustAmount"].ToString();
                    oSheet.Cells[i, 12] = dr["ItemID"].ToString();


                    i++;
                }

                // After this the instance is left running and open for the user; the code never
                // saves or closes the workbook.
                oXL.Visible = true;


            }
            catch (System.Exception ex)
            {
                if (oXL != null)
                {
                    // Turning alerts off lets Quit close the unsaved workbook without a save
                    // prompt.
                    oXL.DisplayAlerts = false;
                    oXL.Quit();
                }
                // The method then returns normally, so a caller cannot tell that the export
                // failed.
                System.Windows.Forms.MessageBox.Show(ex.Message, "xlEst");
            }
        }
    }
}
