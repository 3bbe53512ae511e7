using System;
using System.Data;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace Esta14
{
    /// <summary>
    /// Imports rows of a workbook into the rate book: the market rates of one location
    /// (matRatesofLoc, LocID; the layout clsToExcel.xlNSItems writes), the rate book's materials
    /// (matRates) or user-added items (nsItems). Row 1 of the first sheet holds the column names,
    /// the rows below one entry each, down to the first empty cell in column A.
    /// </summary>
    public partial class frmFromExcel : Form
    {
        public bool nsItems;
        public bool matRates;
        public bool matRatesofLoc;
        public long LocID;

        DataTable dt = new DataTable();

        public frmFromExcel()
        {
            InitializeComponent();
        }

        private void tClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmFromExcel_Load(object sender, EventArgs e)
        {
            // The columns the workbook must have for the chosen import.
            if (matRatesofLoc)
                lblCols.Text = "Columns : MatID, MktPrice, BP, Discount, ED, VAT";
            else if (matRates)
                lblCols.Text = "Columns : MatID, MatName, NUnit, Unit, Price, Type";
            else if (nsItems)
                lblCols.Text = "Columns : ItemId, EFDescr, GroupId, GorI, NUnit, EUnit, Price";
        }

        private void bBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = openFileDialog1.FileName;
                loadWorkbook(textBox1.Text);
            }
        }

        /// <summary>
        /// Reads the first sheet into the grid, every cell as text.
        /// </summary>
        private void loadWorkbook(string fileName)
        {
            Excel.Application xlApp = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                object oMiss = System.Reflection.Missing.Value;
                xlApp = new Excel.Application();
                Excel.Workbook xlWorkBook = xlApp.Workbooks.Open(fileName, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss, oMiss);
                Excel.Worksheet ws = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);

                dt = new DataTable();
                int c = 1;
                while (cellText(ws, 1, c).Length > 0)
                {
                    dt.Columns.Add(cellText(ws, 1, c));
                    c++;
                }
                int rw = 2;
                while (dt.Columns.Count > 0 && cellText(ws, rw, 1).Length > 0)
                {
                    DataRow dr = dt.NewRow();
                    for (c = 0; c < dt.Columns.Count; c++)
                    {
                        dr[c] = cellText(ws, rw, c + 1);
                    }
                    dt.Rows.Add(dr);
                    rw++;
                }
                dataGridView1.DataSource = dt;
                lblRows.Text = "Rows : " + dt.Rows.Count.ToString();
                bImport.Enabled = dt.Rows.Count > 0;
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "loadWorkbook");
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

        private string cellText(Excel.Worksheet ws, int row, int col)
        {
            object v = ((Excel.Range)ws.Cells[row, col]).Value2;
            return v == null ? "" : v.ToString().Trim();
        }

        /// <summary>
        /// Writes each row of the grid: a location's rates through cMktRates.updateMktPrice,
        /// materials through cEditItem.updateMat (known MatID) or addMat (new, user-added), items
        /// through cEditItem.addItemFromExl (GorI 5) or addMainItemFromExl (headings), then their
        /// hierarchy through cEditItem.doMissingHier. Any exception stops the loop; rows already
        /// written stay.
        /// </summary>
        private void bImport_Click(object sender, EventArgs e)
        {
            int n = 0;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                cEditItem eItem = new cEditItem();
                cMktRates mktRates = new cMktRates();
                foreach (DataRow dr in dt.Rows)
                {
                    if (matRatesofLoc)
                    {
                        mktRates.updateMktPrice(LocID, dr["MatID"].ToString(), num(dr["MktPrice"]), num(dr["BP"]),
                            num(dr["Discount"]), num(dr["ED"]), num(dr["VAT"]));
                    }
                    else if (matRates)
                    {
                        string matID = dr["MatID"].ToString();
                        if (eItem.getMaterial(matID).Rows.Count > 0)
                            eItem.updateMat(matID, dr["MatName"].ToString(), num(dr["NUnit"]), dr["Unit"].ToString(),
                                num(dr["Price"]), (byte)num(dr["Type"]));
                        else
                            eItem.addMat(matID, dr["MatName"].ToString(), num(dr["NUnit"]), dr["Unit"].ToString(),
                                num(dr["Price"]), (int)num(dr["Type"]), false, false);
                    }
                    else if (nsItems)
                    {
                        if (dr["GorI"].ToString().Equals("5"))
                            eItem.addItemFromExl(dr["ItemId"].ToString(), dr["EFDescr"].ToString(), dr["GroupId"].ToString(),
                                num(dr["NUnit"]), dr["EUnit"].ToString(), num(dr["Price"]));
                        else
                            eItem.addMainItemFromExl(dr["ItemId"].ToString(), dr["EFDescr"].ToString(), dr["GroupId"].ToString(),
                                dr["GorI"].ToString());
                    }
                    n++;
                }
                if (nsItems)
                {
                    eItem.doMissingHier(GlobalClass.DSR);
                }
                Cursor.Current = Cursors.Default;
                MessageBox.Show(n.ToString() + " rows imported", "Import");
                bImport.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " (row " + (n + 2).ToString() + ")", "bImport_Click");
            }
        }

        /// <summary>
        /// An empty cell counts as 0.
        /// </summary>
        private double num(object v)
        {
            string s = v.ToString();
            return s.Length == 0 ? 0 : double.Parse(s);
        }
    }
}
