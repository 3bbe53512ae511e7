/*
 * Removes NS data from every estimate database listed in Master. doDelAllNSMaster walks Master's
 * DBNames, points GlobalClass.cnsDest at each listed file with a fixed password, and doDelAllNS
 * then reads that file's own DBNames and clears each of its DSRs over one shared connection. The
 * per-DSR work in delAllNS deletes the rows with SRItem = 0 and, for DSRs not starting with P,
 * also the location and market rate data.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    class cDelAllNS
    {
        private cDBFileName fn = new cDBFileName();
        public void doDelAllNSMaster()
        {
            DataTable dt = getDBNames(GlobalClass.cnsMasterL);
            String DSR, fileName;
            foreach (DataRow dr in dt.Rows)
            {
                DSR = dr["DSR"].ToString();
                fileName = fn.getDBFileName(DSR);
                // GlobalClass.cnsDest must be set before doDelAllNS, which reads it instead of
                // taking a parameter.
                GlobalClass.cnsDest = "Data Source=" + GlobalClass.DBPath + "\\" + fileName +
                    ";Persist Security Info=False; Password = DB_PASSWORD_2";
                doDelAllNS();

            }
        }
        private void doDelAllNS()
        {
            DataTable dt = getDBNames(GlobalClass.cnsDest);
            // One connection serves all DSRs of the file; delAllNS catches its own errors, so the
            // loop still reaches Close when a delete fails.
            SqlCeConnection tconnMast = new SqlCeConnection(GlobalClass.cnsDest);
            tconnMast.Open();
            String DSR;
            // for each DSR
            foreach (DataRow dr in dt.Rows)
            {
                DSR = dr["DSR"].ToString();
                delAllNS(tconnMast, DSR);
            }
            tconnMast.Close();
        }
        /// <summary>
        /// get "Select DSR, DisplayName From DBNames".
        /// </summary>
        /// <param name="cns">GlobalClass.cnsDest</param>
        /// <returns>data table</returns>
        private DataTable getDBNames(String cns)
        {
            DataTable dt = new DataTable();
            try
            {
                String sql = "Select DSR, DisplayName From DBNames";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, cns))
                {
                    da.Fill(ds, "DBNames");
                }
                dt = ds.Tables[0];
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "getDBNames"); }
            // An empty table on failure, so the callers' loops simply do nothing.
            return dt;
        }
        /// <summary>
        /// deletes NS Materials (SRItem=0) along with Itmes and Analysis
        /// For rsm files, it deletes all records in NS tables where DSR = 'NS...'
        /// for the provided connMast
        /// </summary>
        /// <param name="connMast">selected database (cnsDest) or MasterL.</param>
        /// <param name="DSR">NSXXXX</param>
        private void delAllNS(SqlCeConnection connMast, String DSR)
        {
            try
            {
                // Table names are built by appending the DSR; an empty DSR makes the
                // first-character check throw, the catch shows it and that DSR is skipped.
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = connMast;
                // for rsm only. (rsm compressed size can be bigger than MasterL)
                if (!DSR.Substring(0, 1).Equals("P"))
                {
                    // Analysis rows go first because their filter reads the Items rows with SRItem
                    // = 0, which are deleted last; MarketRates go before Locations for the same
                    // reason.
                    cmd.CommandText = "Delete Analysis" + DSR +
                        " Where ItemId In (Select ItemID From Items" + DSR + " Where SRItem = 0)";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "Delete Materials" + DSR + " Where SRItem = 0";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "Delete MarketRates" + DSR +
                        " Where LocId In (Select LocID From Locations" + DSR + ")";
                    cmd.ExecuteNonQuery();
                    // Every Locations row of the DSR is removed, not only those tied to SRItem =
                    // 0.
                    cmd.CommandText = "Delete Locations" + DSR;
                    cmd.ExecuteNonQuery();
                }
                // Runs for every DSR, including those starting with P.
                cmd.CommandText = "Delete Items" + DSR + " Where SRItem = 0";
                cmd.ExecuteNonQuery();
                cmd.Dispose();

            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "addColFnd() " + DSR); }
        }
    }
}
