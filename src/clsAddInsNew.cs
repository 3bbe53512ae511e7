/*
 * Maintains the add-in rows of table EstAddIns, inserting, updating, deleting, listing and
 * counting them in either the master estimate database or the current estimate. The bMasterFormat
 * flag picks the target. True opens the shared field con on GlobalClass.cnsEstimate and closes it
 * afterwards; false points con at GlobalClass.cnEstCurrent and leaves it open. Each add-in stores
 * either a fixed Amount when Rate is 0, or a rate with Amount 0, and the public write methods
 * enforce that split. Errors are shown in a message box and not rethrown, so callers get nothing
 * back but default values.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class clsAddInsNew
    {
        /// <summary>
        /// Inserts a complete add-in row, including the SR and All amount columns, on the given
        /// connection. A zero Rate marks a fixed-sum add-in: OnSR and OnMR are forced false and
        /// Amount takes SRAmount, while any other Rate stores Amount 0. For example, Rate 0 with
        /// SRAmount 1500 stores Amount 1500, while Rate 12.5 stores Amount 0 whatever SRAmount is.
        /// </summary>
        private void aaddAddIn(int SNO, string Descr, double Rate, double SRAmount, double SRTotal, double AllAmount, double AllTotal, bool OnSR, int Round, int cType, SqlCeConnection con, bool OnMR)
        {
            try
            {
                bool OnSR1 = OnSR;
                if (Rate == 0) { OnSR1 = false; }
                bool OnMR1 = OnMR;
                if (Rate == 0) { OnMR1 = false; }
                string cmdText; cmdText = "";
                cmdText = cmdText + "INSERT INTO EstAddIns(";
                cmdText = cmdText + "SNo,   Descr,  Rate,  Amount,  SRAmount,  SRTotal,  AllAmount,  AllTotal, OnSR, [Round], cType, OnMR) ";
                cmdText = cmdText + "VALUES(";
                cmdText = cmdText + "@SNo, @Descr, @Rate, @Amount, @SRAmount, @SRTotal, @AllAmount, @AllTotal, @OnSR, @Round, @cType, @OnMR)";
                using (SqlCeCommand cmd = new SqlCeCommand(cmdText, con))
                {
                    cmd.Parameters.AddWithValue("@SNo", SNO);
                    cmd.Parameters.AddWithValue("@Descr", Descr);
                    cmd.Parameters.AddWithValue("@Rate", Rate);
                    if ((Rate.Equals(0)))
                    {
                        cmd.Parameters.AddWithValue("@Amount", SRAmount);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@Amount", 0);
                    }
                    cmd.Parameters.AddWithValue("@SRAmount", SRAmount);
                    cmd.Parameters.AddWithValue("@SRTotal", SRTotal);
                    cmd.Parameters.AddWithValue("@AllAmount", AllAmount);
                    cmd.Parameters.AddWithValue("@AllTotal", AllTotal);
                    cmd.Parameters.AddWithValue("@OnSR", OnSR1);
                    cmd.Parameters.AddWithValue("@Round", Round);
                    cmd.Parameters.AddWithValue("@cType", cType);
                    cmd.Parameters.AddWithValue("@OnMR", OnMR1);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addCompany");
            }
        }

        /// <summary>
        /// Connection shared by the methods below. In master mode its ConnectionString is set, and
        /// it is opened and closed within the call. Otherwise it is replaced by
        /// GlobalClass.cnEstCurrent and keeps referring to that object afterwards.
        /// </summary>
        SqlCeConnection con = new SqlCeConnection();
        
        /// <summary>
        /// Appends an add-in with the next serial number. OnSR and OnMR are stored as given, and no
        /// Round value is supplied here.
        /// </summary>
        public void addAddInRateAmt(string Descr, double Rate, bool OnSR, double Amount, int cType, bool bMasterFormat, bool OnMR)
        {
            try
            {

                if (bMasterFormat)
                {
                    con.ConnectionString = GlobalClass.cnsEstimate;
                    con.Open();
                }
                else
                {
                    con = GlobalClass.cnEstCurrent;
                }

                // Insert
                object objScalarValue;
                string cmdText;

                // Max returns DBNull on an empty table, which gives lSNO 0 and a first SNO of 1;
                // if the highest SNO is 7, the new row gets 8. The value passes through
                // Convert.ToInt16, so a maximum above 32767 throws and ends in the message box.
                cmdText = "Select Max(SNO) NextID From EstAddIns";
                using (SqlCeCommand cmd = new SqlCeCommand(cmdText, con))
                {
                    objScalarValue = cmd.ExecuteScalar();
                }
                int lSNO;
                if (!(objScalarValue.Equals(DBNull.Value)))
                {
                    lSNO = Convert.ToInt16(objScalarValue.ToString());
                }
                else
                {lSNO = 0;}
                
                int SNO; SNO = lSNO; SNO = SNO + 1;

                cmdText = "INSERT INTO EstAddIns(SNo, Descr, Rate, OnSR, Amount, cType, OnMR) VALUES (@SNo, @Descr, @Rate, @OnSR, @Amount, @cType, @OnMR)";
                using (SqlCeCommand cmd = new SqlCeCommand(cmdText, con))
                {
                    cmd.Parameters.AddWithValue("@SNo", SNO);
                    cmd.Parameters.AddWithValue("@Descr", Descr);
                    cmd.Parameters.AddWithValue("@Rate", Rate);
                    cmd.Parameters.AddWithValue("@OnSR", OnSR);
                    cmd.Parameters.AddWithValue("@cType", cType);
                    // Same split as in aaddAddIn: Amount is kept only when Rate is 0, and is
                    // stored as 0 otherwise.
                    if (Rate.Equals(0))
                    {
                        cmd.Parameters.AddWithValue("@Amount", Amount);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@Amount", 0);
                    }
                    cmd.Parameters.AddWithValue("@OnMR", OnMR);
                    cmd.ExecuteNonQuery();
                }

                if (bMasterFormat)
                {
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addAddInRate");
            }
        }
        
        /// <summary>
        /// Rewrites every editable column of the row with the given RNo. If no row matches, the
        /// table is left unchanged and no error is raised.
        /// </summary>
        public void updAddInRateAmt(int RNO, int SNO, string Descr, double Rate, bool OnSR, double Amount, int Round, int cType, bool bMasterFormat, bool OnMR)
        {
            try
            {
                string cmdText;
                cmdText = "Update EstAddIns Set SNo = @SNo, Descr = @Descr, Rate = @Rate, OnSR = @OnSR, [Round] = @Round, Amount = @Amount, cType = @cType, OnMR = @OnMR Where RNo = @RNo";

                if (bMasterFormat)
                {
                    con.ConnectionString = GlobalClass.cnsEstimate;
                    con.Open();
                }
                else
                {
                    con = GlobalClass.cnEstCurrent;
                }

                // Update
                using (SqlCeCommand cmd1 = new SqlCeCommand(cmdText, con))
                {
                    cmd1.Parameters.AddWithValue("@RNo", RNO);
                    cmd1.Parameters.AddWithValue("@SNo", SNO);
                    cmd1.Parameters.AddWithValue("@Descr", Descr);
                    cmd1.Parameters.AddWithValue("@Rate", Rate);
                    cmd1.Parameters.AddWithValue("@cType", cType);
                    // A zero Rate makes this a fixed-sum add-in, so OnSR and OnMR are cleared and
                    // Round is set to 2 whatever was passed. Otherwise Amount is cleared and the
                    // caller's flags and Round are kept.
                    if (Rate.Equals(0))
                    {
                        cmd1.Parameters.AddWithValue("@Amount", Amount);
                        cmd1.Parameters.AddWithValue("@OnSR", false);
                        cmd1.Parameters.AddWithValue("@OnMR", false);
                        cmd1.Parameters.AddWithValue("@Round", 2);
                    }
                    else
                    {
                        cmd1.Parameters.AddWithValue("@Amount", 0);
                        cmd1.Parameters.AddWithValue("@OnSR", OnSR);
                        cmd1.Parameters.AddWithValue("@Round", Round);
                        cmd1.Parameters.AddWithValue("@OnMR", OnMR);
                    }
                    cmd1.ExecuteNonQuery();
                }
                if (bMasterFormat)
                {
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updAddInRateAmt");
            }
        }

        /// <summary>
        /// Removes the row with the given RNo; an RNo that matches nothing deletes nothing and
        /// raises no error.
        /// </summary>
        public void delAddInRateAmt(long RNO, bool bMasterFormat)
        {
            try
            {
                string cmdText;
                cmdText = "DELETE EstAddIns Where RNo = @RNo ";

                if (bMasterFormat)
                {
                    con.ConnectionString = GlobalClass.cnsEstimate;
                    con.Open();
                }
                else
                {
                    con = GlobalClass.cnEstCurrent;
                }

                // Delete
                using (SqlCeCommand cmd1 = new SqlCeCommand(cmdText, con))
                {
                    cmd1.Parameters.AddWithValue("@RNo", RNO);
                    cmd1.ExecuteNonQuery();
                }

                if (bMasterFormat)
                {
                    con.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "delAddInRateAmt");
            }
        }

        /// <summary>
        /// Returns all add-ins ordered by cType and then SNo. The adapter is given a connection
        /// string, so it opens and closes its own connection and leaves the field con alone. On
        /// failure an empty DataTable is returned.
        /// </summary>
        public DataTable getAddIns(bool bMasterFormat)
        {
            DataTable tableAddIns = new DataTable();
            try
            {
                // Master and Current Databases
                DataSet dataSetAddins = new DataSet();
                string cmdText = "Select RNo, SNo, Descr, Rate, OnSR, [Round], Amount, cType, OnMR From EstAddIns Order By cType, SNo";
                string sCon = GlobalClass.cnsEstCurrent;
                if (bMasterFormat)
                {
                    sCon = GlobalClass.cnsEstimate;
                }
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmdText, sCon))
                {
                    da.Fill(dataSetAddins, "EstAddIns"); 
                }
                tableAddIns = dataSetAddins.Tables[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getAddIns");
            }
            return tableAddIns;
        }

        /// <summary>
        /// Counts the add-in rows in the chosen database. Any failure is reported and 0 is
        /// returned, so a result of 0 alone does not prove the table is empty.
        /// </summary>
        public long getAddInsCnt(bool bMasterFormat)
        {
            long lCnt = 0;
            try
            {
                object objScalarValue;
                string cmdText;
                cmdText = "Select Count(*) Cnt From EstAddIns";

                if (bMasterFormat)
                {
                    con.ConnectionString = GlobalClass.cnsEstimate;
                    con.Open();
                }
                else
                {
                    con = GlobalClass.cnEstCurrent;
                }

                using (SqlCeCommand cmd = new SqlCeCommand(cmdText, con))
                {
                    objScalarValue = cmd.ExecuteScalar();
                    if (!(objScalarValue.Equals(DBNull.Value)))
                    {
                        // The count is converted to int and then widened into the long result.
                        lCnt = Convert.ToInt32(objScalarValue);
                    }
                }

                if (bMasterFormat)
                {
                    con.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getAddInsCnt");
            }
            return lCnt;
        }
    }
}
