using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Upgrades an estimate of an older version: tries which password opens a file, and copies
    /// the old file's data into a fresh template.
    /// </summary>
    class cMigrateEst
    {
        /// <summary>
        /// The fresh template sDest is made ready by cMigEstTemp (tables emptied, the columns of
        /// the old tables recorded in zTableCols, Fnd set where the new table has them too); then
        /// the found columns of each old table are copied. Tables that kept their template rows
        /// (EstNames, Forms, Branch, ...) get the old values written over them; the others get
        /// the old rows inserted.
        /// </summary>
        public void doMigrateEst(string sDest, string sSour, bool isEsta18)
        {
            try
            {
                cMigEstTemp mt = new cMigEstTemp();
                mt.doMigrateEst(sDest, sSour);

                using (SqlCeConnection conDest = new SqlCeConnection(sDest))
                using (SqlCeConnection conSour = new SqlCeConnection(sSour))
                {
                    conDest.Open();
                    conSour.Open();

                    DataTable dtCols = new DataTable();
                    using (SqlCeCommand cmd = new SqlCeCommand("Select TName, ColName From zTableCols Where Fnd = 1 Order By TName", conDest))
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        dtCols.Load(dr);
                    }

                    Dictionary<string, List<string>> tables = new Dictionary<string, List<string>>();
                    foreach (DataRow dr in dtCols.Rows)
                    {
                        string tName = dr["TName"].ToString();
                        if (tName.Equals("zTableCols")) { continue; }
                        if (!tables.ContainsKey(tName)) { tables.Add(tName, new List<string>()); }
                        tables[tName].Add(dr["ColName"].ToString());
                    }

                    foreach (KeyValuePair<string, List<string>> t in tables)
                    {
                        copyTable(t.Key, t.Value, conSour, conDest);
                    }
                    conSour.Close();
                    conDest.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doMigrateEst");
            }
        }

        private void copyTable(string tName, List<string> cols, SqlCeConnection conSour, SqlCeConnection conDest)
        {
            string colList = "[" + string.Join("], [", cols.ToArray()) + "]";
            DataTable dtSour = new DataTable();
            using (SqlCeCommand cmd = new SqlCeCommand("Select " + colList + " From " + tName, conSour))
            using (SqlCeDataReader dr = cmd.ExecuteReader())
            {
                dtSour.Load(dr);
            }
            if (dtSour.Rows.Count == 0) { return; }

            object kept;
            using (SqlCeCommand cmd = new SqlCeCommand("Select Count(*) From " + tName, conDest))
            {
                kept = cmd.ExecuteScalar();
            }

            string strCmd;
            DataRowCollection rows = dtSour.Rows;
            if (Convert.ToInt32(kept) > 0)
            {
                // A table that kept its template row takes the values of the old row.
                List<string> sets = new List<string>();
                for (int i = 0; i < cols.Count; i++) { sets.Add("[" + cols[i] + "] = @p" + i); }
                strCmd = "Update " + tName + " Set " + string.Join(", ", sets.ToArray());
                writeRow(strCmd, rows[0], cols.Count, conDest);
            }
            else
            {
                List<string> pars = new List<string>();
                for (int i = 0; i < cols.Count; i++) { pars.Add("@p" + i); }
                strCmd = "Insert Into " + tName + " (" + colList + ") Values (" + string.Join(", ", pars.ToArray()) + ")";
                foreach (DataRow row in rows)
                {
                    writeRow(strCmd, row, cols.Count, conDest);
                }
            }
        }

        private void writeRow(string strCmd, DataRow row, int nCols, SqlCeConnection conDest)
        {
            using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conDest))
            {
                for (int i = 0; i < nCols; i++)
                {
                    cmd.Parameters.AddWithValue("p" + i, row[i]);
                }
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// True when the file opens with this password; a wrong password, a missing file or a
        /// file that is no database gives false.
        /// </summary>
        public bool openedWithPw(string fileName, string password)
        {
            bool okToOpen = false;
            string cns = "Data Source=" + fileName + ";Persist Security Info=False; Password = " + password;
            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(cns))
                {
                    conn.Open();
                }
                okToOpen = true;
            }
            catch (Exception)
            {
                // invalid password or invalid file type.
            }
            return okToOpen;
        }
    }
}
