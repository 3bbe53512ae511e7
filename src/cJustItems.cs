/*
 * Sets the CementItem flag in the items table named by GlobalClass.tableEstItems. doJustItems
 * clears the flag on every row, then sets it for each GorI = 5 row with Just = 1 and for every
 * dotted prefix of its ItemId. For EstItems only, it then runs updateJustItemHeads, which builds
 * head rows through helper classes and adjusts flags by GorI range. updateJust4ExtSubs sets Just =
 * 1 on GorI 1 to 5, which decides which rows a later doJustItems call will flag. Every method
 * rethrows its exceptions to the caller.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cJustItems
    {

        public void doJustItems()
        {
            try
            {
                string head = "";
                string ItemId = "";
                string sql = "";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    // Clearing first means only rows reached by the current selection end up
                    // flagged.
                    sql = "Update " + GlobalClass.tableEstItems + " Set CementItem=0";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();

                    sql = "Select ItemId From " + GlobalClass.tableEstItems + " Where GorI = 5 And Just = 1";
                    cmd.CommandText = sql;
                    using (SqlCeDataReader dbRead = cmd.ExecuteReader())
                    {
                        while (dbRead.Read())
                        {
                            head = "";
                            ItemId = dbRead["ItemId"].ToString();
                            updateJustItem(ItemId);
                            // Example: ItemId 3.2.1 splits into 3, 2, 1. The loop stops before the
                            // last part and flags 3, then 3.2, while the full ID was already
                            // flagged just above. An ID with no dot flags only itself.
                            string[] arr = ItemId.Split('.');
                            for (int i = 0; i <= arr.Length - 2; i++)
                            {
                                if (i > 0) head = head + ".";
                                head = head + arr[i];
                                updateJustItem(head);
                            }
                        }
                    }

                    // Runs after the loop, so for GorI = 1 rows it clears flags the loop may have
                    // set on heads.
                    if (GlobalClass.shead || GlobalClass.Order.Equals("O"))
                    {
                        sql = "Update " + GlobalClass.tableEstItems + " Set CementItem=0 " +
                            "Where Gori = 1";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                }

                if (GlobalClass.tableEstItems.Equals("EstItems")) updateJustItemHeads();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Flags one row by exact ItemID. An ID with no row, such as a prefix with no head of its
        /// own, changes nothing.
        /// </summary>
        private void updateJustItem(string ItemID)
        {
            try
            {
                string sql = "";
                sql = "Update " + GlobalClass.tableEstItems + " Set CementItem = 1 Where ItemID = @ItemID";
                using (SqlCeCommand dcmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    dcmd.Parameters.AddWithValue("ItemID", ItemID);
                    dcmd.CommandText = sql;
                    dcmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void updateJustItemHeads()
        {
            try
            {
                // The three helper groups each run insert, sum and update in that order, followed
                // by the status calculation. An exception in any step skips the later steps and
                // the flag updates below.
                clsAddInsUpdJust objjust = new clsAddInsUpdJust();
                objjust.insAddIns2Just();
                objjust.doCalcSumInAddIns();
                objjust.updAddIns2Just();

                clsAddInsUpdJust1 objjust1 = new clsAddInsUpdJust1();
                objjust1.insAddIns2Just1();
                objjust1.doCalcSumInAddIns1();
                objjust1.updAddIns2Just1();

                clsAddInsUpdJust2 objjust2 = new clsAddInsUpdJust2();
                objjust2.insAddIns2JstEx();
                objjust2.doCalcSumInJstEx();
                objjust2.updAddIns2JstEx();

                clsJustStatus objStatus = new clsJustStatus();
                objStatus.calcJustStatus();

                // Clears the flag on rows outside GorI 1 to 5, including prefix rows flagged in
                // doJustItems if their GorI lies outside that range.
                string sql = "Update " + GlobalClass.tableEstItems + " Set CementItem = 0 " +
                    "Where GorI Not In (1,2,3,4,5)";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();

                    // This method is public, and the check keeps the GorI range updates to
                    // EstItems when it is called for another table.
                    if (GlobalClass.tableEstItems.Equals("EstItems"))
                    {
                        sql = "";
                        // BETWEEN is inclusive. GorI 18 to 60 are flagged and taken out of InEst,
                        // then JustAmount is cleared for 21 to 50 and OriginalAmount for 51 to 60.
                        sql = sql + "Update " + GlobalClass.tableEstItems + " Set CementItem = 1, InEst = 0 ";
                        sql = sql + "Where GorI Between 18 And 60";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();

                        sql = "Update " + GlobalClass.tableEstItems + " Set JustAmount=null Where GorI Between 21 And 50";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();

                        sql = "Update " + GlobalClass.tableEstItems + " Set OriginalAmount=null Where GorI Between 51 And 60";
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void updateAgreementHeads()
        {
            try
            {
                // Uses the same insert, sum and update sequence as the Just heads. Afterwards GorI
                // 9 to 19 rows, inclusive, are marked InAgree and taken out of InEst.
                clsAddInsUpdAgr objAgr = new clsAddInsUpdAgr();
                objAgr.insAddIns2Agr();
                objAgr.doCalcSumInAddIns();
                objAgr.updAddIns2Agr();

                string sql = "";
                sql = sql + "Update " + GlobalClass.tableEstItems + " Set InAgree = 1, InEst = 0 ";
                sql = sql + "Where GorI Between 9 And 19";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void updateJust4ExtSubs()
        {
            try
            {
                string sql = "Update " + GlobalClass.tableEstItems + " Set Just = 1 Where GorI In (1,2,3,4,5)";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, GlobalClass.cnEstCurrent))
                {
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
