/*
 * Builds four formatted Excel reports from DataTables, each in a new Excel instance, by driving
 * Excel through COM interop. Every public method follows the same steps: start Excel, add a
 * workbook, take its first worksheet, and format a fixed block of rows 5 to 999 column by column.
 * It then writes a title in row 1, the work name and estimate ID from GlobalClass into rows 2 and
 * 3, and column captions in row 4. It copies one DataTable row per sheet row from row 5 down, and
 * only at the end makes Excel visible. The methods share no fields, so each call is independent;
 * only the static GlobalClass values must already be set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Reflection;
using Esta14;

using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;

namespace Esta14
{
    /// <summary>
    /// Holds no state between calls, so the methods can be called in any order and each one opens
    /// its own workbook.
    /// </summary>
    class clsEVDAVANToExcel
    {
        /// <summary>
        /// Writes a five-column sheet: a description in column A and four amounts in B to E. It
        /// reads the columns Descr1, Amount1, Amount2, Amount3 and Total by name, so a DataTable
        /// without any of them makes the row indexer throw once the loop reaches that row.
        /// </summary>
        public void xlSch2(DataTable dt)
        {
            Microsoft.Office.Interop.Excel.Application app;
            Microsoft.Office.Interop.Excel.Workbook wb;
            Microsoft.Office.Interop.Excel.Worksheet ws;
            // Type.Missing is passed to Workbooks.Add so Excel uses its default for the optional
            // template argument and creates a blank workbook.
            object missing = Type.Missing;

            // Starts a new Excel process for this call; the workbook stays hidden while it is
            // filled, because Visible is only set after the last row.
            app = new Microsoft.Office.Interop.Excel.Application();
            wb = app.Workbooks.Add(missing);
            ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.Worksheets.get_Item(1);
            // Font size 8 is set on the whole a1:z999 block first; the title lines further down
            // set size 12 on row 1 afterwards, so that later setting wins for the title.
            Microsoft.Office.Interop.Excel.Range rng = ws.get_Range("a1", "z999");
            rng.Font.Size = 8;

            // Draws a medium outline around only the caption row (row 4, columns A to E); data
            // rows get no borders.
            rng = ws.get_Range("a4", "e4");
            rng.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, XlColorIndex.xlColorIndexAutomatic);

            // Column formatting starts at row 5 and stops at row 999; rows written past 999 still
            // receive values but keep Excel's default width, alignment and number format.
            rng = ws.get_Range("a5", "a999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 50;

            rng = ws.get_Range("b5", "b999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 12;
            // The "0.00" format shows two decimals for numeric cell values, for example 1234.5 is
            // shown as 1234.50; the formatting runs before any data is written, so it is already
            // in place when the rows arrive.
            rng.NumberFormat = "0.00";


            rng = ws.get_Range("c5", "c999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 12;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("d5", "d999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 12;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("e5", "e999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 12;
            rng.NumberFormat = "0.00";

            ws.Cells[1, 1] = "SCHEDULE - II";
            // Merge(false) joins a1:e1 into one cell, so the centred title spans the five table
            // columns.
            ws.get_Range("a1", "e1").Merge(false);
            ws.get_Range("a1", "i1").HorizontalAlignment = XlHAlign.xlHAlignCenter;
            ws.get_Range("a1", "i1").Font.Name = "Ariel";
            ws.get_Range("a1", "i1").Font.Size = 12;
            ws.get_Range("a1", "i1").Font.Bold = true;

            ws.Cells[2, 1] = "N/W";
            // b2:e2 is merged so the work name written into B2 can run across the table width next
            // to the label in A2.
            ws.get_Range("b2", "e2").Merge(false);
            // Bolds row 4 out to column AZ, wider than the five captions written below, so any
            // caption cell in that row is bold.
            ws.get_Range("a4", "az4").Font.Bold = true;

            ws.Cells[4, 1] = "Schedule II Provisions";
            ws.Cells[4, 2] = "USK @ Rs.";
            ws.Cells[4, 3] = "SSK @ Rs.";
            ws.Cells[4, 4] = "SK @ Rs.";
            ws.Cells[4, 5] = "Total";

            // i is the next sheet row to fill; data starts at 5, directly under the caption row.
            int i = 5;

            // Reads the static GlobalClass fields when the sheet is built; if estName is null, the
            // string concatenation gives just "Estimate ID : ".
            ws.Cells[2, 2] = GlobalClass.NameOfWork;
            ws.Cells[3, 2] = "Estimate ID : " + GlobalClass.estName;

            foreach (DataRow dRa in dt.Rows)
            {
                string Descr = "";
                Descr = dRa["Descr1"].ToString();
                // DBNull.ToString() returns an empty string, so rows whose Descr1 is null or empty
                // are skipped, and because i only advances inside this block, skipped rows leave
                // no blank lines; for example, three rows with the middle one empty fill rows 5
                // and 6.
                if (Descr.Length > 0)
                {
                    ws.Cells[i, 1] = dRa["Descr1"].ToString();
                    ws.Cells[i, 2] = dRa["Amount1"].ToString();
                    ws.Cells[i, 3] = dRa["Amount2"].ToString();
                    ws.Cells[i, 4] = dRa["Amount3"].ToString();
                    ws.Cells[i, 5] = dRa["Total"].ToString();
                    i++;
                }
            }
            // Showing Excel only here hands the finished workbook to the user; an exception thrown
            // earlier in the method ends it before this line, so Excel stays hidden.
            app.Visible = true;

        }

        /// <summary>
        /// Writes an eight-column sheet of items with quantity, unit, estimate price and amount,
        /// and tender rate and amount. Every DataTable row becomes one sheet row, with no skipping,
        /// and the description in column B can get a lead suffix appended.
        /// </summary>
        public void xlAbsEst(DataTable dt)
        {
            Microsoft.Office.Interop.Excel.Application app;
            Microsoft.Office.Interop.Excel.Workbook wb;
            Microsoft.Office.Interop.Excel.Worksheet ws;
            object missing = Type.Missing;

            app = new Microsoft.Office.Interop.Excel.Application();
            wb = app.Workbooks.Add(missing);
            ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.Worksheets.get_Item(1);
            Microsoft.Office.Interop.Excel.Range rng = ws.get_Range("a1", "z999");
            rng.Font.Size = 8;

            // The outline covers A4:H4, which matches the eight captions written into row 4.
            rng = ws.get_Range("a4", "h4");
            rng.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, XlColorIndex.xlColorIndexAutomatic);

            rng = ws.get_Range("a5", "a999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 5;

            rng = ws.get_Range("b5", "b999");
            // Column B is 50 wide with wrapping on, so long descriptions, including any appended
            // lead text, grow the row height instead of spilling into column C.
            rng.HorizontalAlignment = XlHAlign.xlHAlignJustify;
            rng.VerticalAlignment = XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 50;
            rng.WrapText = true;

            rng = ws.get_Range("c5", "c999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("d5", "d999");
            // The unit column is centred and has no number format, because it holds text.
            rng.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.WrapText = true;

            rng = ws.get_Range("e5", "e999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.WrapText = true;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("f5", "f999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.WrapText = true;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("g5", "g999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.WrapText = true;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("h5", "h999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.WrapText = true;
            rng.NumberFormat = "0.00";

            // The title is merged over A1:H1, matching the eight data columns, while alignment and
            // font are applied to A1:I1.
            ws.Cells[1, 1] = "ABSTRACT ESTIMATE";
            ws.get_Range("a1", "h1").Merge(false);
            ws.get_Range("a1", "i1").HorizontalAlignment = XlHAlign.xlHAlignCenter;
            ws.get_Range("a1", "i1").Font.Name = "Ariel";
            ws.get_Range("a1", "i1").Font.Size = 12;
            ws.get_Range("a1", "i1").Font.Bold = true;

            ws.Cells[2, 1] = "N/W";
            ws.get_Range("b2", "h2").Merge(false);
            ws.get_Range("a4", "az4").Font.Bold = true;

            ws.Cells[4, 1] = "SLNo";
            ws.Cells[4, 2] = "Description";
            ws.Cells[4, 3] = "Qty";
            ws.Cells[4, 4] = "Unit";
            ws.Cells[4, 5] = "Estimate value per unit";
            ws.Cells[4, 6] = "Estimate value";
            ws.Cells[4, 7] = "Tender value per unit";
            ws.Cells[4, 8] = "Tender value";


            // Unlike xlSch2, i is increased for every DataTable row, so the sheet has exactly
            // dt.Rows.Count data rows, starting at row 5.
            int i = 5;
            ws.Cells[2, 2] = GlobalClass.NameOfWork;
            ws.Cells[3, 2] = "Estimate ID : " + GlobalClass.estName;

            foreach (DataRow dRa in dt.Rows)
            {
                string efDescr, Lead, LeadUnit;

                Lead = "";
                LeadUnit = "";

                // DBNull is turned into an empty string explicitly, so a missing lead or lead unit
                // counts as "no lead" in the test below.
                Lead = dRa["Lead"].Equals(System.DBNull.Value) ? "" : dRa["Lead"].ToString();
                LeadUnit = dRa["LeadUnit"].Equals(System.DBNull.Value) ? "" : dRa["LeadUnit"].ToString();
                // With no lead, the description is EFDescr alone; otherwise the lead is appended.
                if (Lead.Equals(""))
                {
                    efDescr = dRa["EFDescr"].ToString();

                }
                else
                {
                    // Example: EFDescr "Earthwork", Lead "5", LeadUnit "km" gives "Earthwork Lead
                    // - 5 km"; if LeadUnit is null while Lead is set, the text ends in a trailing
                    // space.
                    efDescr = dRa["EFDescr"].ToString() + " Lead - " + Lead + " " + LeadUnit;
                }
                if (dRa["NUnit"].ToString().Equals("1"))
                {
                    dRa["EUnit"].ToString();
                }
                else
                {
                    string.Concat(dRa["NUnit"].ToString(), " ", dRa["EUnit"].ToString());
                }
                // The values are passed to Excel as the strings returned by ToString(), one per
                // cell, in the column order of the captions in row 4.
                ws.Cells[i, 1] = dRa["SLNo"].ToString();
                ws.Cells[i, 2] = efDescr;
                // Column C gets Qty and column D gets EUnit directly from the row.
                ws.Cells[i, 3] = dRa["Qty"].ToString();
                ws.Cells[i, 4] = dRa["EUnit"].ToString();
                ws.Cells[i, 5] = dRa["QuotPrice"].ToString();
                ws.Cells[i, 6] = dRa["QuotAmount"].ToString();
                ws.Cells[i, 7] = dRa["TenderRate"].ToString();
                ws.Cells[i, 8] = dRa["TenderAmount"].ToString();
                i++;
            }
            // Makes the workbook visible only after all rows are written.
            app.Visible = true;

        }

        /// <summary>
        /// Writes a ten-column sheet: the same item, quantity and unit columns as xlAbsEst,
        /// followed by three pairs of a figure and its total. The pairs are USK with A, SSK with B,
        /// and SK with C, all taken from DataTable columns of those names.
        /// </summary>
        public void xlTotLabQty(DataTable dt)
        {
            Microsoft.Office.Interop.Excel.Application app;
            Microsoft.Office.Interop.Excel.Workbook wb;
            Microsoft.Office.Interop.Excel.Worksheet ws;
            object missing = Type.Missing;

            app = new Microsoft.Office.Interop.Excel.Application();
            wb = app.Workbooks.Add(missing);
            ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.Worksheets.get_Item(1);
            Microsoft.Office.Interop.Excel.Range rng = ws.get_Range("a1", "z999");
            rng.Font.Size = 8;

            // The caption outline spans A4:J4, which covers all ten captions.
            rng = ws.get_Range("a4", "j4");
            rng.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, XlColorIndex.xlColorIndexAutomatic);

            rng = ws.get_Range("a5", "a999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 5;

            rng = ws.get_Range("b5", "b999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignJustify;
            rng.VerticalAlignment = XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 50;
            rng.WrapText = true;

            rng = ws.get_Range("c5", "c999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("d5", "d999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.WrapText = true;

            rng = ws.get_Range("e5", "e999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("f5", "f999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("g5", "g999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("h5", "h999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("i5", "i999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("j5", "j999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            ws.Cells[1, 1] = "Total Labour Requirement";
            // The title is merged over A1:I1, while centring, font and bold are applied to A1:J1.
            ws.get_Range("a1", "i1").Merge(false);
            ws.get_Range("a1", "j1").HorizontalAlignment = XlHAlign.xlHAlignCenter;
            ws.get_Range("a1", "j1").Font.Name = "Ariel";
            ws.get_Range("a1", "j1").Font.Size = 12;
            ws.get_Range("a1", "j1").Font.Bold = true;

            ws.Cells[2, 1] = "N/W";
            ws.get_Range("b2", "j2").Merge(false);
            ws.get_Range("a4", "az4").Font.Bold = true;

            ws.Cells[4, 1] = "SLNo";
            ws.Cells[4, 2] = "Description";
            ws.Cells[4, 3] = "Qty";
            ws.Cells[4, 4] = "Unit";
            // Each "Total" caption sits directly to the right of the figure it belongs to, so
            // columns E/F, G/H and I/J form pairs.
            ws.Cells[4, 5] = "USK";
            ws.Cells[4, 6] = "Total";
            ws.Cells[4, 7] = "SSK";
            ws.Cells[4, 8] = "Total";
            ws.Cells[4, 9] = "SK";
            ws.Cells[4, 10] = "Total";


            int i = 5;
            ws.Cells[2, 2] = GlobalClass.NameOfWork;
            ws.Cells[3, 2] = "Estimate ID : " + GlobalClass.estName;

            foreach (DataRow dRa in dt.Rows)
            {
                string efDescr, Lead, LeadUnit;

                Lead = "";
                LeadUnit = "";

                // The lead handling is the same as in xlAbsEst: null becomes empty, and a
                // non-empty Lead appends " Lead - " with the lead and its unit.
                Lead = dRa["Lead"].Equals(System.DBNull.Value) ? "" : dRa["Lead"].ToString();
                LeadUnit = dRa["LeadUnit"].Equals(System.DBNull.Value) ? "" : dRa["LeadUnit"].ToString();
                if (Lead.Equals(""))
                {
                    efDescr = dRa["EFDescr"].ToString();

                }
                else
                {
                    efDescr = dRa["EFDescr"].ToString() + " Lead - " + Lead + " " + LeadUnit;
                }
                if (dRa["NUnit"].ToString().Equals("1"))
                {
                    dRa["EUnit"].ToString();
                }
                else
                {
                    string.Concat(dRa["NUnit"].ToString(), " ", dRa["EUnit"].ToString());
                }
                ws.Cells[i, 1] = dRa["SLNo"].ToString();
                ws.Cells[i, 2] = efDescr;
                ws.Cells[i, 3] = dRa["Qty"].ToString();
                ws.Cells[i, 4] = dRa["EUnit"].ToString();
                // Columns E to J are filled in pairs from USK, A, SSK, B, SK and C, matching the
                // captions in row 4.
                ws.Cells[i, 5] = dRa["USK"].ToString();
                ws.Cells[i, 6] = dRa["A"].ToString();
                ws.Cells[i, 7] = dRa["SSK"].ToString();
                ws.Cells[i, 8] = dRa["B"].ToString();
                ws.Cells[i, 9] = dRa["SK"].ToString();
                ws.Cells[i, 10] = dRa["C"].ToString();
                i++;
            }
            // Makes Excel visible once every DataTable row has been written.
            app.Visible = true;

        }

        /// <summary>
        /// Writes an eight-column price schedule with description, quantity, unit, tender rate and
        /// tender amount. It also writes NUnit and EUnit again in columns F and G, and it builds
        /// the description text the same way as the other item sheets.
        /// </summary>
        public void xlPricSchd1(DataTable dt)
        {
            Microsoft.Office.Interop.Excel.Application app;
            Microsoft.Office.Interop.Excel.Workbook wb;
            Microsoft.Office.Interop.Excel.Worksheet ws;
            object missing = Type.Missing;

            app = new Microsoft.Office.Interop.Excel.Application();
            wb = app.Workbooks.Add(missing);
            ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.Worksheets.get_Item(1);
            Microsoft.Office.Interop.Excel.Range rng = ws.get_Range("a1", "z999");
            rng.Font.Size = 8;

            rng = ws.get_Range("a4", "h4");
            rng.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, XlColorIndex.xlColorIndexAutomatic);

            rng = ws.get_Range("a5", "a999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 5;

            rng = ws.get_Range("b5", "b999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignJustify;
            rng.VerticalAlignment = XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 50;
            rng.WrapText = true;

            rng = ws.get_Range("c5", "c999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("d5", "d999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.WrapText = true;

            rng = ws.get_Range("e5", "e999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            rng = ws.get_Range("f5", "f999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            // Columns F and G are only 5 wide, and neither has a number format, so their values
            // show exactly as written.
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 5;

            rng = ws.get_Range("g5", "g999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 5;
            rng.WrapText = true;

            rng = ws.get_Range("h5", "h999");
            rng.HorizontalAlignment = XlHAlign.xlHAlignRight;
            rng.VerticalAlignment = XlVAlign.xlVAlignBottom;
            rng.ColumnWidth = 8;
            rng.NumberFormat = "0.00";

            ws.Cells[1, 1] = "Price Schedule I";
            ws.get_Range("a1", "h1").Merge(false);
            ws.get_Range("a1", "i1").HorizontalAlignment = XlHAlign.xlHAlignCenter;
            ws.get_Range("a1", "i1").Font.Name = "Ariel";
            ws.get_Range("a1", "i1").Font.Size = 12;
            ws.get_Range("a1", "i1").Font.Bold = true;

            ws.Cells[2, 1] = "N/W";
            ws.get_Range("b2", "h2").Merge(false);
            ws.get_Range("a4", "az4").Font.Bold = true;

            ws.Cells[4, 1] = "SLNo";
            ws.Cells[4, 2] = "Description";
            ws.Cells[4, 3] = "Qty";
            ws.Cells[4, 4] = "Unit";
            ws.Cells[4, 5] = "Rate";
            // No caption is written into F4, so the NUnit values in column F sit under a blank
            // caption cell, with "Unit" above column G.
            ws.Cells[4, 7] = "Unit";
            ws.Cells[4, 8] = "Amount";


            int i = 5;
            ws.Cells[2, 2] = GlobalClass.NameOfWork;
            ws.Cells[3, 2] = "Estimate ID : " + GlobalClass.estName;

            foreach (DataRow dRa in dt.Rows)
            {
                string efDescr, Lead, LeadUnit;

                Lead = "";
                LeadUnit = "";

                // Null Lead and LeadUnit become empty strings before the test, so the description
                // gets a lead suffix only when Lead has text.
                Lead = dRa["Lead"].Equals(System.DBNull.Value) ? "" : dRa["Lead"].ToString();
                LeadUnit = dRa["LeadUnit"].Equals(System.DBNull.Value) ? "" : dRa["LeadUnit"].ToString();
                if (Lead.Equals(""))
                {
                    efDescr = dRa["EFDescr"].ToString();

                }
                else
                {
                    efDescr = dRa["EFDescr"].ToString() + " Lead - " + Lead + " " + LeadUnit;
                }
                if (dRa["NUnit"].ToString().Equals("1"))
                {
                    dRa["EUnit"].ToString();
                }
                else
                {
                    string.Concat(dRa["NUnit"].ToString(), " ", dRa["EUnit"].ToString());
                }
                ws.Cells[i, 1] = dRa["SLNo"].ToString();
                ws.Cells[i, 2] = efDescr;
                ws.Cells[i, 3] = dRa["Qty"].ToString();
                ws.Cells[i, 4] = dRa["EUnit"].ToString();
                ws.Cells[i, 5] = dRa["TenderRate"].ToString();
                // Column F takes NUnit and column G repeats EUnit, which column D already shows,
                // so each row has the unit twice.
                ws.Cells[i, 6] = dRa["NUnit"].ToString();
                ws.Cells[i, 7] = dRa["EUnit"].ToString();
                ws.Cells[i, 8] = dRa["TenderAmount"].ToString();
                i++;
            }
            // Makes the finished sheet visible; Excel is left running for the user to view or save
            // the workbook.
            app.Visible = true;

        }
    }

}
