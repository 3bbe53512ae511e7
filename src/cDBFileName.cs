/*
 * Reads and adds rows of the DBNames table in the Master database, which maps a DSR to its
 * database file name. Both methods open GlobalClass.cnsMasterL, report any exception in a message
 * box and return a default result instead of throwing.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;


namespace Esta14
{
    class cDBFileName
    {
        /// <summary>
        /// return fileName (like d049s20u1.rsm) given DSR from Master, if not found, return "".
        /// </summary>
        public String getDBFileName(String DSR)
        {
            String fName = "";
            try
            {
                String sql = "Select FileName From DBNames Where DSR = @DSR";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, GlobalClass.cnsMasterL))
                {
                    // A null DSR is sent as an empty string; if several rows match, only the
                    // FileName of the first returned row is used.
                    da.SelectCommand.Parameters.AddWithValue("DSR", DSR ?? "");
                    da.Fill(ds, "DBNames");
                }
                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    fName = dr[0].ToString();
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "getDBFileName"); }
            // Empty when no row matches or the query fails.
            return fName;
        }
        /// <summary>
        /// Insert new estiamte database record to Master,
        /// if DSR does not exists.
        /// </summary>
        public Boolean addDBID(String DSR, String displayName, String mPath, String fileName)
        {
            Boolean success = false;
            try
            {
                String sql = "Select Count(*) dbCnt From DBNames Where DSR = @DSR";
                using (SqlCeConnection connMast = new SqlCeConnection(GlobalClass.cnsMasterL))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, connMast))
                    {
                        connMast.Open();
                        cmd.Parameters.AddWithValue("DSR", DSR);
                        object obj = cmd.ExecuteScalar();
                        // The insert happens only when no row with this DSR exists, so two calls
                        // with the same DSR add one row and the second call returns false.
                        if (Convert.ToInt16(obj.ToString()) <= 0)
                        {
                            sql = "Insert into DBNames(Defa, DSR, DisplayName, Path, UpdtUpto, fileName) " +
                                "Values (0, @DSR, @DisplayName, @Path, '00', @fileName)";
                            // The command is reused, so the DSR parameter added for the count
                            // query also serves the insert; Defa starts at 0 and UpdtUpto at '00'.
                            cmd.CommandText = sql;
                            cmd.Parameters.AddWithValue("DisplayName", displayName);
                            cmd.Parameters.AddWithValue("Path", mPath);
                            cmd.Parameters.AddWithValue("fileName", fileName);
                            cmd.ExecuteNonQuery();
                            success = true;
                        }
                        connMast.Close();
                    }
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "addDBID"); }
            // True only when a row was inserted; an existing DSR or an error gives false.
            return success;
        }
    }
}
