using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Analysis viewer logic: the lines of one analysis as the analysis sheet shows them, and
    /// the analysis unit of an estimate item.
    /// </summary>
    class cViewAnalysis
    {
        /// <summary>
        /// The lines of the analysis of hierID in SrNo order, with the columns the sheet prints
        /// (MatId, Description, Rate, NUnit, PUnit, CQty, Total). From the current estimate's
        /// analysis table for the given occurrence; with bMaster, from the rate book's
        /// Analysis&lt;DSR&gt;, which has one copy of each analysis.
        /// </summary>
        public DataTable ShowAnalysis(string hierID, bool bMaster, int occurs)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = "Select MatId, MatDesc Description, Price Rate, NUnit, PUnit, cQty CQty, Total, OffSetNo From ";
                if (bMaster)
                {
                    sql += "Analysis" + GlobalClass.DSR + " Where ItemId = @ItemId Order By SrNo";
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, GlobalClass.cnsMaster))
                    {
                        da.SelectCommand.Parameters.AddWithValue("ItemId", hierID);
                        da.Fill(dt);
                    }
                }
                else
                {
                    sql += GlobalClass.tableAnalysis + " Where SubID = @SubID And ItemId = @ItemId And Occurs = @Occurs Order By SrNo";
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                    {
                        cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                        cmd.Parameters.AddWithValue("ItemId", hierID);
                        cmd.Parameters.AddWithValue("Occurs", occurs);
                        using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                        {
                            da.Fill(dt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ShowAnalysis");
            }
            return dt;
        }

        /// <summary>
        /// The analysis unit (NAUnit) of an estimate item, from the estimate's items table; an
        /// item that is no estimate item (a sub-analysis) counts as 1.
        /// </summary>
        public double getNAUnitEst(string itemID)
        {
            double naUnit = 1;
            try
            {
                string sql = "Select NAUnit From " + GlobalClass.tableEstItems + " Where SubID = @SubID And ItemId = @ItemId";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemId", itemID);
                    object res = cmd.ExecuteScalar();
                    if (res != null && !res.Equals(DBNull.Value))
                    {
                        naUnit = Convert.ToDouble(res);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getNAUnitEst");
            }
            return naUnit;
        }
    }
}
