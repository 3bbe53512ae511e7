using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// After an old estimate is migrated: its footer (the total, add-in, grand total and "Say"
    /// rows) is dropped, and its add-ins are taken from the master format, so that
    /// clsAddInsUpdEst lays them out again in the current way.
    /// </summary>
    class clsAddInsMigr
    {
        /// <summary>
        /// Removes the footer rows of the estimate, GorI 68 (the total before tax) to 95 (the
        /// "Say" line).
        /// </summary>
        public void delAllFooter()
        {
            try
            {
                string strCmd = "DELETE " + GlobalClass.tableEstItems + " Where GorI Between 68 And 95";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "delAllFooter");
            }
        }

        /// <summary>
        /// Replaces the add-ins of the current estimate with those of the master format (EstAddIns
        /// of the template, GlobalClass.cnsEstimate, as clsAddInsNew reads it).
        /// </summary>
        public void getFormat2AddIns()
        {
            try
            {
                clsAddInsNew addIns = new clsAddInsNew();
                DataTable dtMast = addIns.getAddIns(true);

                string strCmd = "DELETE EstAddIns";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }

                strCmd = "INSERT INTO EstAddIns(SNo, Descr, Rate, OnSR, [Round], Amount, cType, OnMR) VALUES (@SNo, @Descr, @Rate, @OnSR, @Round, @Amount, @cType, @OnMR)";
                foreach (DataRow dr in dtMast.Rows)
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                    {
                        cmd.Parameters.AddWithValue("SNo", dr["SNo"]);
                        cmd.Parameters.AddWithValue("Descr", dr["Descr"]);
                        cmd.Parameters.AddWithValue("Rate", dr["Rate"]);
                        cmd.Parameters.AddWithValue("OnSR", dr["OnSR"]);
                        cmd.Parameters.AddWithValue("Round", dr["Round"]);
                        cmd.Parameters.AddWithValue("Amount", dr["Amount"]);
                        cmd.Parameters.AddWithValue("cType", dr["cType"]);
                        cmd.Parameters.AddWithValue("OnMR", dr["OnMR"]);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getFormat2AddIns");
            }
        }
    }
}
