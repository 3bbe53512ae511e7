using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Copies the hierarchy of the analyses that the estimate items do not own: the
    /// sub-analyses and lead or carriage analyses that cCopyAnalysis reached through another
    /// analysis (step of cCopyAnalysis.doCopyAnalysis, right after cCopyAnalHier). Each takes
    /// the highest AnalysisLevel of its copied rows, so cPostAnalEst, which posts the deepest
    /// level first, prices it before the items that use it.
    /// </summary>
    class cCopyAnalHierSub
    {
        // The existence check and the insert of an item's hierarchy are cCopyAnalHier's.
        private readonly cCopyAnalHier hier = new cCopyAnalHier();

        public void doCopyHierSub()
        {
            try
            {
                DataTable dtItems = new DataTable();
                string strCmd = "Select ItemId, Occurs, Max(AnalysisLevel) AnalysisLevel, Max(SortId) SortID From " + GlobalClass.tableAnalysis;
                strCmd += " WHERE SubID = @SubID Group By ItemId, Occurs";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        dtItems.Load(dr);
                    }
                }

                using (SqlCeConnection connMaster = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    connMaster.Open();
                    foreach (DataRow dr in dtItems.Rows)
                    {
                        int Occurs = dr["Occurs"].Equals(DBNull.Value) ? 1 : Convert.ToInt16(dr["Occurs"]);
                        // Estimate items and lead group rows are already in the hierarchy.
                        if (!hier.HierExists(dr["ItemId"].ToString(), Occurs))
                        {
                            // A sub-analysis sits at least one level below the items that use it.
                            int AnalysisLevel = dr["AnalysisLevel"].Equals(DBNull.Value) ? 2 : Math.Max(2, Convert.ToInt32(dr["AnalysisLevel"]));
                            hier.addHierOfItem(dr["ItemId"].ToString(), Occurs, dr["SortID"].ToString(), AnalysisLevel, connMaster);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }
    }
}
