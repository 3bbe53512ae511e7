/*
 * Takes a key text from the user and passes it through ModifyRegistry.toChar. When the result is
 * 29 characters long and its last four match GlobalClass.KeyNo, it writes a flag and three dates
 * from the result into every row of ItemHier. ItemHier is in the trans database under
 * GlobalClass.DBPath. The Update button is enabled only while the text box has text. Once the
 * checks in the Update handler have run, and also on Cancel, the application exits, so new values
 * take effect on the next start.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    public partial class frmKeyUpdt : Form
    {

        public frmKeyUpdt()
        {
            InitializeComponent();
        }

        private void frmKeyUpdt_Load(object sender, EventArgs e)
        {

        }

        private void btnCancelAct_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                ModifyRegistry myRegKey = new ModifyRegistry();

                string s = myRegKey.toChar(this.txtPayDet.Text);
                string ss;
                // The converted text must be exactly 29 characters. Positions 0 to 23 hold three
                // eight-digit fields, position 24 holds one flag character, and positions 25 to 28
                // hold the key number compared here.
                if (s.Length.Equals(29))
                {
                    ss = s.Substring(25, 4);
                    if (ss.Equals(GlobalClass.KeyNo))
                    {
                        this.doUpdate(s);
                    }
                    else
                    {
                        MessageBox.Show("Details update failed", "KeyNo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Details update failed", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Exit runs after a successful update and after either failure message, so the
                // form never stays open for a second try.
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "btnUpdate_Click");
            }
        }
        /// <summary>
        /// Splits the text into five fields and runs four separate updates on ItemHier, none with a
        /// row filter, so every row gets the same values. Each field read here assumes the
        /// 29-character length the caller already checked.
        /// </summary>
        private bool doUpdate(string s)
        {
            bool updated = false;
            try
            {
                string sqlStr;
                string g1 = s.Substring(0, 8);
                string g2 = s.Substring(8, 8);
                string g3 = s.Substring(16, 8);
                string g4 = s.Substring(24, 1);
                string g5 = s.Substring(25, 4);
                // A flag character of "1" sets gen to true; any other character sets it to false.
                bool genuine = (g4.Equals("1")) ? true : false;

                string y;
                string m;
                string d;
                int yy;
                int mm;
                int dd;

                y = g1.Substring(0, 4);
                m = g1.Substring(4, 2);
                d = g1.Substring(6, 2);
                // Each eight-digit field is read as four digits of year, two of month and two of
                // day. A non-digit or an impossible month or day throws before any database
                // change, which ends in the doUpdate message.
                yy = Convert.ToInt16(y);
                mm = Convert.ToInt16(m);
                dd = Convert.ToInt16(d);

                DateTime sDate = new DateTime(yy, mm, dd);

                // The database file is named trans and sits under GlobalClass.DBPath.
                string dbPath = "Data Source=" + GlobalClass.DBPath + "\\trans;Persist Security Info=False; Password = " + GlobalClass.dhearu;
                using (SqlCeConnection conMast = new SqlCeConnection(dbPath))
                {
                    // Each update takes effect on its own. If a later field fails to parse,
                    // earlier columns such as gen and sDate keep their new values.
                    conMast.Open();
                    sqlStr = "Update ItemHier Set gen = @gen";
                    using (SqlCeCommand cmdMast = new SqlCeCommand(sqlStr, conMast))
                    {
                        cmdMast.Parameters.AddWithValue("gen", genuine);
                        cmdMast.ExecuteNonQuery();
                    }

                    sqlStr = "Update ItemHier Set sDate = @sDate";
                    using (SqlCeCommand cmdMast = new SqlCeCommand(sqlStr, conMast))
                    {
                        cmdMast.Parameters.AddWithValue("sDate", sDate);
                        cmdMast.ExecuteNonQuery();
                    }

                    sqlStr = "Update ItemHier Set xDate = @xDate";
                    using (SqlCeCommand cmdMast = new SqlCeCommand(sqlStr, conMast))
                    {
                        // An all-zero field stores null instead of a date. Any other value is
                        // parsed like sDate.
                        if (g2.Equals("00000000"))
                        {
                            cmdMast.Parameters.AddWithValue("xDate", DBNull.Value);
                        }
                        else
                        {
                            string x1;
                            string x2;
                            string x3;
                            x1 = g2.Substring(0, 4);
                            x2 = g2.Substring(4, 2);
                            x3 = g2.Substring(6, 2);
                            int xx = Convert.ToInt16(x1);
                            int xm = Convert.ToInt16(x2);
                            int xd = Convert.ToInt16(x3);
                            DateTime xDate = new DateTime(xx, xm, xd);
                            cmdMast.Parameters.AddWithValue("xDate", xDate);
                        }
                        cmdMast.ExecuteNonQuery();
                    }

                    sqlStr = "Update ItemHier Set cDate = @cDate";
                    using (SqlCeCommand cmdMast = new SqlCeCommand(sqlStr, conMast))
                    {
                        // cDate follows the same rules: all zeros store null, and anything else is
                        // parsed as year, month and day.
                        if (g3.Equals("00000000"))
                        {
                            cmdMast.Parameters.AddWithValue("cDate", DBNull.Value);
                        }
                        else
                        {
                            string c1;
                            string c2;
                            string c3;
                            string cDat;
                            c1 = g3.Substring(0, 4);
                            c2 = g3.Substring(4, 2);
                            c3 = g3.Substring(6, 2);
                            cDat = c1 + c2 + c3;
                            int cx = Convert.ToInt16(c1);
                            int cm = Convert.ToInt16(c2);
                            int cd = Convert.ToInt16(c3);
                            DateTime cDate = new DateTime(cx, cm, cd);
                            cmdMast.Parameters.AddWithValue("cDate", cDate);
                        }
                        cmdMast.ExecuteNonQuery();
                    }

                    // This message appears only after all four updates have run, and the caller
                    // then exits the application.
                    MessageBox.Show("Details updated successfully. Please start ESTA again", "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doUpdate");
            }
            return updated;
        }

        private void txtPayDet_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty text enables Update; the length and key checks happen only on click.
            this.btnUpdate.Enabled = (this.txtPayDet.Text.Length.Equals(0)) ? false : true;
        }
    }
}
