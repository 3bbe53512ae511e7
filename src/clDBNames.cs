/*
 * Reads and maintains the DBNames catalog and a few per-DSR master tables in SQL Server Compact
 * databases. Apart from getDBCount, which uses the caller's open connection, each method works on
 * its own connection built from a GlobalClass connection string (cnsMaster, cnsMasterL,
 * cnsEstimate, or one assembled from GlobalClass.DBPath). Most methods catch their exceptions,
 * show the message in a message box and return a default such as an empty string, "0" or an empty
 * DataTable. getDBNames runs two schema and ordering updates before reading the list. The Analysis
 * and Materials table names are completed with GlobalClass.DSR.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data;

namespace Esta14
{
    class clDBNames
    {
        /// <summary>
        /// The caller's connection must already be open. Returns the row count of DBNames as a
        /// string, or "0" after showing the error.
        /// </summary>
        private string getDBCount(SqlCeConnection conn)
        {
            string sDBCount = "0";
            try
            {
                string sql;
                sql = "Select Count(*) DBCnt From DBNames";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, conn))
                {
                    sDBCount = cmd.ExecuteScalar().ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getDBCount");
            }
            return sDBCount;
        }

        /// <summary>
        /// ExecuteScalar returns the first column of the first row, or null when Author has no
        /// rows. In that case ToString throws, and the method shows the message and returns an
        /// empty string.
        /// </summary>
        public string getAuthor()
        {
            string output = "";
            try
            {
                string sql;
                sql = "Select AName From Author";
                using (SqlCeConnection conn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, conn))
                    {
                        conn.Open();
                        output = cmd.ExecuteScalar().ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getAuthor");
            }
            return output;
        }

        /// <summary>
        /// Moves every row of ItemID in Analysis plus GlobalClass.DSR from one offset number to
        /// another. The offsets arrive as strings and are parsed with int.Parse, so a non-numeric
        /// value throws before the connection opens and is only reported. A null ItemID is sent as
        /// an empty string.
        /// </summary>
        public void UpdateOffsetNoAnal(string ItemID, string fromOffSet, string toOffSet)
        {
            try
            {
                string sql = "Update Analysis" + GlobalClass.DSR;
                sql = sql + " Set OffSetNo = @toOffSet";
                sql = sql + " Where ItemId = @ItemID";
                sql = sql + " And OffsetNo = @fromOffSet";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                    {
                        cmd.Parameters.AddWithValue("toOffSet", int.Parse(toOffSet));
                        cmd.Parameters.AddWithValue("ItemID", ItemID ?? string.Empty);
                        cmd.Parameters.AddWithValue("fromOffSet", int.Parse(fromOffSet));
                        cn.Open();
                        cmd.ExecuteNonQuery();
                        cn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "UpdateOffsetNoAnal");
            }
        }

        /// <summary>
        /// Opens the estimate database and hands the open connection to cdFormat.DTMeasColCheck.
        /// There is no catch here, so any exception reaches the caller, while using still disposes
        /// the connection.
        /// </summary>
        public void doAddComplCert()
        {
            cdFormat cobj = new cdFormat();
            using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsEstimate))
            {
                cn.Open();
                cobj.DTMeasColCheck(cn);
                cn.Close();
            }
        }

        /// <summary>
        /// Returns Path for the given DSR from the cnsMasterL database. With no matching row,
        /// ExecuteScalar yields null and ToString throws, so an empty string comes back after the
        /// message.
        /// </summary>
        public string getEstPath(string mDSR)
        {
            string EstPath = "";
            try
            {
                string sql = "Select Path From DBNames Where DSR = @DSR";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMasterL))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                    {
                        cmd.Parameters.AddWithValue("DSR", mDSR);
                        cn.Open();
                        EstPath = cmd.ExecuteScalar().ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getEstPath");
            }
            return EstPath;
        }

        public DataTable getDBNames()
        {
            DataTable dt = new DataTable();
            try
            {
                // Both updates run before the read because the ORDER BY below needs the SNo column
                // that updateDBNAMES adds and the numbers that updateDBNAMES1 assigns.
                updateDBNAMES();
                updateDBNAMES1();
                // This connection string is built from GlobalClass.DBPath and the masterL file
                // name, rather than taken from cnsMasterL as in the two updates.
                var cString = "Data Source=" + GlobalClass.DBPath + "\\masterL" +
                    ";Persist Security Info=False; Password =" + GlobalClass.dhearu;
                string sql;
                // Rows with a higher Defa come first, and ties are ordered by ascending SNo.
                sql = "Select DSR, DisplayName From DBNames Order By Defa desc, SNo";
                using (SqlCeConnection conn = new SqlCeConnection(cString))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, conn))
                    {
                        conn.Open();
                        using (SqlCeDataReader dr = cmd.ExecuteReader())
                        {
                            // On an error, the DataTable created at the start is still returned
                            // after the message.
                            dt.Load(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getDBNames");
            }
            return dt;
        }

        /// <summary>
        /// Runs on every getDBNames call and sets fixed SNo values for three DSR codes; a code that
        /// is not present matches no row. It needs the SNo column to exist already. Otherwise the
        /// first update fails, the message is shown and the other two are skipped.
        /// </summary>
        private void updateDBNAMES1()
        {
            try
            {
                string sql = "";
                using (SqlCeConnection conn = new SqlCeConnection(GlobalClass.cnsMasterL))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, conn))
                    {
                        conn.Open();
                        cmd.CommandText = "Update DBNAMES Set SNo = 14 Where DSR = 'P2019'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update DBNAMES Set SNo = 15 Where DSR = 'P2012'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update DBNAMES Set SNo = 16 Where DSR = 'P2007'";
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateDBNAMES1()");
            }
        }

        private void updateDBNAMES()
        {
            try
            {
                // Counts the SNo column in information_schema; zero means DBNAMES still lacks the
                // ordering columns.
                string sql = "select count(*) a from information_schema.columns where table_name='DBNAMES' and column_name='SNo'";
                using (SqlCeConnection conn = new SqlCeConnection(GlobalClass.cnsMasterL))
                {
                    using(SqlCeCommand cmd = new SqlCeCommand(sql, conn))
                    {
                        conn.Open();
                        Object val = cmd.ExecuteScalar();
                        if (Convert.ToInt16(val.ToString()) <= 0)
                        {
                            // Both columns are added together with default 1, so existing rows
                            // start with SNo 1 and ShowDSR 1 until the updates below renumber the
                            // listed codes.
                            sql = "Alter Table DBNAMES Add " +
                                "SNo smallint not null default 1, " +
                                "ShowDSR  bit not null default 1 ";
                            cmd.CommandText = sql;
                            cmd.ExecuteNonQuery();

                            // Each listed DSR code gets a fixed SNo from 1 to 13, and rows for
                            // other codes keep the default 1. Once the column exists, this whole
                            // block is skipped on later calls.
                            cmd.CommandText = "Update DBNAMES Set SNo = 01 Where DSR = 'C2018'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "Update DBNAMES Set SNo = 02 Where DSR = 'C2016'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "Update DBNAMES Set SNo = 03 Where DSR = 'C2014'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "Update DBNAMES Set SNo = 04 Where DSR = 'C2013'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "Update DBNAMES Set SNo = 05 Where DSR = 'C2012'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "Update DBNAMES Set SNo = 06 Where DSR = 'C2007'";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "Update DBNAMES Set SNo = 07 Where DSR = 'E2018'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "Update DBNAMES Set SNo = 08 Where DSR = 'E2016'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "Update DBNAMES Set SNo = 09 Where DSR = 'E2014'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "Update DBNAMES Set SNo = 10 Where DSR = 'E2013'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "Update DBNAMES Set SNo = 11 Where DSR = 'E2012'";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "Update DBNAMES Set SNo = 12 Where DSR = 'E2007'";
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = "Update DBNAMES Set SNo = 13 Where DSR = 'H2018'";
                            cmd.ExecuteNonQuery();
                        }
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateDBNAMES()");
            }
        }

        /// <summary>
        /// Reads UpdtUpto through cnsMaster, not cnsMasterL as getEstPath does. A NULL value comes
        /// back as DBNull, whose ToString is an empty string. A missing row gives null and ends in
        /// the catch, which also returns an empty string.
        /// </summary>
        public string getUpdtUpto(string mDSR)
        {
            string UpdtUpto = "";
            try
            {
                string sql = "Select UpdtUpto From DBNames Where DSR = @DSR";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                    {
                        cmd.Parameters.AddWithValue("DSR", mDSR);
                        cn.Open();
                        UpdtUpto = cmd.ExecuteScalar().ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getUpdtUpto");
            }
            return UpdtUpto;
        }

        /// <summary>
        /// The data adapter opens and closes its own connection from the connection string. With no
        /// matching row, the method returns an empty string without any message; otherwise it takes
        /// the first column of the first row. A null DSR is sent as an empty string.
        /// </summary>
        public string getDBFileName(string DSR)
        {
            string DBFileName = "";
            try
            {
                string sql;
                sql = "Select FileName From DBNames Where DSR = @DSR";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter dr = new SqlCeDataAdapter(sql, GlobalClass.cnsMasterL))
                {
                    dr.SelectCommand.Parameters.AddWithValue("DSR", DSR ?? string.Empty);
                    dr.Fill(ds, "DBNames");
                }

                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    DataRow dRow = dt.Rows[0];
                    DBFileName = dRow[0].ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getDBFileName");
            }
            return DBFileName;
        }

        /// <summary>
        /// Stores a null UpdtUpto as an empty string. A DSR with no row updates nothing and raises
        /// no error.
        /// </summary>
        public void saveUpdtUpto(string mDSR, string UpdtUpto)
        {
            try
            {
                string sql = "Update DBNames Set UpdtUpto = @UpdtUpto Where DSR = @DSR";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                    {
                        cmd.Parameters.AddWithValue("UpdtUpto", UpdtUpto ?? string.Empty);
                        cmd.Parameters.AddWithValue("DSR", mDSR);
                        cn.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saveUpdtUpto");
            }
        }

        public void addMat0084()
        {
            try
            {
                // Counts rows with MatID 0084 in Materials plus GlobalClass.DSR, so the insert
                // below runs only when none exist. The method can therefore be called repeatedly
                // without duplicating the row.
                string sql = "Select count(*) a From Materials" + GlobalClass.DSR + " Where MatID = '0084'";
                using (SqlCeConnection cn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                    {
                        cn.Open();
                        Object val = cmd.ExecuteScalar();
                        Int16 val1 = Convert.ToInt16(val);
                        if (val1 <= 0)
                        {
                            sql = "";
                            sql = sql + "Insert into Materials" + GlobalClass.DSR + "(";
                            sql = sql + "MatID, MatName,                    NUnit, Unit, Price, NAUnit, ForPurchase, Type, SRItem, Cat) Values ";
                            sql = sql + "('0084', 'Hire Charges Of Truck',  1,     'day', 1460,   1,      1,           1,    1,     '1')";
                            cmd.CommandText = sql;
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "addMat0084");
            }
        }

    }
}
