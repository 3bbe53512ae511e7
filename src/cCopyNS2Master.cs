using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// After cAdd2NS has imported user-added (NS) rows into the NS database, doChkNS2Master marks
    /// the rows the rate books already hold (fnd = 1) and doCopyNS2Master copies the others
    /// (fnd = 0) into them. Each DSR of the NS database's DBNames with imported items (the counts
    /// cAdd2NS.initRowsCount resets and the import sets) goes to the rate-book file masterL names
    /// for it. Materials, analysis and locations are handled only for a DSR not starting with "P",
    /// as in the import.
    /// </summary>
    class cCopyNS2Master
    {
        public void doChkNS2Master()
        {
            try
            {
                foreach (string sDSR in getImportedDSRs())
                {
                    string cnsMast = getMasterCns(sDSR);
                    if (cnsMast.Length == 0) continue;
                    using (SqlCeConnection conNS = new SqlCeConnection(GlobalClass.cnsNS))
                    using (SqlCeConnection conMaster = new SqlCeConnection(cnsMast))
                    {
                        conNS.Open();
                        conMaster.Open();
                        markFound(conNS, conMaster, "Items" + sDSR, "ItemID");
                        if (!sDSR.Substring(0, 1).Equals("P"))
                        {
                            markFound(conNS, conMaster, "Materials" + sDSR, "MatID");
                            markFound(conNS, conMaster, "Analysis" + sDSR, "ItemID");
                            markFound(conNS, conMaster, "Locations" + sDSR, "LocName");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doChkNS2Master");
            }
        }

        /// <summary>
        /// Copies the rows with fnd = 0. Locations go through cCopyLocNS2Master, which sets
        /// GlobalClass.DSR to each DSR copied and seeds the new locations' rates through
        /// GlobalClass.cnsDest (set here to the rate book being written); callers restore DSR.
        /// </summary>
        public void doCopyNS2Master()
        {
            try
            {
                foreach (string sDSR in getImportedDSRs())
                {
                    string cnsMast = getMasterCns(sDSR);
                    if (cnsMast.Length == 0) continue;
                    GlobalClass.cnsDest = cnsMast;
                    using (SqlCeConnection conNS = new SqlCeConnection(GlobalClass.cnsNS))
                    using (SqlCeConnection conMaster = new SqlCeConnection(cnsMast))
                    {
                        conNS.Open();
                        conMaster.Open();
                        copyRows(conNS, conMaster, "Items" + sDSR);
                        if (!sDSR.Substring(0, 1).Equals("P"))
                        {
                            copyRows(conNS, conMaster, "Materials" + sDSR);
                            copyRows(conNS, conMaster, "Analysis" + sDSR);

                            cCopyLocNS2Master cLoc = new cCopyLocNS2Master();
                            cLoc.conNS = conNS;
                            cLoc.conMaster = conMaster;
                            cLoc.doCopyLocs(sDSR);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doCopyNS2Master");
            }
        }

        private List<string> getImportedDSRs()
        {
            List<string> dsrs = new List<string>();
            string sql = "Select DSR From DBNames Where Items > 0 Order By DSR";
            using (SqlCeConnection conNS = new SqlCeConnection(GlobalClass.cnsNS))
            using (SqlCeCommand cmd = new SqlCeCommand(sql, conNS))
            {
                conNS.Open();
                using (SqlCeDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        dsrs.Add(rdr["DSR"].ToString());
                    }
                }
            }
            return dsrs;
        }

        private string getMasterCns(string sDSR)
        {
            cDBFileName fn = new cDBFileName();
            string fName = fn.getDBFileName(sDSR);
            if (fName.Length == 0) return "";
            return "Data Source=" + GlobalClass.DBPath + "\\" + fName + ";Persist Security Info=False; Password = " + GlobalClass.dhearu;
        }

        /// <summary>
        /// Sets fnd = 1 on the NS rows of tName whose key the rate book's tName holds.
        /// </summary>
        private void markFound(SqlCeConnection conNS, SqlCeConnection conMaster, string tName, string keyCol)
        {
            List<string> keys = new List<string>();
            using (SqlCeCommand cmd = new SqlCeCommand("Select Distinct " + keyCol + " From " + tName, conMaster))
            using (SqlCeDataReader rdr = cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    keys.Add(rdr[0].ToString());
                }
            }
            using (SqlCeCommand cmd = new SqlCeCommand("Update " + tName + " Set fnd = 1 Where " + keyCol + " = @Key", conNS))
            {
                cmd.Parameters.AddWithValue("Key", "");
                foreach (string key in keys)
                {
                    cmd.Parameters["Key"].Value = key;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Inserts the NS rows of tName with fnd = 0 into the rate book's tName, in the columns both
        /// tables have (ID, the rate book's own numbering, and fnd are left out).
        /// </summary>
        private void copyRows(SqlCeConnection conNS, SqlCeConnection conMaster, string tName)
        {
            List<string> cols = new List<string>();
            using (SqlCeCommand cmd = new SqlCeCommand("Select * From " + tName + " Where 1 = 0", conMaster))
            using (SqlCeDataReader rdr = cmd.ExecuteReader())
            {
                for (int i = 0; i < rdr.FieldCount; i++)
                {
                    cols.Add(rdr.GetName(i));
                }
            }
            using (SqlCeCommand cmdNS = new SqlCeCommand("Select * From " + tName + " Where fnd = 0", conNS))
            using (SqlCeDataReader rdr = cmdNS.ExecuteReader())
            {
                List<string> common = new List<string>();
                for (int i = 0; i < rdr.FieldCount; i++)
                {
                    string c = rdr.GetName(i);
                    if (!c.ToUpper().Equals("ID") && !c.ToUpper().Equals("FND") && cols.Exists(x => x.ToUpper().Equals(c.ToUpper())))
                        common.Add(c);
                }
                string sql = "Insert Into " + tName + " (" + string.Join(", ", common) + ") Values (@" + string.Join(", @", common) + ")";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, conMaster))
                {
                    while (rdr.Read())
                    {
                        cmd.Parameters.Clear();
                        foreach (string c in common)
                        {
                            cmd.Parameters.AddWithValue(c, rdr[c]);
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
