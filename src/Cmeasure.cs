/*
 * Flags which rows have measurements for the current subID, working on GlobalClass.cnEstCurrent.
 * That connection must already be open, because the commands run on it without opening it.
 * doMeasureItems first clears MeasurYN for every row of GlobalClass.tableEstItems with the current
 * subID. It then sets MeasurYN to 1 for each distinct ItemId found in EstItemsQM with the given
 * ItemIN, and for each dotted prefix of that ID, so the parents of a measured item are flagged
 * too.
 */
using System;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cMeasure
    {
        /// <summary>
        /// Changes BillsItems.HFDescr to nText; any error is ignored, so doMeasureItems carries on.
        /// </summary>
        private void doBillsItemsHFDescr()
        {
            try
            {
                string q = "Alter Table BillsItems Alter Column HFDescr nText ";
                using (SqlCeCommand msCommand = new SqlCeCommand(q, GlobalClass.cnEstCurrent))
                {
                    msCommand.ExecuteNonQuery();

                }
            }
            catch (Exception) { }
        }
        public void doMeasureItems(byte ItemIN)
        {
            try
            {
                doBillsItemsHFDescr();
                string q = "";
                q = "Update " + GlobalClass.tableEstItems;
                // Resetting first means rows whose items no longer appear in EstItemsQM end up
                // with MeasurYN 0.
                q += " Set MeasurYN = 0 Where SubID = @SubID";
                using (SqlCeCommand msCommand = new SqlCeCommand(q, GlobalClass.cnEstCurrent))
                {
                    msCommand.Parameters.AddWithValue("SubID", GlobalClass.subID);

                    msCommand.ExecuteNonQuery();
                }

                q = "Select Distinct ItemId From EstItemsQM ";
                q += "Where SubID = @SubID And ItemIn = @ItemIN";
                using (SqlCeCommand msCommand = new SqlCeCommand(q, GlobalClass.cnEstCurrent))
                {
                    msCommand.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    msCommand.Parameters.AddWithValue("ItemIN", ItemIN);
                    using (SqlCeDataReader reader = msCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string parentID1 = "";
                            string ItemID = reader["ItemId"].ToString();
                            updateMeasureItem(ItemID);
                            // For ItemId 1.2.3 the loop builds and flags 1, then 1.2, and stops
                            // before the last part, which the call above already flagged. An ID
                            // with no dot flags only itself.
                            string[] ss = ItemID.Split(new char[] { '.' });
                            for (int j = 0; j <= ss.Length - 2; j++)
                            {
                                if (j > 0) { parentID1 += "."; }
                                parentID1 += ss[j];
                                updateMeasureItem(parentID1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Sets MeasurYN to 1 for the row with this ItemID under the current subID; an ID that
        /// matches no row changes nothing.
        /// </summary>
        private void updateMeasureItem(string ItemID)
        {
            try
            {
                string q = "";
                q = "Update " + GlobalClass.tableEstItems;
                q += " Set MeasurYN = 1 Where SubID = @SubID And ItemID = @ItemID";
                using (SqlCeCommand msCommand = new SqlCeCommand(q, GlobalClass.cnEstCurrent))
                {
                    msCommand.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    msCommand.Parameters.AddWithValue("ItemID", ItemID);
                    msCommand.CommandText = q;
                    msCommand.ExecuteNonQuery();
                }

            }
            catch (Exception ex) { throw ex; }
        }
    }
}
