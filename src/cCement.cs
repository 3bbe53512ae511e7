/*
 * Flags items that contain cement. It first clears the CementItem column, then reads each item
 * with GorI equal to 5 that has a cement value, and sets CementItem to 1 on that item and on every
 * shorter dotted ID it begins with. The sDest field is read on every call and picks the table: the
 * bills table, limited to the bill in GlobalClass.subID, or the estimate table across all rows.
 */
using System;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cCement
    {
        /// <summary>
        /// Set to "B" to work on BillsItems for one bill; any other value, null included, works on
        /// EstItems.
        /// </summary>
        public string sDest;
        public void doCementItems()
        {
            try
            {
                string strSQL = "", strItem = "", sCriteria = "";
                // One command serves both the reset and the select, so the BillNo parameter added
                // for the reset stays attached and the bills select can use @BillNo without adding
                // it again.
                using (SqlCeCommand cmdTran = new SqlCeCommand(sCriteria, GlobalClass.cnEstCurrent))
                {
                    //first reset the cement flag to No
                    if (this.sDest == "B")
                    {
                        strSQL = "Update BillsItems Set CementItem = 0 Where BillID = @BillNo ";
                        cmdTran.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                    }
                    else
                    {
                        strSQL = "Update EstItems Set CementItem = 0 ";
                    }
                    cmdTran.CommandText = strSQL;
                    // The reset has to run before marking, or items that no longer hold cement
                    // would keep a flag of 1 from an earlier run.
                    cmdTran.ExecuteNonQuery();

                    //now identify all the items with cement
                    if (this.sDest == "B")
                        sCriteria = "Select ItemID From BillsItems Where BillID = @BillNo And GorI=5 And (cement is not null OR Wcement is not null)";
                    else
                        sCriteria = "Select ItemID From EstItems Where GorI=5 And (cement is not null OR Wcement is not null OR Bitumen is not null)";

                    cmdTran.CommandText = sCriteria;
                    using (SqlCeDataReader drd = cmdTran.ExecuteReader())
                    {
                        while (drd.Read())
                        {
                            // Cleared for each row so prefixes from the previous item do not carry
                            // over.
                            strItem = "";
                            string strFullItem = drd["ItemId"].ToString();
                            updateCementItem(strFullItem);
                            string[] arrItems = strFullItem.Split('.');
                            //Loaded Items with N.x.y.z update N.x.y and N.x as well
                            for (int i = 0; i <= arrItems.Length - 2; i++)
                            {
                                if (i > 0)
                                    strItem += ".";
                                strItem += arrItems[i];
                                updateCementItem(strItem); // For N.x.y
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Runs its own command on GlobalClass.cnEstCurrent, and for bills it also filters by
        /// GlobalClass.subID; a prefix with no row of its own simply updates nothing.
        /// </summary>
        private void updateCementItem(String ItemID)
        {
            try
            {
                string strSQL = "";
                SqlCeCommand cmdSQL = new SqlCeCommand();
                if (this.sDest == "B")
                {
                    strSQL = "Update BillsItems Set CementItem = 1 Where BillID = @BillNo And ItemID = @ItemID";
                    cmdSQL.Parameters.AddWithValue("BillNo", GlobalClass.subID);
                }
                else
                {
                    strSQL = "Update EstItems Set CementItem = 1 Where ItemID = @ItemID";
                }
                cmdSQL.Parameters.AddWithValue("ItemID", ItemID);
                cmdSQL.Connection = GlobalClass.cnEstCurrent;
                cmdSQL.CommandText = strSQL;
                cmdSQL.ExecuteNonQuery();
                cmdSQL.Dispose();
            }
            catch (Exception e)
            {
                throw e;
            }

        }




    }
}
