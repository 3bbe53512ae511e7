using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Reflection;

namespace Esta14
{
    /// <summary>
    /// Stateless holder of the two export methods; each call starts its own Excel instance and
    /// workbook.
    /// </summary>
    class clsToExcelAnal
    {
        public void xlAnalysis()
        {
            // Last SLNo written to column A, compared on each row so a serial number is printed
            // only where it changes.
            string strMItem = "";
            // Declared outside the try so the catch can add it to the error message.
            string strMHier = "";
            int intMOccurs = 1;
            // Kept outside the try and null until Excel starts, so the catch only calls Quit when
            // an instance was actually created.
            Microsoft.Office.Interop.Excel.Application oApp = null;

            try
            {

                Microsoft.Office.Interop.Excel.Workbook oBook; ;
                Microsoft.Office.Interop.Excel.Worksheet oSheet;
                Microsoft.Office.Interop.Excel.Range c1;
                // Missing.Value passes the optional template argument as omitted, so Workbooks.Add
                // creates a default blank workbook.
                Object oMissing = Missing.Value;
                //Start Excel and get Application object.
                oApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                //Get a new workbook.
                oBook = (oApp.Workbooks.Add(oMissing));
                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oBook.Worksheets.get_Item(1);
                // The 8-point font and the per-column alignment and number formats below cover
                // rows 1 to 9999 only; rows written past 9999 keep Excel defaults, although the
                // column widths apply to whole columns.
                c1 = oSheet.get_Range("a1", "z9999");
                c1.Font.Size = 8;
                c1 = oSheet.get_Range("a1", "i1");
                c1.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium,
                Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic);
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                // The title goes into A1 before the merge; A1 is the top-left cell of A1:I1, so
                // Merge keeps its text as the merged cell's value.
                oSheet.Cells[1, 1] = "Analysis of Item";
                c1.Merge(false);
                c1 = oSheet.get_Range("a1", "a9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                // Text format keeps serial numbers as written, so a value such as 1.10 is not
                // turned into the number 1.1.
                c1.NumberFormat = "@";
                c1.ColumnWidth = 5;

                c1 = oSheet.get_Range("b1", "b9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.NumberFormat = "@";
                c1.ColumnWidth = 5;
                c1 = oSheet.get_Range("c1", "c9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignJustify;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.ColumnWidth = 26;
                c1 = oSheet.get_Range("d1", "d9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.ColumnWidth = 7;
                c1.NumberFormat = "0.00";
                c1 = oSheet.get_Range("e1", "e9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.ColumnWidth = 4;
                c1 = oSheet.get_Range("f1", "f9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.ColumnWidth = 6;
                c1.WrapText = true;
                c1 = oSheet.get_Range("g1", "g9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.ColumnWidth = 7;
                c1 = oSheet.get_Range("h1", "h9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.ColumnWidth = 4;
                c1 = oSheet.get_Range("i1", "i9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.ColumnWidth = 8;

                cViewAnalysis clsVA = new cViewAnalysis();
                cReport clsReport = new cReport();

                DataSet dsAnal = clsReport.GetEstAnalHier(GlobalClass.ItemID);
                // Row 1 holds the title and row 2 stays empty; every write below uses intMRow,
                // which only grows.
                int intMRow = 3;
                System.Data.DataTable dtItems = new System.Data.DataTable();
                DataTable dtAnal = new DataTable();

                // Only the first table of the DataSet is used; each of its rows needs SLNo,
                // HierID, EFDescr and Occurs columns.
                dtItems = dsAnal.Tables[0];

                strMItem = "";
                strMHier = "";

                String strMBoq;


                foreach (System.Data.DataRow row in dtItems.Rows)
                {

                    // Rows must arrive grouped by SLNo for this to collapse repeats: a sequence 1,
                    // 1, 2 writes 1, blank, 2 in column A, while 1, 2, 1 writes all three.
                    if (strMItem != row["SLNo"].ToString())
                    {
                        oSheet.Cells[intMRow, 1] = row["SLNo"].ToString();
                        strMItem = row["SLNo"].ToString();
                    }

                    oSheet.Cells[intMRow, 2] = row["HierID"].ToString();
                    c1 = oSheet.get_Range("C" + intMRow.ToString(), "i" + intMRow.ToString());
                    c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                    c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                    c1.WrapText = true;
                    c1.Merge(false);


                    oSheet.Cells[intMRow, 3] = row["EFDescr"].ToString();
                    c1 = oSheet.get_Range("a" + intMRow.ToString(), "c" + intMRow.ToString());
                    c1.Font.Bold = true;

                    intMRow = intMRow + 1;
                    strMHier = row["HierId"].ToString();
                    // Convert.ToInt16 throws for a DBNull Occurs or a value above 32767; strMHier
                    // is already set on the line before, so the message box then names this row's
                    // HierId.
                    intMOccurs = Convert.ToInt16(row["Occurs"]);

                    dtAnal = new DataTable();
                    // The analysis table for this HierId drives the block below; a new one is
                    // fetched for every hierarchy row.
                    dtAnal = clsVA.ShowAnalysis(strMHier, false, intMOccurs);
                    if (dtAnal.Rows.Count > 0)
                    {
                        oSheet.Cells[intMRow, 2] = "Code";
                        oSheet.Cells[intMRow, 3] = "Description";
                        oSheet.Cells[intMRow, 4] = "Rate";
                        oSheet.Cells[intMRow, 5] = "";
                        oSheet.Cells[intMRow, 6] = "Unit";
                        oSheet.Cells[intMRow, 7] = "Qty";
                        oSheet.Cells[intMRow, 8] = "";
                        oSheet.Cells[intMRow, 9] = "Total";
                        c1 = oSheet.get_Range("B" + intMRow.ToString(), "i" + intMRow.ToString());
                        c1.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium,
                            Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic);
                        intMRow = intMRow + 1;
                    }


                    // Lines with an empty Description are skipped without using a row; if every
                    // line is empty, the header written above stands alone.
                    foreach (System.Data.DataRow rowA in dtAnal.Rows)
                    {
                        String strMDesc = rowA["Description"].ToString();
                        if (!strMDesc.Equals(""))
                        {
                            // A leading '=' would make Excel read the text as a formula, so a
                            // space is prefixed: '=Sub total' is written as ' =Sub total'.
                            if (strMDesc.Substring(0,1)=="=")
                                {
                                    strMDesc = " " + strMDesc;
                                }
                            oSheet.Cells[intMRow, 2] = rowA["MatId"].ToString();
                            oSheet.Cells[intMRow, 3] = strMDesc;
                            oSheet.Cells[intMRow, 4] = rowA["Rate"].ToString();
                            strMBoq = rowA["NUnit"].ToString();
                            // NUnit is shown only when its text is not exactly '1': '1' leaves
                            // column E blank, while '10' or even '1.00' is written.
                            if (!strMBoq.Equals("1"))
                            { oSheet.Cells[intMRow, 5] = rowA["NUnit"].ToString(); }
                            oSheet.Cells[intMRow, 6] = rowA["PUnit"].ToString();
                            oSheet.Cells[intMRow, 7] = rowA["CQty"].ToString();
                            // PUnit goes into both F and H, so the unit appears beside the rate
                            // and again beside the quantity in G.
                            oSheet.Cells[intMRow, 8] = rowA["PUnit"].ToString();
                            oSheet.Cells[intMRow, 9] = rowA["Total"].ToString();
                            intMRow = intMRow + 1;
                        }
                    }

                    // One blank row separates a block that had analysis lines from the next
                    // heading; headings without lines are followed directly by the next one.
                    if (dtAnal.Rows.Count > 0)
                        { intMRow = intMRow + 1; }

                }

                // Excel is shown only after every row is written; the workbook is left unsaved and
                // open for the user.
                oApp.Visible = true;
            }
            catch (Exception e)
            {
                // strMHier holds the last entry reached, which points to the row that failed.
                // Excel is closed when an error happens before it is shown.
                if (oApp != null)
                {
                    // Turning alerts off lets Quit close the unsaved workbook without a save
                    // prompt.
                    oApp.DisplayAlerts = false;
                    oApp.Quit();
                }
                // If the failure came before the first hierarchy row, strMHier is still empty and
                // only the error text appears.
                System.Windows.Forms.MessageBox.Show(e.Message + " :  " + strMHier, "xlAnalysis");
            }
        }
        /// <summary>
        /// Same flow as xlAnalysis with eight columns A to H: G holds quantity and unit as one
        /// text, H holds the Total with two decimals, and the title and borders stop at H.
        /// </summary>
        public void xlAnalysisITBP()
        {
            string strMItem = "";
            string strMHier = "";
            int intMOccurs = 1;
            Microsoft.Office.Interop.Excel.Application oApp = null;

            try
            {

                Microsoft.Office.Interop.Excel.Workbook oBook; ;
                Microsoft.Office.Interop.Excel.Worksheet oSheet;
                Microsoft.Office.Interop.Excel.Range c1;
                Object oMissing = Missing.Value;
                //Start Excel and get Application object.
                oApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                //Get a new workbook.
                oBook = (oApp.Workbooks.Add(oMissing));
                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oBook.Worksheets.get_Item(1);
                c1 = oSheet.get_Range("a1", "z9999");
                c1.Font.Size = 8;
                // The title merge and box stop at H to match the eight-column layout.
                c1 = oSheet.get_Range("a1", "h1");
                c1.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium,
                Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic);
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                oSheet.Cells[1, 1] = "Analysis of Item";
                c1.Merge(false);
                c1 = oSheet.get_Range("a1", "a9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.NumberFormat = "@";
                c1.ColumnWidth = 5;

                c1 = oSheet.get_Range("b1", "b9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.NumberFormat = "@";
                c1.ColumnWidth = 5;
                c1 = oSheet.get_Range("c1", "c9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignJustify;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.ColumnWidth = 26;
                c1 = oSheet.get_Range("d1", "d9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.ColumnWidth = 7;
                c1.NumberFormat = "0.00";
                c1 = oSheet.get_Range("e1", "e9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.ColumnWidth = 4;
                c1 = oSheet.get_Range("f1", "f9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.ColumnWidth = 6;
                c1.WrapText = true;
                c1 = oSheet.get_Range("g1", "g9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.ColumnWidth = 7;
                c1 = oSheet.get_Range("h1", "h9999");
                c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                c1.ColumnWidth = 8;
                // Column H carries the Total here, so it gets the two-decimal format that
                // xlAnalysis puts on none of its total columns.
                c1.NumberFormat = "0.00";

                cViewAnalysis clsVA = new cViewAnalysis();
                cReport clsReport = new cReport();

                DataSet dsAnal = clsReport.GetEstAnalHier(GlobalClass.ItemID);
                int intMRow = 3;
                System.Data.DataTable dtItems = new System.Data.DataTable();
                DataTable dtAnal = new DataTable();

                dtItems = dsAnal.Tables[0];

                strMItem = "";
                strMHier = "";

                String strMBoq;


                foreach (System.Data.DataRow row in dtItems.Rows)
                {

                    if (strMItem != row["SLNo"].ToString())
                    {
                        oSheet.Cells[intMRow, 1] = row["SLNo"].ToString();
                        strMItem = row["SLNo"].ToString();
                    }

                    oSheet.Cells[intMRow, 2] = row["HierID"].ToString();
                    c1 = oSheet.get_Range("C" + intMRow.ToString(), "h" + intMRow.ToString());
                    c1.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                    c1.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                    c1.WrapText = true;
                    c1.Merge(false);


                    oSheet.Cells[intMRow, 3] = row["EFDescr"].ToString();
                    c1 = oSheet.get_Range("a" + intMRow.ToString(), "c" + intMRow.ToString());
                    c1.Font.Bold = true;

                    intMRow = intMRow + 1;
                    strMHier = row["HierId"].ToString();
                    intMOccurs = Convert.ToInt16(row["Occurs"]);

                    dtAnal = new DataTable();
                    dtAnal = clsVA.ShowAnalysis(strMHier, false, intMOccurs);
                    if (dtAnal.Rows.Count > 0)
                    {
                        oSheet.Cells[intMRow, 2] = "Code";
                        oSheet.Cells[intMRow, 3] = "Description";
                        oSheet.Cells[intMRow, 4] = "Rate";
                        oSheet.Cells[intMRow, 5] = "";
                        oSheet.Cells[intMRow, 6] = "Unit";
                        oSheet.Cells[intMRow, 7] = "Qty";
                        // Total sits in column H here, since quantity and unit share column G.
                        oSheet.Cells[intMRow, 8] = "Total";
                        c1 = oSheet.get_Range("B" + intMRow.ToString(), "h" + intMRow.ToString());
                        c1.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium,
                            Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic);
                        intMRow = intMRow + 1;
                    }


                    foreach (System.Data.DataRow rowA in dtAnal.Rows)
                    {
                        String strMDesc = rowA["Description"].ToString();
                        if (!strMDesc.Equals(""))
                        {
                            if (strMDesc.Substring(0, 1) == "=")
                            {
                                strMDesc = " " + strMDesc;
                            }
                            oSheet.Cells[intMRow, 2] = rowA["MatId"].ToString();
                            oSheet.Cells[intMRow, 3] = strMDesc;
                            oSheet.Cells[intMRow, 4] = rowA["Rate"].ToString();
                            strMBoq = rowA["NUnit"].ToString();
                            if (!strMBoq.Equals("1"))
                            { oSheet.Cells[intMRow, 5] = rowA["NUnit"].ToString(); }
                            // Quantity and unit are joined with one space, so CQty '2.5' and PUnit
                            // 'kg' give '2.5 kg' in column G as text.
                            string strMYield = rowA["CQty"].ToString() + " " + rowA["PUnit"].ToString();
                            // Column F still gets the unit on its own under the Unit header.
                            oSheet.Cells[intMRow, 6] = rowA["PUnit"].ToString();
                            oSheet.Cells[intMRow, 7] = strMYield;
                            oSheet.Cells[intMRow, 8] = rowA["Total"].ToString();
                            intMRow = intMRow + 1;
                        }
                    }

                    if (dtAnal.Rows.Count > 0)
                    { intMRow = intMRow + 1; }

                }

                oApp.Visible = true;
            }
            catch (Exception e)
            {
                if (oApp != null)
                {
                    // As in xlAnalysis, alerts are turned off so Quit does not prompt over the
                    // unsaved workbook.
                    oApp.DisplayAlerts = false;
                    oApp.Quit();
                }
                // Reports the error text with the last HierId reached, or with an empty id if no
                // hierarchy row was read.
                System.Windows.Forms.MessageBox.Show(e.Message + " :  " + strMHier, "xlAnalysis");
            }
        }
    }
}
