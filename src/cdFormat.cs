/*
 * Manages the settings held in the EstNames table and brings older SQL Server Compact databases up
 * to the current column layout. Some methods run on the shared open connection
 * GlobalClass.cnEstCurrent, and the caller must keep that connection open. Others open and dispose
 * their own connection from the GlobalClass.cnsEstimate connection string. The schema methods
 * ignore every error, so they can be run on any database again and again. The read and save
 * methods instead show a message box on failure and return a default value. None of the EstNames
 * updates have a WHERE clause, so each one writes to every row, while most reads take only the
 * first row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Esta14
{
    /// <summary>
    /// Holds no state of its own, so every method depends only on its arguments and on the
    /// connections and values stored in GlobalClass.
    /// </summary>
    class cdFormat
    {
        /// <summary>
        /// Adds the b21btnITBP column to Branch in the database named by GlobalClass.cnsEstimate,
        /// using a connection it opens and disposes itself. If the column already exists, ALTER
        /// TABLE throws and the empty catch swallows the error, so repeat calls change nothing.
        /// DTMeasColCheck runs the same statement on whatever connection it is given.
        /// </summary>
        public void b21btnITBPColCheck()
        {
            string strCmd = "";
            try
            {
                // NOT NULL with DEFAULT 0 lets the column be added to a table that already has
                // rows, because those rows get 0 instead of breaking the constraint.
                strCmd = "Alter Table Branch Add b21btnITBP bit not null default 0";
                using (SqlCeConnection conn = new SqlCeConnection(GlobalClass.cnsEstimate))
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Brings the database behind conn up to date one column at a time; conn must already be
        /// open, since this method never opens it. Each change has its own try with an empty catch,
        /// so a failure such as an existing column skips only that block and the later blocks still
        /// run. Running the method on a database that is already up to date therefore leaves it
        /// unchanged.
        /// </summary>
        public void DTMeasColCheck(SqlCeConnection conn)
        {
            string strCmd = "";

            // The backfill Update sits in the same try as the ALTER, so it runs only when the
            // column was really added. For example, on a database that already has StateLabel, the
            // ALTER throws and jumps to the catch, and existing values are not overwritten with
            // 'State'.
            try
            {
                strCmd = "Alter Table Branch Add [StateLabel] nvarchar(50) NULL";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
                // Fills only NULL rows, which right after the ALTER means every existing row, so
                // older branches get the label 'State'.
                strCmd = "Update Branch Set [StateLabel] = 'State' Where [StateLabel] Is NULL";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                strCmd = "Alter Table Branch Add [BranchLabel] nvarchar(50) NULL";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
                // Same pattern as StateLabel: existing rows get 'Branch' only on the run that
                // creates the column.
                strCmd = "Update Branch Set [BranchLabel] = 'Branch' Where [BranchLabel] Is NULL";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
            // The same single-character PlusMinus column is added to SubsItems, ExtraItems,
            // EstItems1 and EstItems2 in four separate blocks, so a table that already has it does
            // not stop the others.
            try
            {
                strCmd = "Alter Table SubsItems Add [PlusMinus] nvarchar(1) NULL";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                strCmd = "Alter Table ExtraItems Add [PlusMinus] nvarchar(1) NULL";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                strCmd = "Alter Table EstItems1 Add [PlusMinus] nvarchar(1) NULL";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                strCmd = "Alter Table EstItems2 Add [PlusMinus] nvarchar(1) NULL";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            // Forms and Bills get the same SDOnBillAmt flag in separate blocks, with existing rows
            // set to 0.
            try
            {
                strCmd = "Alter Table Forms Add SDOnBillAmt bit not null default 0";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                strCmd = "Alter Table Bills Add SDOnBillAmt bit not null default 0";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                // Changes the type of an existing column instead of adding one. If the change
                // fails, the column keeps its old type and the method carries on.
                strCmd = "Alter Table EstItems Alter Column HBDescr NText";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                // Same statement as b21btnITBPColCheck, here run on the connection that was passed
                // in.
                strCmd = "Alter Table Branch Add b21btnITBP bit not null default 0";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                // Adds four columns in one statement, so if any of them cannot be added, none of
                // the four are added by this block.
                strCmd = "Alter Table EstItemsQM Add LDet nVarchar(200), BDet nVarchar(200), HDet nVarchar(200), WDet nVarchar(200)";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                strCmd = "Alter Table EstItemsQM Alter Column Descr NText";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                strCmd = "Alter Table EstItemsQM Alter Column NumDet NText";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                // Adds EstNames flags, each defaulting to 0 on existing rows. saveFormat later
                // writes GST18 and GST18onSR from the cFormat, and always writes false to
                // FullStamp and ShowNSasNS.
                strCmd = "Alter Table EstNames Add GST18 bit not null default 0";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                strCmd = "Alter Table EstNames Add GST18onSR bit not null default 0";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                strCmd = "Alter Table EstNames Add ShowNSasNS bit not null default 0";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                // MeasRepNo starts at 0 on existing rows, which is the same value saveFormat
                // always writes.
                strCmd = "Alter Table EstNames Add MeasRepNo int not null default 0";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                strCmd = "Alter Table EstNames Add FullStamp bit not null default 0";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                // The OnMR flag goes to the three add-in tables in separate blocks, with existing
                // rows set to 0.
                strCmd = "Alter Table EstAddIns Add OnMR bit not null default 0";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                strCmd = "Alter Table AgrAddIns Add OnMR bit not null default 0";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                strCmd = "Alter Table JustAddIns Add OnMR bit not null default 0";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                // DT and TK are added as nullable without a default, so existing EstItemsQM rows
                // hold NULL in them.
                strCmd = "Alter Table EstItemsQM Add DT int";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                strCmd = "Alter Table EstItemsQM Add TK bit";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                // Unlike the other integer columns, RoundMeas1 defaults to 2, so existing
                // estimates get 2 until saveFormat writes the value from cFormat.
                strCmd = "Alter Table EstNames Add RoundMeas1 int not null default 2";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                // Adds MeasQ and MeasQR, then copies Qty into both for rows whose GorI equals 5.
                // Rows with any other GorI keep NULL. As with the label columns, the copy runs
                // only when the ALTER succeeds.
                strCmd = "Alter Table EstItems Add MeasQ nvarchar(15), MeasQR nvarchar(15)";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn)) { cmd.ExecuteNonQuery(); }
                strCmd = "Update EstItems Set MeasQ = Qty, MeasQR = Qty Where GorI = 5";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn)) { cmd.ExecuteNonQuery(); }
            }
            catch (Exception)
            {
            }
            try
            {
                // Same add-and-copy step for ExtraItems; the next two blocks repeat it for
                // SubsItems and BillsItems.
                strCmd = "Alter Table ExtraItems Add MeasQ nvarchar(15), MeasQR nvarchar(15)";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn)) { cmd.ExecuteNonQuery(); }
                strCmd = "Update ExtraItems Set MeasQ = Qty, MeasQR = Qty Where GorI = 5";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn)) { cmd.ExecuteNonQuery(); }
            }
            catch (Exception)
            {
            }
            try
            {
                strCmd = "Alter Table SubsItems Add MeasQ nvarchar(15), MeasQR nvarchar(15)";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn)) { cmd.ExecuteNonQuery(); }
                strCmd = "Update SubsItems Set MeasQ = Qty, MeasQR = Qty Where GorI = 5";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn)) { cmd.ExecuteNonQuery(); }
            }
            catch (Exception)
            {
            }
            try
            {
                strCmd = "Alter Table BillsItems Add MeasQ nvarchar(15), MeasQR nvarchar(15)";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn)) { cmd.ExecuteNonQuery(); }
                strCmd = "Update BillsItems Set MeasQ = Qty, MeasQR = Qty Where GorI = 5";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn)) { cmd.ExecuteNonQuery(); }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens its own connection from cns, so it can read the DSR of any estimate file, not only
        /// the current one. It returns the DSR of the first row, or "" when there are no rows or
        /// the read fails. A NULL DSR also comes back as "", because DBNull.ToString returns an
        /// empty string.
        /// </summary>
        public string getDSRInEst(string cns)
        {
            string xDSR = "";
            try
            {
                string strSelect = "Select DSR From EstNames";

                using (SqlCeConnection conn = new SqlCeConnection(cns))
                using (SqlCeCommand cmd = new SqlCeCommand(strSelect, conn))
                {
                    conn.Open();
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        // The break makes this loop read at most one row, so it acts like an if.
                        while (dr.Read())
                        {
                            xDSR = dr["DSR"].ToString();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getDSRInEst");
            }
            return xDSR;
        }

        /// <summary>
        /// Reads EstimteNo through the shared current-estimate connection. ExecuteScalar returns
        /// the first column of the first row. With no rows it returns null, calling ToString on
        /// null throws, and the catch then shows the message and returns "".
        /// </summary>
        public string getEstimteNo()
        {
            string xEstimteNo = "";
            try
            {
                string strSelect = "Select EstimteNo From EstNames";

                using (SqlCeCommand cmd = new SqlCeCommand(strSelect, GlobalClass.cnEstCurrent))
                {
                    xEstimteNo = cmd.ExecuteScalar().ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstimteNo");
            }
            return xEstimteNo;
        }

        /// <summary>
        /// Writes the number into every EstNames row on the shared current connection. A null
        /// argument is stored as an empty string rather than passed on as null.
        /// </summary>
        public void saveEstimteNo(string EstimteNo)
        {
            try
            {
                string strSelect = "Update EstNames Set EstimteNo = @EstimteNo";

                using (SqlCeCommand cmd = new SqlCeCommand(strSelect, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("EstimteNo", EstimteNo ?? "");
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saveEstimteNo");
            }
        }

        /// <summary>
        /// Returns false when Locked is NULL or the read fails. With no rows, ExecuteScalar returns
        /// null, so the Equals call throws, the catch shows the message, and the method returns
        /// false.
        /// </summary>
        public bool lockedEstimate()
        {
            bool xlocked = false;
            try
            {
                string strSelect = "Select Locked From EstNames";
                object objLocked;
                using (SqlCeCommand cmd = new SqlCeCommand(strSelect, GlobalClass.cnEstCurrent))
                {
                    objLocked = cmd.ExecuteScalar() ;
                    // DBNull cannot be converted by Convert.ToBoolean, so it is checked first and
                    // left as false.
                    if (!objLocked.Equals(DBNull.Value))
                    {
                        xlocked = Convert.ToBoolean(objLocked);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "lockedEstimate");
            }
            return xlocked;
        }

        /// <summary>
        /// The integer is written straight into the SQL text. For example, locked = 1 gives "Update
        /// EstNames Set Locked = 1", and lockedEstimate then reads it back as true.
        /// </summary>
        public void lockEstimate(int locked)
        {
            try
            {
                string strUpdate = "Update EstNames Set Locked = " + locked.ToString() ;
                using (SqlCeCommand cmd = new SqlCeCommand(strUpdate, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "UpdateLastBillNo");
            }
        }

        /// <summary>
        /// Loads every EstNames column from the shared current-estimate connection into a new
        /// DataTable. If the query fails, the table is still returned, but it is empty and has no
        /// columns, so callers must check it before reading a row.
        /// </summary>
        public DataTable getFormat()
        {
            DataTable dtExist = new DataTable();
            try
            {
                string strSelect = "SELECT * FROM EstNames";

                using (SqlCeCommand cmd = new SqlCeCommand(strSelect, GlobalClass.cnEstCurrent))
                {
                    using (SqlCeDataReader rdr = cmd.ExecuteReader())
                    {
                        dtExist.Load(rdr);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getFormat");
            }
            return dtExist;
        }

        /// <summary>
        /// Same load as getFormat, but from the database named by GlobalClass.cnsEstimate, using a
        /// connection opened and disposed here.
        /// </summary>
        public DataTable getMastFormat()
        {
            DataTable dtExist = new DataTable();
            try
            {
                string strSelect = "SELECT * FROM EstNames";

                using (SqlCeConnection conn = new SqlCeConnection(GlobalClass.cnsEstimate))
                using (SqlCeCommand cmd = new SqlCeCommand(strSelect, conn))
                {
                    conn.Open();
                    using (SqlCeDataReader rdr = cmd.ExecuteReader())
                    {
                        dtExist.Load(rdr);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getMastFormat");
            }
            return dtExist;
        }

        /// <summary>
        /// Writes the cFormat settings to every EstNames row of the current estimate. Several
        /// column names differ from the properties that feed them: PrintOR takes NoRounding, Hindi
        /// takes NoCarriageAnal, and strCond takes RoundJustAmt. EstId is always set to 1.
        /// </summary>
        public void saveFormat(cFormat pCF)
        {
            try
            {
                string strCmd = "";

                strCmd += "Update EstNames Set EstId = 1, ";
                strCmd += "EstName= @EstName, EstDesc= @EstDesc, ";
                strCmd += "TSNo = @TSNo, AgreeNo = @AgreeNo, SHead = @SHead, TenderType = @TenderType, TenderNo = @TenderNo,";
                strCmd += "Round = @Round, SubEst = @SubEst, PrintOR = @PrintOR, Hindi = @NoCarriageAnal, ItemOrder = @ItemOrder, ";
                strCmd += "strCond = @strCond, abc = @abc, BillDiscOnTotal = @BillDiscOnTotal, RoundMeas = @RoundMeas, RoundMeas1 = @RoundMeas1, FullStamp = @FullStamp, ShowNSasNS = @ShowNSasNS, GST18 = @GST18, GST18onSR = @GST18onSR, MeasRepNo = @MeasRepNo ";

                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("EstName", pCF.EstName);
                    cmd.Parameters.AddWithValue("EstDesc", pCF.EstDesc);
                    cmd.Parameters.AddWithValue("TSNo", pCF.TSNo);
                    cmd.Parameters.AddWithValue("AgreeNo", pCF.AgreeNo);
                    cmd.Parameters.AddWithValue("SHead", pCF.SHead);
                    cmd.Parameters.AddWithValue("TenderType", pCF.TenderType);
                    cmd.Parameters.AddWithValue("TenderNo", pCF.TenderNo);
                    cmd.Parameters.AddWithValue("Round", pCF.Round);
                    // These three booleans are sent as 1 or 0, while GST18 and GST18onSR below are
                    // passed as bool values.
                    cmd.Parameters.AddWithValue("SubEst", pCF.subEst ? 1 : 0);
                    cmd.Parameters.AddWithValue("PrintOR", pCF.NoRounding ? 1 : 0);
                    cmd.Parameters.AddWithValue("NoCarriageAnal", pCF.NoCarriageAnal ? 1 : 0);
                    cmd.Parameters.AddWithValue("ItemOrder", pCF.ItemOrder);
                    cmd.Parameters.AddWithValue("strCond", pCF.RoundJustAmt);
                    cmd.Parameters.AddWithValue("Abc", pCF.Abc);
                    cmd.Parameters.AddWithValue("BillDiscOnTotal", pCF.BillDiscOnTotal);
                    cmd.Parameters.AddWithValue("RoundMeas", pCF.RoundMeas);
                    cmd.Parameters.AddWithValue("RoundMeas1", pCF.RoundMeas1);
                    cmd.Parameters.AddWithValue("GST18", pCF.GST18);
                    cmd.Parameters.AddWithValue("GST18onSR", pCF.GST18onSR);
                    // These three columns get fixed values whatever the cFormat holds, so each
                    // save sets FullStamp and ShowNSasNS to false and MeasRepNo to 0.
                    cmd.Parameters.AddWithValue("FullStamp", false);
                    cmd.Parameters.AddWithValue("ShowNSasNS", false);
                    cmd.Parameters.AddWithValue("MeasRepNo", 0);
                    cmd.ExecuteNonQuery();

                    // A TenderNo of 0 also clears Tenderer. This second statement reuses the same
                    // command with new text. If the first update throws, control jumps to the
                    // catch and this step does not run.
                    if (pCF.TenderNo == 0)
                    {
                        strCmd = "Update EstNames Set Tenderer=''";
                        cmd.CommandText = strCmd;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saveFormat");
            }
        }

        /// <summary>
        /// Saves a subset of the settings to the database named by GlobalClass.cnsEstimate, with
        /// the same property-to-column mapping as saveFormat. Columns not listed here, such as
        /// EstName, TSNo, AgreeNo and the measurement rounding values, keep their current values.
        /// </summary>
        public void saveMasterFormat(cFormat pCF)
        {
            try
            {
                string strCmd = "";
                strCmd += "Update EstNames Set EstId = 1, ";
                strCmd += "SHead = @SHead, TenderType = @TenderType, ";
                strCmd += "Round = @Round,	SubEst = @SubEst, PrintOR = @PrintOR, GST18 = @GST18, GST18onSR = @GST18onSR, Hindi = @NoCarriageAnal, strCond = @strCond, ItemOrder = @ItemOrder ";

                using (SqlCeConnection conn = new SqlCeConnection(GlobalClass.cnsEstimate))
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.Parameters.AddWithValue("SHead", pCF.SHead);
                    cmd.Parameters.AddWithValue("TenderType", pCF.TenderType);
                    cmd.Parameters.AddWithValue("Round", pCF.Round);
                    cmd.Parameters.AddWithValue("SubEst", pCF.subEst ? 1 : 0);
                    cmd.Parameters.AddWithValue("PrintOR", pCF.NoRounding ? 1 : 0);
                    cmd.Parameters.AddWithValue("NoCarriageAnal", pCF.NoCarriageAnal ? 1 : 0);
                    cmd.Parameters.AddWithValue("strCond", pCF.RoundJustAmt);
                    cmd.Parameters.AddWithValue("ItemOrder", pCF.ItemOrder);
                    cmd.Parameters.AddWithValue("GST18", pCF.GST18);
                    cmd.Parameters.AddWithValue("GST18onSR", pCF.GST18onSR);
                    // The connection is opened only after the parameters are added, just before
                    // the single update runs, and the using block closes it afterwards.
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saveMasterFormat");
            }
        }

        /// <summary>
        /// Sets the name and also copies the global GlobalClass.DSR into EstNames, so the DSR must
        /// be set before this is called.
        /// </summary>
        public void updateEstName(string EstName)
        {
            try
            {
                string strCmd = "Update EstNames Set EstName = @EstName, DSR = @DSR";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("EstName", EstName);
                    cmd.Parameters.AddWithValue("DSR", GlobalClass.DSR);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateEstName");
            }
        }
        /// <summary>
        /// Runs three statements in order on the given open connection. First every estaddins sno
        /// goes up by one, then a new row is inserted at sno 1, then every forms row gets the new
        /// GST text and factor. The shift comes first so the inserted row takes the freed first
        /// position. Each call inserts another row. An error stops the remaining statements and
        /// shows the message.
        /// </summary>
        public void updateGst18(SqlCeConnection con)
        {
            try
            {
                string strCmd = "";
                //GST18 in place of GST12
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, con))
                {
                    cmd.CommandText = "update estaddins set sno = sno + 1 "; cmd.ExecuteNonQuery();
                    cmd.CommandText = "insert into estaddins(sno, descr, rate, ctype, onsr) values (1, 'for revised GST @18% in place of 12%', 6.33, -1, 0)";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "update forms set gsttext='18% GST applicable on work contract, by reversible method (multiplying factor 0.2127)' , gstfact = 0.2127";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateGst18");
            }
        }

        /// <summary>
        /// Stores the name in LastEst on every EstNames row of the database named by
        /// GlobalClass.cnsEstimate, where readLastEst reads it back.
        /// </summary>
        public void updateLastEst(string EstName)
        {
            try
            {
                string strCmd = "Update EstNames Set LastEst = @EstName";
                using (SqlCeConnection conn = new SqlCeConnection(GlobalClass.cnsEstimate))
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.Parameters.AddWithValue("EstName", EstName);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateLastEst");
            }
        }

        /// <summary>
        /// Returns "" when the table is empty, the value is NULL, or the read fails.
        /// </summary>
        public string readLastEst()
        {
            string xLastEst = "";
            try
            {
                string strSelect = "Select LastEst From EstNames";

                using (SqlCeConnection conn = new SqlCeConnection(GlobalClass.cnsEstimate))
                using (SqlCeCommand cmd = new SqlCeCommand(strSelect, conn))
                {
                    conn.Open();
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        // Unlike getDSRInEst, this loop has no break, so every row is read and the
                        // value from the last row is the one returned.
                        while (dr.Read())
                        {
                            xLastEst = dr["LastEst"].Equals(DBNull.Value) ? "" : dr["LastEst"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "readLastEst");
            }
            return xLastEst;
        }
    }
}
