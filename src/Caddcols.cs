/*
 * Adds columns to tables in SQL Server CE databases, with one table set for each DSR value read
 * from a DBNames table. doAddColMissing reads DSR values from the database at
 * GlobalClass.cnsMasterL and maps each to a file name. It points the shared GlobalClass.cnsDest at
 * that file and runs ColMissing, which reads that file's own DBNames. For every DSR found there,
 * ColMissing adds the MarketRates pricing columns and drops ItemHier's DBID over one open
 * connection. doAddColFnd does the same column addition for the GlobalClass.cnsNS database and
 * also adds an fnd flag to four tables. Each ALTER runs in its own try, so an error on one
 * statement is swallowed and the rest still run.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cAddCols
    {
        /// <summary>
        /// Maps a DSR value to a database file name for doAddColMissing.
        /// </summary>
        cDBFileName fn = new cDBFileName();

        public void doAddColMissing()
        {
            DataTable dtDBNames = getDBNames(GlobalClass.cnsMasterL);
            foreach (DataRow dr in dtDBNames.Rows)
            {
                string DSR = dr["DSR"].ToString();
                string fileName = fn.getDBFileName(DSR);
                // The connection string is built from GlobalClass.DBPath and the file name and
                // stored in the shared GlobalClass.cnsDest, which ColMissing reads. It must be set
                // before that call, and each pass overwrites it, so after the loop it points at
                // the last file.
                GlobalClass.cnsDest = "Data Source=" + GlobalClass.DBPath + "\\" + fileName + ";Persist Security Info=False; Password = " + GlobalClass.dhearu;
                ColMissing();
            }

        }
        private void ColMissing()
        {
            // DBNames is read from the destination file, not the master list, so the DSR suffixes
            // used below are the ones that file holds.
            DataTable dtDBNames = getDBNames(GlobalClass.cnsDest);
            SqlCeConnection connMast = new SqlCeConnection(GlobalClass.cnsDest);
            connMast.Open();
            foreach (DataRow dr in dtDBNames.Rows)
            {
                string DSR = dr["DSR"].ToString();
                addColMissing(connMast, DSR);
                dropColDBID(connMast, DSR);
            }
            connMast.Close();
        }
        public void doAddColFnd()
        {
            // Reads the DSR list from cnsNS and applies addColFnd for each value over a single
            // connection, which is opened here and closed after the loop.
            DataTable dtDBNames = getDBNames(GlobalClass.cnsNS);
            SqlCeConnection connMast = new SqlCeConnection(GlobalClass.cnsNS);
            connMast.Open();
            foreach (DataRow dr in dtDBNames.Rows)
            {
                string DSR = dr["DSR"].ToString();
                addColFnd(connMast, DSR);
            }
            connMast.Close();
        }
        /// <summary>
        /// Fills a DataTable with DSR and DisplayName from DBNames at the given connection string.
        /// On any error it shows a message box and returns the empty table created up front, so the
        /// callers' loops run zero times.
        /// </summary>
        private DataTable getDBNames(string cns)
        {
            DataTable dtDBNames = new DataTable();
            try
            {
                string q = "Select DSR, DisplayName From DBNames";
                DataSet DSDBNames = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(q, cns))
                {
                    da.Fill(DSDBNames, "DBNames");
                }
                dtDBNames = DSDBNames.Tables[0];
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "getDBNames"); }
            return dtDBNames;
        }
        private void addColFnd(SqlCeConnection connNS, string DSR)
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = connNS;
                // Each ALTER is wrapped separately so a failure on one table does not stop the
                // others. The outer catch only sees errors raised outside these inner blocks.
                cmd.CommandText = "Alter Table Items" + DSR + " Add fnd bit Not Null Default 0";
                try { cmd.ExecuteNonQuery(); } catch (Exception) { }
                cmd.CommandText = "Alter Table Materials" + DSR + " Add fnd bit Not Null Default 0";
                try { cmd.ExecuteNonQuery(); } catch (Exception) { }
                cmd.CommandText = "Alter Table Analysis" + DSR + " Add fnd bit Not Null Default 0";
                try { cmd.ExecuteNonQuery(); } catch (Exception) { }
                cmd.CommandText = "Alter Table Locations" + DSR + " Add fnd bit Not Null Default 0";
                try { cmd.ExecuteNonQuery(); } catch (Exception) { }

                string q = "";
                q += "Alter Table MarketRates" + DSR;
                q += " Add BP float not null default 0, Discount float not null default 0, ";
                q += " ED float not null default 0, VAT float not null default 0 ";
                // added becomes true only when the ALTER succeeds, and it gates the BP seeding
                // below.
                bool added = false;
                try { cmd.CommandText = q; cmd.ExecuteNonQuery(); added = true; } catch (Exception) { };

                // Seeds BP from MktPrice only when the columns were just added.
                cmd.CommandText = "Update MarketRates" + DSR + " Set BP = MktPrice";
                if (added) { try { cmd.ExecuteNonQuery(); } catch (Exception) { } }

                cmd.Dispose();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "addColFnd() " + DSR); }

        }
        /// <summary>
        /// Performs the MarketRates column addition and BP seeding from addColFnd without the fnd
        /// columns, using the caller's already open connection.
        /// </summary>
        private void addColMissing(SqlCeConnection connMast, string DSR)
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = connMast;
                string q = "";
                q += "Alter Table MarketRates" + DSR;
                q += " Add BP float not null default 0, Discount float not null default 0, ";
                q += " ED float not null default 0, VAT float not null default 0 ";
                bool added = false;
                try { cmd.CommandText = q; cmd.ExecuteNonQuery(); added = true; } catch (Exception) { };

                // Same seeding as addColFnd, only when the columns were just added.
                cmd.CommandText = "Update MarketRates" + DSR + " Set BP = MktPrice"; ;
                if (added) { try { cmd.ExecuteNonQuery(); } catch (Exception) { } }
                cmd.Dispose();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "addColFnd() " + DSR); }

        }
        private void dropColDBID(SqlCeConnection connMast, string DSR)
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = connMast;
                string q = "";
                // Drops DBID from ItemHier for this DSR; any error from the drop is swallowed.
                q += "Alter Table ItemHier" + DSR + " Drop Column DBID" ;
                try { cmd.CommandText = q; cmd.ExecuteNonQuery(); } catch (Exception) { };
                cmd.Dispose();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "addColFnd() " + DSR); }

        }
    }
}
