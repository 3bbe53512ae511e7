using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Copies the analysis hierarchy of the estimate's analysed items (step of
    /// cCopyAnalysis.doCopyAnalysis, after the analysis rows are saved and the items flagged
    /// Analysis = 1). Each item gets the rate book's ItemHier rows (one per dotted level,
    /// "1.2" and "1.2.3" for item "1.2.3") under its Occurs, at AnalysisLevel 1.
    /// </summary>
    class cCopyAnalHier
    {
        public void doCopyHier()
        {
            try
            {
                DataTable dtItems = new DataTable();
                string strCmd = "Select ItemId, Occurs, SortID From " + GlobalClass.tableEstItems;
                strCmd += " WHERE SubID = @SubID And GorI = 5 And Analysis = 1";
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
                        // An item already in the hierarchy (a second entry into justification
                        // or a lead group row) is not added again.
                        if (!HierExists(dr["ItemId"].ToString(), Occurs))
                        {
                            addHierOfItem(dr["ItemId"].ToString(), Occurs, dr["SortID"].ToString(), 1, connMaster);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        internal bool HierExists(string ItemId, int Occurs)
        {
            string strCmd = "Select Count(*) From " + GlobalClass.tableAnalHier;
            strCmd += " WHERE SubID = @SubID And ItemId = @ItemId And (Occurs = @Occurs Or Occurs Is Null)";
            using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
            {
                cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                cmd.Parameters.AddWithValue("ItemId", ItemId);
                cmd.Parameters.AddWithValue("Occurs", Occurs);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Inserts the rate book's ItemHier rows of the item; an item the rate book has no
        /// hierarchy for gets one row per dotted prefix, as cMissingHier.doMakeHier makes them.
        /// </summary>
        internal void addHierOfItem(string ItemId, int Occurs, string SortID, int AnalysisLevel, SqlCeConnection connMaster)
        {
            DataTable dtHier = new DataTable();
            string strCmd = "Select HierID, SortID From ItemHier" + GlobalClass.DSR + " Where ItemID = @ItemID Order By HierID";
            using (SqlCeCommand cmd = new SqlCeCommand(strCmd, connMaster))
            {
                cmd.Parameters.AddWithValue("ItemID", ItemId);
                using (SqlCeDataReader dr = cmd.ExecuteReader())
                {
                    dtHier.Load(dr);
                }
            }
            if (dtHier.Rows.Count == 0)
            {
                string[] ids = ItemId.Split('.');
                string tmpID = ids[0];
                for (int i = 1; i < ids.Length; i++)
                {
                    tmpID = tmpID + "." + ids[i];
                    dtHier.Rows.Add(tmpID, SortID);
                }
                if (ids.Length == 1)
                {
                    dtHier.Rows.Add(ItemId, SortID);
                }
            }

            strCmd = "Insert Into " + GlobalClass.tableAnalHier + " (SubID, ItemId, HierId, SortId, AnalysisLevel, Occurs) ";
            strCmd += "Values (@SubID, @ItemId, @HierId, @SortId, @AnalysisLevel, @Occurs)";
            foreach (DataRow dr in dtHier.Rows)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    cmd.Parameters.AddWithValue("ItemId", ItemId);
                    cmd.Parameters.AddWithValue("HierId", dr["HierID"].ToString());
                    cmd.Parameters.AddWithValue("SortId", dr["SortID"].ToString());
                    cmd.Parameters.AddWithValue("AnalysisLevel", AnalysisLevel);
                    cmd.Parameters.AddWithValue("Occurs", Occurs);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
