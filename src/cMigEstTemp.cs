/*
 * Copies column lists between two SQL Server Compact databases. It reads the old database's table
 * names, empties most of the same-named tables in the new database, and then handles every table
 * except Customer and EMailed. For each of those it records the old table's columns in the new
 * database's zTableCols and flags the columns the new table also has. All writes go through the
 * conDest field, so the helpers work only while doMigrateEst holds it open.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cMigEstTemp
    {
        public bool doMigrateEst(string cnsNew, string cnsOld)
        {
            bool bResult = false;

            DataTable dtList = new DataTable();

            try
            {
                // Every helper below writes through this field, so it must be open before any of
                // them runs.
                conDest = new SqlCeConnection(cnsNew);
                conDest.Open();
 
                using (SqlCeConnection con = new SqlCeConnection(cnsOld))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand("Select table_name from information_schema.tables", con))
                    {
                        con.Open();
                        // The names are buffered in dtList so the old connection can close before
                        // the loops, whose adapters open their own connections from the connection
                        // strings.
                        SqlCeDataReader dR = cmd.ExecuteReader();
                        dtList.Load(dR);
                        con.Close();
                    }
                }

                string sName;

                // All deletes finish before any zTableCols row is written. So if zTableCols is
                // among the old tables, its rows in the new database are cleared before being
                // refilled, not after.
                foreach (DataRow dr in dtList.Rows)
                {
                    sName = dr[0].ToString();
                    if (!sName.Equals("Customer") && !sName.Equals("EMailed") &&  !sName.Equals("RepsSigns")
                        && !sName.Equals("Signs") && !sName.Equals("Reps") && !sName.Equals("EstNames")
                        && !sName.Equals("Forms")  && !sName.Equals("History") && !sName.Equals("Branch"))
                    { doDelete(sName); }
                }

                // The insert must come before the check for each table, because chkTableCols only
                // updates rows that insTableCols has written.
                foreach (DataRow dr in dtList.Rows)
                {
                    sName = dr[0].ToString();
                    if (!sName.Equals("Customer") && !sName.Equals("EMailed"))
                    { insTableCols(sName, cnsOld); chkTableCols(sName, cnsNew); }
                }

                // The catch rethrows, so the method either returns true or throws; it never
                // returns false.
                bResult = true;

                conDest.Close();

            }
            catch (Exception ex) { throw ex; }

            return bResult;
        }

        SqlCeConnection conDest = new SqlCeConnection();

        void doDelete(string tableName)
        {
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = conDest;
                cmd.CommandText = "Delete " + tableName;
                cmd.ExecuteNonQuery();
            }
        }

        void insTableCols(string tableName, string cnsOld)
        {
            DataSet ds = new DataSet();

            SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM " + tableName, cnsOld);
            // Fill loads every row, but only the column names of the result are used.
            da.Fill(ds, tableName);

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                string sColName;

                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    sColName = dc.ColumnName;
                    cmd.Connection = conDest;
                    cmd.CommandText = "Insert Into zTableCols(TName, ColName) Values (@TName, @ColName)";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@TName", tableName);
                    cmd.Parameters.AddWithValue("@ColName", sColName);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        void chkTableCols(string tableName, string cnsNew)
        {
            DataSet ds = new DataSet();

            // If the table does not exist in the new database, this query throws and the migration
            // stops with that exception.
            SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM " + tableName, cnsNew);
            new SqlCeCommandBuilder(da);
            da.Fill(ds, tableName);

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                string sColName;

                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    sColName = dc.ColumnName;
                    cmd.Connection = conDest;
                    // Only rows whose table and column names match are flagged. Old columns with
                    // no same-named column in the new table do not get Fnd set to 1 here.
                    cmd.CommandText = "Update zTableCols Set Fnd = 1 Where TName = @TName And ColName = @ColName";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@TName", tableName);
                    cmd.Parameters.AddWithValue("@ColName", sColName);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
