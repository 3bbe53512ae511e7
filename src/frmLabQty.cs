/*
 * Shows the current estimate's items in a grid and lets the user enter three labour quantities,
 * stored as A, B and C, on leaf rows whose GorI is 5. Each edited row is saved as soon as its cell
 * edit ends. Loading formats the grid, reads estimate parameters and binds the result of
 * getEstItems1, whose column order fixes every column index used here. Selecting a row writes its
 * index into the hidden label1, whose TextChanged handler moves the cursor to the next GorI 5 row.
 * Each paint re-bolds the descriptions of GorI 1 rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmLabQty : Form
    {
        /// <summary>
        /// Index of the last selected row whose GorI is below 50; it is set in
        /// dataGridView1_SelectionChanged.
        /// </summary>
        int lastRow;
        /// <summary>
        /// Column that label1_TextChanged puts the current cell in. It starts at 5 and becomes the
        /// column of each edit that begins.
        /// </summary>
        private int colEditing = 5;

        /// <summary>
        /// Estimate parameters are read before GlobalClass.NameOfWork is shown and before the grid
        /// is bound.
        /// </summary>
        private void frmLabQty_Load(object sender, EventArgs e)
        {
            try
            {
                cDataGridV cd = new cDataGridV();
                cd.doDGWFormat(dataGridView1);
                cTenderers cdt = new cTenderers();
                cdt.getEstParams();
                lblNameOfWork.Text = GlobalClass.NameOfWork;
                loadGridView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmLabQty_Load");
            }
        }

        /// <summary>
        /// Clearing DataSource first makes the grid rebuild its columns from the new table. The
        /// indices follow getEstItems1: 0 SLNo, 1 ItemId, 2 EFDescr, 3 Lead, 4 LeadUnit, 5 NUnit, 6
        /// EUnit, 7 Qty, 8 GorI, 9 ID, 10 to 12 A, B, C. GorI and ID are hidden but still read by
        /// the handlers. A failed query gives a table with no columns, so Columns[0] throws and the
        /// message box shows.
        /// </summary>
        private void loadGridView()
        {
            try
            {
                dataGridView1.DataSource = null;
                dataGridView1.DataSource = getEstItems1();
                dataGridView1.Columns[0].Width = 70;
                dataGridView1.Columns[1].Width = 70;
                dataGridView1.Columns[2].Width = 400;
                dataGridView1.Columns[3].Width = 50;
                dataGridView1.Columns[4].Width = 50;
                dataGridView1.Columns[5].Width = 50;
                dataGridView1.Columns[6].Width = 50;
                dataGridView1.Columns[7].Width = 50;
                dataGridView1.Columns[8].Visible = false;
                dataGridView1.Columns[9].Visible = false;
                dataGridView1.Columns[10].Width = 80;
                dataGridView1.Columns[11].Width = 80;
                dataGridView1.Columns[12].Width = 80;
                dataGridView1.Columns[10].HeaderText = "USK Qty";
                dataGridView1.Columns[11].HeaderText = "SSK Qty";
                dataGridView1.Columns[12].HeaderText = "SK Qty";
                dataGridView1.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns[7].DefaultCellStyle.Format = "N2";
                dataGridView1.Columns[10].DefaultCellStyle.Format = "N2";
                dataGridView1.Columns[11].DefaultCellStyle.Format = "N2";
                dataGridView1.Columns[12].DefaultCellStyle.Format = "N2";

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "loadGridView");
            }
        }

        /// <summary>
        /// Cancels every edit except columns 10 to 12 on GorI 5 rows, reading GorI as the formatted
        /// text of hidden column 8. colEditing is recorded before the check, so even a cancelled
        /// attempt changes where label1_TextChanged moves the cursor.
        /// </summary>
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                colEditing = e.ColumnIndex;
                string gori = dataGridView1.Rows[e.RowIndex].Cells[8].FormattedValue as string;
                int gorint = int.Parse(gori);
                if (gorint == 5)
                { if (e.ColumnIndex != 10 && e.ColumnIndex != 11 && e.ColumnIndex != 12) e.Cancel = true; }   /* Only labour quantity editing allowed */
                else e.Cancel = true;   /* Only labour quantity editing allowed */
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "dataGridView1_CellBeginEdit");
            }
        }

        /// <summary>
        /// Bolds the description cell of each GorI 1 row. Because it runs on every form paint, the
        /// styling returns after the grid is rebound.
        /// </summary>
        private void makeBold()
        {
            try
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    string gori = row.Cells[8].FormattedValue as string;
                    int gorint = int.Parse(gori);
                    if (gorint == 1)              // for main heading bold  
                    {
                        row.Cells[2].Style.Font = new Font(dataGridView1.DefaultCellStyle.Font.FontFamily,
                                                             dataGridView1.DefaultCellStyle.Font.Size,
                                                             FontStyle.Bold
                                                             );
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "makeBold");
            }
        }

        private void bBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmLabQty_Paint(object sender, PaintEventArgs e)
        {
            makeBold();
        }

        /// <summary>
        /// Attaches the numeric key filter to the editing control only when a labour quantity
        /// column starts editing.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //Validate the datagridview textbox combination 
            try
            {
                int ndx = (sender as DataGridView).CurrentCell.ColumnIndex;

                if (ndx == 10 || ndx == 11 || ndx == 12)
                {
                    e.Control.KeyPress += new
                        KeyPressEventHandler(TextboxNumeric_KeyPress);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "dataGridView1_EditingControlShowing");
            }
        }

        /// <summary>
        /// isAllowPressed is true for a rejected key. Digits, backspace, minus and point leave
        /// Handled false so they reach the cell; any other key is swallowed.
        /// </summary>
        private void TextboxNumeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                bool isAllowPressed = true;
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || /* allow '0'-'9' */
                        e.KeyChar == (char)Keys.Back ||   /* allow backspace */
                        e.KeyChar == '-' ||  /* allow '-' sign */
                        e.KeyChar == '.')  /* allow '.' sign */
                {
                    isAllowPressed = false;
                }
                if (isAllowPressed)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TextboxNumeric_KeyPress");
            }
        }

        /// <summary>
        /// Only rows with GorI below 50 are recorded. Writing the index into label1 raises its
        /// TextChanged only when the text differs, so reselecting the same row does not move the
        /// cursor.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    string gori = dataGridView1.CurrentRow.Cells[8].Value.ToString();
                    int gorint = int.Parse(gori);
                    if (gorint < 50)
                    {
                        lastRow = dataGridView1.CurrentRow.Index;
                        label1.Text = dataGridView1.CurrentRow.Index.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "dataGridView1_SelectionChanged");
            }
        }

        /// <summary>
        /// Moves the current cell to the first GorI 5 row at or below the current row, in column
        /// colEditing. Setting CurrentCell raises SelectionChanged again, which may write a new
        /// index and rerun this handler. For example, selecting heading row 3 with a leaf at row 4
        /// writes "3" and moves to row 4's cell.
        /// </summary>
        private void label1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int nextRownumber = nextRow(dataGridView1.CurrentRow.Index);
                DataGridViewCell cell = dataGridView1.Rows[nextRownumber].Cells[colEditing]; //set 1st cell
                dataGridView1.CurrentCell = cell; //select it
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "label1_TextChanged");
            }
        }

        /// <summary>
        /// Scans from rowCurrentNo, that row included, to the last row for the first row whose GorI
        /// text is "5". If there is none it returns 0, which sends the cursor to the top row.
        /// </summary>
        private int nextRow(int rowCurrentNo)
        {
            int nextRowNo = 0;
            try
            {
                for (int ndx = rowCurrentNo; ndx <= dataGridView1.Rows.Count - 1; ndx++)
                {
                    DataGridViewRow row = dataGridView1.Rows[ndx];
                    string gori = row.Cells[8].FormattedValue as string;
                    if (gori.Equals("5"))        // only leaf items 
                    {
                        nextRowNo = ndx;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "nextRow");
            }
            return nextRowNo;
        }

        /// <summary>
        /// Saves after each finished edit, but only on GorI 5 rows, the only rows whose edits are
        /// not cancelled.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string gori = dataGridView1.CurrentRow.Cells[8].FormattedValue as string;
            int gorint = int.Parse(gori);
            if (gorint == 5)
            {
                doSaveQty();
            }
        }

        /// <summary>
        /// Takes the row ID from hidden column 9 and the quantities from columns 10 to 12. An empty
        /// cell, including a database null since DBNull's text is empty, is saved as 0. For
        /// example, USK 2.5 with SSK and SK blank writes A = 2.5, B = 0 and C = 0. A parse failure
        /// shows a message and skips the update.
        /// </summary>
        private void doSaveQty()
        {
            try
            {
                double A, B, C;
                long rID;
                DataGridViewRow currentRow;
                currentRow = this.dataGridView1.CurrentRow;
                
                rID = long.Parse(currentRow.Cells[9].Value.ToString());
                if (currentRow.Cells[10].Value.ToString().Equals(string.Empty))
                {
                    A = 0;
                }
                else A = double.Parse(currentRow.Cells[10].Value.ToString());
                if (currentRow.Cells[11].Value.ToString().Equals(string.Empty))
                {
                    B = 0;
                }
                else B = double.Parse(currentRow.Cells[11].Value.ToString());
                if (currentRow.Cells[12].Value.ToString().Equals(string.Empty))
                {
                    C = 0;
                }
                else C = double.Parse(currentRow.Cells[12].Value.ToString());
                updateQty(rID, A, B, C);
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doSaveQtyRate");
            }
        }

        /// <summary>
        /// Writes all three quantities to the row of GlobalClass.tableEstItems with this ID, on the
        /// connection the grid was loaded from. The grid is not reloaded afterwards.
        /// </summary>
        public void updateQty(long rID, double A, double B, double C)
        {
            try
            {
                string strUpdate = "Update " + GlobalClass.tableEstItems +
                              " Set A = @A, B = @B, C = @C " +
                              " WHERE (ID = @ID)";
                using (SqlCeCommand cmdUpdate = new SqlCeCommand(strUpdate, GlobalClass.cnEstCurrent))
                {
                    cmdUpdate.Parameters.AddWithValue("ID", rID);
                    cmdUpdate.Parameters.AddWithValue("A", A);
                    cmdUpdate.Parameters.AddWithValue("B", B);
                    cmdUpdate.Parameters.AddWithValue("C", C);
                    cmdUpdate.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateQty");
            }
        }

        /// <summary>
        /// Same key rule as TextboxNumeric_KeyPress, except that Char.IsDigit also accepts decimal
        /// digits from scripts other than 0 to 9.
        /// </summary>
        private void Water_KeyPress(object sender, KeyPressEventArgs e)
        {
            string keyChar = e.KeyChar.ToString();
            if (!(Char.IsDigit(e.KeyChar)) && keyChar != "-" && keyChar != "." && keyChar != "\b")
            {
                e.Handled = true;
            }
        }



        /// <summary>
        /// Rejects text that Double.TryParse cannot read under the current culture. It warns,
        /// resets the box to "0" and cancels validation, so focus stays in the box.
        /// </summary>
        private void Water_Validating(object sender, CancelEventArgs e)
        {
            TextBox tempTextBox = (TextBox)sender;
            double textBoxValue = 0.0;
            if (!(Double.TryParse(tempTextBox.Text, out textBoxValue)))
            {
                MessageBox.Show(this, "Please enter a valid number", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tempTextBox.Text = "0";
                e.Cancel = true;
            }

        }

        private void frmLabQty_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        /// <summary>
        /// With GlobalClass.Abc set, SLNoAbc is aliased to SLNo so column 0 keeps one name. The
        /// CASE expressions blank A, B and C on every row whose GorI is not 5, and Special rows are
        /// left out. Order "O" sorts within ItemNo by ID; any other value sorts by SortID. On error
        /// an empty table is returned.
        /// </summary>
        private DataTable getEstItems1()
        {
            DataTable dt = new DataTable();
            try
            {
                DataSet ds = new DataSet();

                string strSelect = "";
                if (GlobalClass.Abc)
                {
                    strSelect += "SELECT SLNoAbc SLNo, ";
                }
                else
                {
                    strSelect += "SELECT SLNo, ";
                }
                strSelect += " ItemId, EFDescr, Lead, LeadUnit, NUnit, EUnit, Qty, GorI, ID, " +
                    "Case When Gori = 5 Then A Else Null End A, Case When Gori = 5 Then B Else Null End B, Case When Gori = 5 Then C Else Null End C ";
                strSelect += "FROM  " + GlobalClass.tableEstItems;
                strSelect += " WHERE Special = 0 ";
                if (GlobalClass.Order.Equals("O"))
                {
                    strSelect += " ORDER BY ItemNo, ID ";
                }
                else
                {
                    strSelect += " ORDER BY ItemNo, SortID ";
                }
                using (SqlCeDataAdapter adap = new SqlCeDataAdapter(strSelect, GlobalClass.cnEstCurrent))
                {
                    adap.Fill(ds);
                }
                dt = ds.Tables[0];

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstItems1");
            }
            return dt;
        }
    }
}
