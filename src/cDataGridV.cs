/*
 * Styles WinForms DataGridView controls. doDGWFormat gives a grid a fixed look: no column sorting,
 * narrow gray row headers, dark red headers with gold text, a white body with sky blue selection,
 * and 18-pixel rows. hideCols lays out a grid that is expected to have at least 13 columns. It
 * hides every column from index 13 on, then sets width, alignment, wrapping, number format and
 * some header texts for columns 0 to 12, and also hides column 9.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Esta14
{
    class cDataGridV
    {
        public void doDGWFormat(DataGridView dg)
        {
            // Turning off sorting on every column stops header clicks from reordering the rows.
            foreach (DataGridViewColumn i in dg.Columns)
            {
                i.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dg.RowHeadersWidth = 20;
            //Row header color
            dg.RowHeadersDefaultCellStyle.BackColor = Color.LightGray;

            //// Header Format
            dg.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkRed;
            dg.ColumnHeadersDefaultCellStyle.ForeColor = Color.Gold;

            //// Body Format
            dg.DefaultCellStyle.BackColor = Color.White;
            dg.DefaultCellStyle.ForeColor = Color.Black;

            dg.DefaultCellStyle.SelectionBackColor = Color.SkyBlue;
            dg.DefaultCellStyle.SelectionForeColor = Color.DarkBlue;

            //// Background
            dg.BackgroundColor = Color.White;
            dg.ForeColor = Color.Black;

            // Header visual styles must be off, otherwise the header colors set above are not
            // shown.
            dg.EnableHeadersVisualStyles = false;

            // The row template only affects rows added after this call.
            dg.RowTemplate.Height = 18;

        }
        public void hideCols(DataGridView dataGridView1)
        {
            try
            {
                // n counts column positions, and columns at index 13 and above are hidden. A
                // 16-column grid keeps 0 to 12 visible and hides 13, 14 and 15.
                byte n = 0;
                foreach (var col in dataGridView1.Columns)
                {
                    if (n >= 13) { dataGridView1.Columns[n].Visible = false; }
                    n += 1;
                }


                // The fixed indexes 0 to 12 assume at least 13 columns. With fewer, an index is
                // out of range, the catch shows the message, and the columns after the failing one
                // stay unformatted.
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[0].DefaultCellStyle.Alignment
                    = DataGridViewContentAlignment.TopLeft;

                dataGridView1.Columns[1].Width = 40;
                dataGridView1.Columns[1].DefaultCellStyle.Alignment
                    = DataGridViewContentAlignment.TopLeft;

                dataGridView1.Columns[2].Width = 60;
                dataGridView1.Columns[2].DefaultCellStyle.Alignment
                    = DataGridViewContentAlignment.TopLeft;

                dataGridView1.Columns[3].Width = 250;
                // Wrapping lets long text in the 250-pixel column 3 run over several lines instead
                // of being cut off.
                dataGridView1.Columns[3].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dataGridView1.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;

                dataGridView1.Columns[4].Width = 50;
                dataGridView1.Columns[4].DefaultCellStyle.Alignment
                    = DataGridViewContentAlignment.BottomRight;

                dataGridView1.Columns[5].Width = 60;
                dataGridView1.Columns[5].DefaultCellStyle.Alignment
                   = DataGridViewContentAlignment.BottomRight;
                // N2 shows two decimals with group separators, so 1234.5 appears as 1,234.50 under
                // a culture that uses those marks.
                dataGridView1.Columns[5].DefaultCellStyle.Format = "N2";

                dataGridView1.Columns[6].Width = 30;
                // Column 6 gets an empty header, and column 7 below is retitled Unit.
                dataGridView1.Columns[6].HeaderText = "";
                dataGridView1.Columns[6].DefaultCellStyle.Alignment
                    = DataGridViewContentAlignment.BottomRight;

                dataGridView1.Columns[7].Width = 50;
                dataGridView1.Columns[7].HeaderText = "Unit";
                dataGridView1.Columns[7].DefaultCellStyle.Alignment
                    = DataGridViewContentAlignment.BottomRight;

                dataGridView1.Columns[8].Width = 70;
                dataGridView1.Columns[8].DefaultCellStyle.Alignment
                     = DataGridViewContentAlignment.BottomRight;
                dataGridView1.Columns[8].DefaultCellStyle.Format = "N2";

                dataGridView1.Columns[9].Width = 60;
                dataGridView1.Columns[9].DefaultCellStyle.Alignment
                     = DataGridViewContentAlignment.BottomRight;
                // Column 9 is sized but hidden, in addition to the columns from index 13 on.
                dataGridView1.Columns[9].Visible = false;

                dataGridView1.Columns[10].Width = 60;
                dataGridView1.Columns[10].DefaultCellStyle.Alignment
                     = DataGridViewContentAlignment.BottomRight;

                dataGridView1.Columns[11].Width = 70;
                dataGridView1.Columns[11].DefaultCellStyle.Alignment
                     = DataGridViewContentAlignment.BottomLeft;
                dataGridView1.Columns[11].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                dataGridView1.Columns[12].Width = 40;
                dataGridView1.Columns[12].DefaultCellStyle.Alignment
                     = DataGridViewContentAlignment.BottomLeft;
            }
            catch (Exception ex)
            {
                // Any indexing or styling error is reported under the title hideCols, and
                // formatting stops at the failing column.
                MessageBox.Show(ex.Message, "hideCols");

            }
        }

    }
}
