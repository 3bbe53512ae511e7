/*
 * Reads and writes the totals of extra-item statements in the open estimate through
 * GlobalClass.cnEstCurrent. getExtraList returns the rows of the Extra table ordered by SubID.
 * updateExtra updates or inserts one statement's amount in the table that
 * GlobalClass.tableExtraSubs names, and it needs the connection to be open already. Errors go to a
 * message box and are not thrown again.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    class cExtra
    {
        //  Lists the extra-items statements with their totals
        public DataTable getExtraList()
        {
            DataTable dt = new DataTable();
            try
            {
                string sqlSt = "SELECT SubID, Amount FROM Extra Order By SubID";
                using (SqlCeDataAdapter adapt = new SqlCeDataAdapter(sqlSt, GlobalClass.cnEstCurrent))
                {
                    adapt.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getExtraList");
            }
            // On failure the table comes back empty or partly filled, never null.
            return dt;
        }

        // Keeps the total of statement subID in the statement table of the module
        // (GlobalClass.tableExtraSubs: Extra or Subs); a new statement gets its row here.
        public void updateExtra(double amount, int subID)
        {
            try
            {
                string sqlSt = "Update " + GlobalClass.tableExtraSubs + " Set Amount = @Amount Where SubID = @SubID";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlSt, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("Amount", amount);
                    cmd.Parameters.AddWithValue("SubID", subID);
                    // Zero rows updated means subID has no row, so the same command and its two
                    // parameters are reused for the insert. For example, updateExtra(500, 3) with
                    // no SubID 3 inserts (3, 500).
                    if (cmd.ExecuteNonQuery() == 0)
                    {
                        cmd.CommandText = "Insert Into " + GlobalClass.tableExtraSubs + " (SubID, Amount) Values (@SubID, @Amount)";
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateExtra");
            }
        }
    }
}
