/*
 * Sets fixed Price values on rows of the ItemsE2013 table in the database reached through
 * GlobalClass.cnsMaster. It runs 41 single-row UPDATE statements, one per distinct ItemId, in
 * sequence over one connection and one reused command. Nothing is read back or checked: an ItemId
 * with no matching row simply updates nothing. Because the prices are constants, running the
 * method again leaves the table as it was after the first run. The statements are not wrapped in a
 * transaction, so a failure part-way leaves the earlier prices written and the later ones
 * untouched, and the exception goes on to the caller.
 */
using System;
using System.Data.SqlServerCe;

namespace Esta14
{
    /// <summary>
    /// Holds no state; its one method can be called on any fresh instance.
    /// </summary>
    class cE2013Rates
    {
        /// <summary>
        /// Opens its own connection, issues the updates in the listed order and closes the
        /// connection before returning or throwing; each ItemId appears once, so the order does not
        /// change the final table.
        /// </summary>
        public void UpdateRatesE2013()
        {
            try
            {
                // Only a placeholder for the command's constructor: CommandText is replaced before
                // every ExecuteNonQuery, so this empty text is never executed.
                string strSQLText = "";

                // The nested using blocks dispose the command and then the connection, closing it
                // whether the updates finish or one of them throws.
                using (SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQLText, cnn))
                    {
                        // The connection must be open before the first ExecuteNonQuery; opening it
                        // inside the command's block keeps it open only while the updates run.
                        cnn.Open();
                        // The same command object is reused: assigning CommandText swaps in the
                        // next statement and ExecuteNonQuery runs it at once, so each assignment
                        // needs its own execute or that update is lost.
                        cmd.CommandText = "Update ItemsE2013 Set Price = 309.00 Where  ItemId = '1.7.4'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 409.00 Where  ItemId = '1.7.5'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 381.00 Where  ItemId = '1.7.8'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 467.00 Where  ItemId = '1.8.1'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 548.00 Where  ItemId = '1.8.2'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 682.00 Where  ItemId = '1.8.3'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 688.00 Where  ItemId = '1.9'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 66.00 Where  ItemId = '1.17.4'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 26.00 Where  ItemId = '1.18.3'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 91.00 Where  ItemId = '1.21.3'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 100.00 Where  ItemId = '1.22.2'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 32.00 Where  ItemId = '1.23.1'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 64.00 Where  ItemId = '1.23.3'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 42.00 Where  ItemId = '1.23.7'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 92.00 Where  ItemId = '1.24.6'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 87.00 Where  ItemId = '1.44'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 48.00 Where  ItemId = '1.46'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 23.00 Where  ItemId = '1.48'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 24.00 Where  ItemId = '1.49'";
                        cmd.ExecuteNonQuery();
                        // Each Price is written as a literal, not computed from the current value,
                        // so for example ItemId '2.2.6' ends at 10341.00 whatever it held before.
                        cmd.CommandText = "Update ItemsE2013 Set Price = 10341.00 Where  ItemId = '2.2.6'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 2911.00 Where  ItemId = '4.3.10'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 714.00 Where  ItemId = '5.8'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 103.00 Where  ItemId = '5.9'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 34.00 Where  ItemId = '5.16'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 22.00 Where  ItemId = '5.18'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 64.00 Where  ItemId = '6.7'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 69.00 Where  ItemId = '6.12'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 79.00 Where  ItemId = '7.3.1'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 86.00 Where  ItemId = '7.3.2'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 57.00 Where  ItemId = '7.4.2'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 15.00 Where  ItemId = '7.5.1'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 23.00 Where  ItemId = '7.5.2'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 67.00 Where  ItemId = '7.7.2'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 241.00 Where  ItemId = '9.1.11'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 4189.00 Where  ItemId = '11.5'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 31.00 Where  ItemId = '12.15'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 72.00 Where  ItemId = '12.18'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 81.00 Where  ItemId = '12.24'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 87.00 Where  ItemId = '12.26'";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Update ItemsE2013 Set Price = 62.00 Where  ItemId = '12.29'";
                        cmd.ExecuteNonQuery();
                        // Last update; once it returns, leaving the using blocks closes the
                        // connection with all 41 prices applied.
                        cmd.CommandText = "Update ItemsE2013 Set Price = 35.00 Where  ItemId = '12.40'";
                        cmd.ExecuteNonQuery();
                    }
                }


            }
            catch (System.Exception se)
            {
                // Errors are not handled here: whatever the open or any update raised is passed
                // up, after the using blocks have already closed the connection.
                throw se;
            }

        }
    }
}
