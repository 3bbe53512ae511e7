using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Justification by a cost index: every item marked for justification is justified at its
    /// estimated price plus perc % (minus for a negative perc), instead of from its analysis.
    /// </summary>
    class cJustByPerc
    {
        /// <summary>
        /// Example: OriginalPrice 200 and perc 10 give JustPrice 220. With just2Agreed the
        /// justified price is also put as the agreed price.
        /// </summary>
        public void doJustByPerc(double perc, bool just2Agreed)
        {
            try
            {
                string sql = "Update " + GlobalClass.tableEstItems + " Set JustPrice = Round(OriginalPrice * @Factor, 2) Where SubID = @SubID And GorI = 5 And Just = 1";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("Factor", 1 + perc / 100);
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd.ExecuteNonQuery();

                    if (just2Agreed)
                    {
                        cmd.CommandText = "Update " + GlobalClass.tableEstItems + " Set AgreedPrice = JustPrice Where SubID = @SubID And GorI = 5 And Just = 1";
                        cmd.ExecuteNonQuery();
                    }
                }
                // Amounts follow the new prices, as after posting the analysis.
                cPostAnalEst pae = new cPostAnalEst();
                pae.updateEstJustTot();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doJustByPerc");
            }
        }
    }
}
