using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace Esta14
{
    /// <summary>
    /// Excel exports of the estimate, its justification statement and market rates, and the import
    /// of item numbers. Each export starts its own Excel instance, fills the first sheet of a new
    /// workbook and leaves it visible with the user; nothing here saves it.
    /// </summary>
    class clsToExcel
    {
        /// <summary>
        /// The estimate's items: SupplyToExcel.xlEst already writes them.
        /// </summary>
        public void xlEst()
        {
            SupplyToExcel sx = new SupplyToExcel();
            sx.xlEst();
        }

        /// <summary>
        /// Justification statement: the rows of cReport.GetEstJust, as the report shows them,
        /// with the estimate and justified rates and amounts.
        /// </summary>
        public void xlJust()
        {
            try
            {
                cReport cRep = new cReport();
                DataTable dt = cRep.GetEstJust(false).Tables[0];

                Excel.Worksheet ws = newSheet("Justification Statement", new string[] { "SLNo", "Description", "Qty", "Unit", "Est.Rate", "Est.Amount", "JustRate", "JustAmount", "DSR No." });
                int i = 5;
                string strUnit;
                foreach (DataRow dr in dt.Rows)
                {
                    ws.Cells[i, 1] = dr["SLNo"].ToString();
                    ws.Cells[i, 2] = dr["Descr"].ToString();
                    if (dr["GorI"].ToString().Equals("5"))
                    {
                        if (dr["NUnit"].ToString().Equals("1"))
                            strUnit = dr["EUnit"].ToString();
                        else
                            strUnit = dr["NUnit"].ToString() + " " + dr["EUnit"].ToString();
                        ws.Cells[i, 3] = dr["Qty"].ToString();
                        ws.Cells[i, 4] = strUnit;
                        ws.Cells[i, 5] = dr["OriginalPrice"].ToString();
                        ws.Cells[i, 7] = dr["JustPrice"].ToString();
                        ws.Cells[i, 9] = dr["ItemId"].ToString();
                    }
                    ws.Cells[i, 6] = dr["OriginalAmount"].ToString();
                    ws.Cells[i, 8] = dr["JustAmount"].ToString();
                    i++;
                }
                ws.Application.Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "xlJust");
            }
        }

        /// <summary>
        /// The estimate's materials with the schedule rate and the justified (market) rate, as the
        /// Estimate Market Rate report reads them (cReport.GetEstMatRate).
        /// </summary>
        public void xlMktToXls()
        {
            try
            {
                cReport cRep = new cReport();
                DataTable dt = cRep.GetEstMatRate().Tables[0];

                Excel.Worksheet ws = newSheet("Market Rates of Materials", new string[] { "MatID", "Material", "Unit", "Rate (SR)", "Market Rate" });
                int i = 5;
                foreach (DataRow dr in dt.Rows)
                {
                    ws.Cells[i, 1] = dr["MatID"].ToString();
                    ws.Cells[i, 2] = dr["MatName"].ToString();
                    if (dr["NUnit"].ToString().Equals("1"))
                        ws.Cells[i, 3] = dr["Unit"].ToString();
                    else
                        ws.Cells[i, 3] = dr["NUnit"].ToString() + " " + dr["Unit"].ToString();
                    ws.Cells[i, 4] = dr["OriginalPrice"].ToString();
                    ws.Cells[i, 5] = dr["JustPrice"].ToString();
                    i++;
                }
                ws.Application.Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "xlMktToXls");
            }
        }

        /// <summary>
        /// Market rates of the master rate book at location locID: mode 3 every material of the
        /// location (cReport.GetMasterMktRates), mode 4 only those whose market rate differs from
        /// the rate-book price (cReport.GetRateChanges). Row 1 holds the headings, one row per
        /// material follows.
        /// </summary>
        public void xlNSItems(int mode, long locID)
        {
            try
            {
                cReport cRep = new cReport();
                DataTable dt;
                if (mode == 4)
                    dt = cRep.GetRateChanges(locID.ToString()).Tables[0];
                else
                    dt = cRep.GetMasterMktRates(locID.ToString(), "", "", true).Tables[0];

                Excel.Application xlApp = new Excel.Application();
                Excel.Workbook xlWorkBook = xlApp.Workbooks.Add(System.Reflection.Missing.Value);
                Excel.Worksheet ws = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);
                ws.get_Range("a1", "a999").NumberFormat = "@";
                ws.get_Range("a1", "z1").Font.Bold = true;
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    ws.Cells[1, c + 1] = dt.Columns[c].ColumnName;
                }
                int i = 2;
                foreach (DataRow dr in dt.Rows)
                {
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        ws.Cells[i, c + 1] = dr[c].ToString();
                    }
                    i++;
                }
                xlApp.Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "xlNSItems");
            }
        }

        /// <summary>
        /// Reads the item numbers in column A of the first sheet of workbookName, from row 1 down to
        /// the first empty cell, into dtItems (one row each, in column 0). A heading in row 1 is
        /// read as well; the caller skips numbers it does not find.
        /// </summary>
        public void xlImportItemIDInEst(string workbookName, DataTable dtItems)
        {
            Excel.Application xlApp = null;
            try
            {
                object oMiss = System.Reflection.Missing.Value;
                xlApp = new Excel.Application();
                Excel.Workbook xlWorkBook = xlApp.Workbooks.Open(workbookName, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss);
                Excel.Worksheet ws = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);
                int rw = 1;
                while (true)
                {
                    object v = ws.get_Range("A" + rw.ToString(), "A" + rw.ToString()).Value2;
                    if (v == null || v.ToString().Trim().Equals(""))
                    {
                        break;
                    }
                    DataRow r = dtItems.NewRow();
                    r[0] = v.ToString().Trim();
                    dtItems.Rows.Add(r);
                    rw++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "xlImportItemIDInEst");
            }
            finally
            {
                if (xlApp != null)
                {
                    xlApp.Workbooks.Close();
                    xlApp.Quit();
                }
            }
        }

        /// <summary>
        /// A new workbook in its own Excel instance, laid out as the other exports: title in row 1,
        /// name of work in row 2, estimate ID in row 3, headings in row 4; data goes from row 5.
        /// </summary>
        private Excel.Worksheet newSheet(string title, string[] heads)
        {
            Excel.Application xlApp = new Excel.Application();
            Excel.Workbook xlWorkBook = xlApp.Workbooks.Add(System.Reflection.Missing.Value);
            Excel.Worksheet ws = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);

            Excel.Range rng = ws.get_Range("a1", "z999");
            rng.Font.Size = 8;
            rng = ws.get_Range("a5", "a999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 8;
            rng = ws.get_Range("b5", "b999");
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignJustify;
            rng.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            rng.ColumnWidth = 50;
            rng.WrapText = true;

            ws.Cells[1, 1] = title;
            rng = ws.get_Range("a1", "i1");
            rng.Merge(false);
            rng.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            rng.Font.Size = 12;
            rng.Font.Bold = true;

            ws.Cells[2, 1] = "N/W";
            ws.Cells[2, 2] = GlobalClass.NameOfWork;
            ws.Cells[3, 2] = "Estimate ID : " + GlobalClass.estName;

            ws.get_Range("a4", "z4").Font.Bold = true;
            for (int c = 0; c < heads.Length; c++)
            {
                ws.Cells[4, c + 1] = heads[c];
            }
            return ws;
        }
    }
}
