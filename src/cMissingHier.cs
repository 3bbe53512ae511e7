/*
 * Finds GorI 5 items that have no rows in the hierarchy table and builds those rows from each
 * item's dotted ID. Both table names are the base name with DSR appended, so one pair of methods
 * serves any such table pair. doMissingHier drives the scan and calls doMakeHier once per missing
 * item, which inserts one row for each longer prefix of the ID.
 */
using System.Data.SqlServerCe;

namespace Esta14
{
    class cMissingHier
    {
        public void doMissingHier(SqlCeConnection conn, string DSR)
        {
            try
            {
                // Only items absent from every ItemHier row are returned, so an item that already
                // has any hierarchy row is left alone.
                string strCmd = "Select Itemid From Items" + DSR + " Where Itemid Not In (Select Distinct Itemid From ItemHier" + DSR + ") And GorI=5";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    using (SqlCeDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            doMakeHier(conn, DSR, dr[0].ToString());
                        }
                    }
                }
            }
            catch (System.Exception Exp)
            { throw Exp; }
        }

        /// <summary>
        /// Builds hierarchy rows for one item: ID A.B.C splits into three parts, nC is 2, and the
        /// loop inserts HierID A.B and then A.B.C, each with the item's SortID and full ID. The
        /// first part alone is never inserted, and an ID with no dot inserts nothing.
        /// </summary>
        public void doMakeHier(SqlCeConnection conn, string DSR, string ItemID)
        {
            try
            {
                string strCmdR = "SELECT SortID, ItemId FROM Items" + DSR + " Where ItemID = @ItemID";
                System.Data.SqlServerCe.SqlCeCommand cmdR;
                System.Data.SqlServerCe.SqlCeCommand cmdU;
                cmdR = new System.Data.SqlServerCe.SqlCeCommand(strCmdR, conn);
                // A null ItemID is sent as an empty string.
                cmdR.Parameters.AddWithValue("ItemID", ItemID ?? "");
                using (System.Data.SqlServerCe.SqlCeDataReader drR = cmdR.ExecuteReader())
                {
                    string strCmdU;
                    string Url; string SID;
                    while (drR.Read())
                    {
                        Url = drR["ItemID"].ToString(); SID = drR["SortID"].ToString();
                        string RItemID = Url;
                        string[] ItemD = Url.Split('.');
                        int nC = ItemD.Length - 1;
                        Url = ItemD[0];
                        for (int i = 1; i <= nC; i++)
                        {
                            Url += "." + ItemD[i];
                            strCmdU = "Insert Into ItemHier" + DSR + " (SortID, ItemID, HierID) Values (@SortID, @ItemID, @HierID)";
                            cmdU = new System.Data.SqlServerCe.SqlCeCommand(strCmdU, conn);
                            cmdU.Parameters.AddWithValue("SortID", SID);
                            cmdU.Parameters.AddWithValue("ItemID", RItemID);
                            cmdU.Parameters.AddWithValue("HierID", Url);
                            cmdU.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (System.Exception Exp)
            { throw Exp; }
        }
    }
}
