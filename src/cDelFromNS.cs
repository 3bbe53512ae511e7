/*
 * Empties the NS database named by GlobalClass.cnsNS before it is reloaded: every table except
 * DBNames loses all its rows, then the DBID column of MATERIALSE2018 is dropped if present. Errors
 * are reported in a message box, not thrown.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    class cDelFromNS
    {
        /// <summary>
        /// delete previous data.
        /// for GlobalClass.cnsNS only.
        /// </summary>
        public void doInitNS()
        {
            try
            {
                // delete existing data.
                // get all table names, exclude DBNames
                String sql = "SELECT table_name FROM information_schema.tables";
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, GlobalClass.cnsNS))
                {
                    da.Fill(ds);
                }
                // The table list comes from information_schema, so any table in NS is cleared
                // without listing it in code.
                dt = ds.Tables[0];
                using (SqlCeConnection conn = new SqlCeConnection(GlobalClass.cnsNS))
                {
                    using (SqlCeCommand cmd1 = new SqlCeCommand(sql, conn))
                    {
                        conn.Open();
                        String tblName = "";
                        foreach (DataRow dr in dt.Rows)
                        {
                            tblName = dr[0].ToString();
                            // The name check ignores case; DBNames keeps its rows.
                            if (!tblName.ToUpper().Equals("DBNAMES"))
                            {
                                // Deleting all rows keeps the table structure for the next import.
                                cmd1.CommandText = "Delete " + tblName;
                                cmd1.ExecuteNonQuery();
                            }
                        }
                        // estimate 2018
                        try
                        {
                            // Fails when the column does not exist; that error is ignored so
                            // repeated runs still finish.
                            cmd1.CommandText = "ALTER TABLE MATERIALSE2018 DROP COLUMN DBID";
                            cmd1.ExecuteNonQuery();
                        }
                        catch (Exception)
                        { }
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "getDBNames"); }

        }

    }
}
