/*
 * For every item in Items<DSR> with SrItem = 0, recomputes its sort id and group id and sets GorI
 * to '5' when its price is not negative. It then copies the sort id into the Analysis and ItemHier
 * tables, refreshes the prices in the item's analysis rows, and posts the analysis through
 * cPostAnal.UpdateAnal. Updates run on the caller's connection, which must already be open. Rate
 * lookups read through separate adapters on GlobalClass.cnsDest, and a second connection to the
 * estimate database stays open for the whole loop. The return value is the number of items
 * processed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cMatRate2Anal
    {
        public int MatRate2AnalNSItem(SqlCeConnection conn)
        {
            int cnt = 0;
            DataTable dt = new DataTable();
            clsSortID sort = new clsSortID();

            string strSql = "SELECT ItemId FROM Items" + GlobalClass.DSR + " Where SrItem = 0";

            // All item ids are loaded into a DataTable before any update, so the list stays fixed
            // while the loop changes Items<DSR>.
            using (SqlCeCommand cmdCur = new SqlCeCommand(strSql, conn))
            {
                using (SqlCeDataReader dr = cmdCur.ExecuteReader())
                {
                    dt.Load(dr);
                }
            }

            // Opened once and shared by every cPostAnal created in the loop. It is closed after
            // the loop.
            SqlCeConnection cnEstimate = new SqlCeConnection(GlobalClass.cnsEstimate);
            cnEstimate.Open();
            // The command starts with the select text. Each step below then replaces its
            // CommandText and parameters.
            using (SqlCeCommand cmdCur = new SqlCeCommand(strSql, conn))
            {
                string strItemId, strSortId, GrId;
                string[] parts;

                foreach (DataRow dr in dt.Rows)
                {
                    cnt = cnt + 1;
                    strItemId = dr["ItemID"].ToString();
                    // The group id is the text before the first dot, so "12.3.4" gives "12". An id
                    // without a dot gives the whole id.
                    parts = strItemId.Split('.');
                    GrId = parts[0];
                    strSortId = sort.SortID(strItemId);

                    strSql = "Update Items" + GlobalClass.DSR + " Set SortId=@SortId, groupID=@GroupId Where ItemId = @ItemId"; 
                    cmdCur.CommandText = strSql;
                    cmdCur.Parameters.Clear();
                    cmdCur.Parameters.AddWithValue("@SortId", strSortId);
                    cmdCur.Parameters.AddWithValue("@GroupId", GrId);
                    cmdCur.Parameters.AddWithValue("@ItemId", strItemId);
                    cmdCur.ExecuteNonQuery();

                        // Only rows with Price >= 0 get GorI '5'. A NULL price does not match.
                        strSql = "Update Items" + GlobalClass.DSR + " Set GorI='5' Where ItemId = @ItemId And Price >= 0";
                         cmdCur.CommandText = strSql;
                        cmdCur.Parameters.Clear();
                        cmdCur.Parameters.AddWithValue("@ItemId", strItemId);
                        cmdCur.ExecuteNonQuery();

                    strSql = "Update Analysis" + GlobalClass.DSR + " Set SortId=@SortId Where ItemId = @ItemId";
                    cmdCur.CommandText = strSql;
                    cmdCur.Parameters.Clear();
                    cmdCur.Parameters.AddWithValue("@SortId", strSortId);
                    cmdCur.Parameters.AddWithValue("@ItemId", strItemId);
                    cmdCur.ExecuteNonQuery();

                    // The parameters are not cleared here, so this update reuses the @SortId and
                    // @ItemId values added for the Analysis update just above. The order of these
                    // steps must stay as it is.
                    strSql = "Update ItemHier" + GlobalClass.DSR + " Set SortId=@SortId Where ItemId = @ItemId";
                    cmdCur.CommandText = strSql;
                    cmdCur.ExecuteNonQuery();

                    // Material prices are written first and item prices second. Both fill Price in
                    // this item's analysis rows before UpdateAnal posts them.
                    doMatRate2AnalNSItem(conn, strItemId);
                    doItemRate2AnalNSItem(conn, strItemId);
                    // A new poster is built for each item. It is aimed at the DSR tables, with the
                    // caller's connection as the master.
                    cPostAnal pa = new cPostAnal
                    {
                        blnEstAnalysis = false,
                        blnPutInMaster = true,
                        tabAnalysis = "Analysis" + GlobalClass.DSR,
                        tabItems = "Items" + GlobalClass.DSR,
                        tabMaterials = "Materials" + GlobalClass.DSR,
                        blnDoAsk4Master = false,
                        cnMaster = conn,
                        cnEstimate = cnEstimate
                    };
                    pa.UpdateAnal(0, strItemId, 1, false);
                }
            }
            cnEstimate.Close();
            return cnt;
        }
        private void doMatRate2AnalNSItem(SqlCeConnection conn, string ItemID)
        {
            // Each returned row holds the current price of one plain material used by the item.
            DataTable dtM = getMaterialRates(ItemID);

            string MatId = "";
            double price;
            foreach (DataRow dr in dtM.Rows)
            {
                MatId = dr["MatID"].ToString();

                // If the price fails to parse, price stays 0, so a missing or unreadable price
                // writes 0 into the analysis row.
                double.TryParse(dr["Price"].ToString(), out price);
                updateRateInAnal(conn, ItemID, MatId, price);

            }
        }
        private DataTable getMaterialRates(string ItemId)
        {
            try
            {

                DataTable dt = new DataTable();
                string strSql = "";
                strSql = strSql + "SELECT MatId, Price FROM Materials" + GlobalClass.DSR;
                // Only analysis MatIds without a dot are looked up as materials. Ids containing a
                // dot are priced from Items by getItemRates.
                strSql = strSql + " Where MatID In (Select Distinct MatID From Analysis" + GlobalClass.DSR + " Where ItemId = @ItemId) And MatId Not Like '%.%' ";
                strSql = strSql + "Order By MatID";

                // The adapter uses the cnsDest connection string, not the caller's connection.
                using (SqlCeDataAdapter daItem = new SqlCeDataAdapter(strSql, GlobalClass.cnsDest))
                {
                    daItem.SelectCommand.Parameters.AddWithValue("@ItemId", ItemId);
                    daItem.Fill(dt);
                }
                return dt;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void doItemRate2AnalNSItem(SqlCeConnection conn, string ItemID)
        {
            DataTable dtM = getItemRates(ItemID);

            string MatId = "";
            double price;
            foreach (DataRow dr in dtM.Rows)
            {
                // In these analysis rows the MatId is an item id, so the item's ItemID value is
                // used as the MatId to update.
                MatId = dr["ItemID"].ToString();

                double.TryParse(dr["Price"].ToString(), out price);
                updateRateInAnal(conn, ItemID, MatId, price);

            }
        }
        private DataTable getItemRates(string ItemId)
        {
            try
            {

                DataTable dt = new DataTable();
                string strSql = "";
                strSql = strSql + "SELECT ItemId, Price FROM Items" + GlobalClass.DSR;
                // Analysis entries whose MatId contains a dot are treated as references to other
                // items and priced from Items<DSR>.
                strSql = strSql + " Where ItemId In (Select Distinct MatID From Analysis" + GlobalClass.DSR + " Where ItemId = @ItemId And MatId Like '%.%' )";
                strSql = strSql + "Order By ItemId";

                using (SqlCeDataAdapter daItem = new SqlCeDataAdapter(strSql, GlobalClass.cnsDest))
                {
                    daItem.SelectCommand.Parameters.AddWithValue("@ItemId", ItemId);
                    daItem.Fill(dt);
                }
                return dt;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void updateRateInAnal(SqlCeConnection conn, string ItemId, string MatId, double Price)
        {
            try
            {
                // Every analysis row of this item with the given MatId receives the same price.
                string strCmd = "Update Analysis" + GlobalClass.DSR + " Set Price = @Price Where ItemId = @ItemId And MatID = @MatId";
                using (SqlCeCommand cmd = new SqlCeCommand(strCmd, conn))
                {
                    cmd.Parameters.AddWithValue("ItemId", ItemId);
                    cmd.Parameters.AddWithValue("MatId", MatId);
                    cmd.Parameters.AddWithValue("Price", Price);
                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
