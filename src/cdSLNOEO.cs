using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Serial numbers for order "P", where each picked item keeps its own ItemNo (the pick or
    /// insert position that cdCopyItemEO writes), with its sub-heads beside it.
    /// </summary>
    class cdSLNOEO
    {
        /// <summary>
        /// Numbers the rows of the current table and sub-estimate in the "P" order (ItemNo, then
        /// SortID) with the depth rules of cdSLNo.makeSlNoWo: an ItemID with one dot is top level,
        /// and a level-2 counter never used shows the third level under the top, so "2.1",
        /// "2.1.1", "3.4", "3.4.2" give "1", "1.1", "2", "2.1". Group rows (no dot) keep theirs.
        /// </summary>
        public void makeSlNoWo()
        {
            try
            {
                string strSQL = "Select * From " + GlobalClass.tableEstItems;
                strSQL = strSQL + " WHERE [SubID] = @SubID And GorI in (1,2,3,4,5) ";
                strSQL = strSQL + " Order By ItemNo, SortID";

                DataSet ds = new DataSet();
                using (SqlCeCommand exSQLCommand = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                {
                    exSQLCommand.Parameters.AddWithValue("SubID", GlobalClass.subID);
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(exSQLCommand))
                    {
                        using (SqlCeCommandBuilder cb = new SqlCeCommandBuilder(adapter))
                        {
                            adapter.Fill(ds, GlobalClass.tableEstItems);
                            int k1 = 0, k2 = 0, k3 = 0, k4 = 0;
                            string SlNo = "";
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                int tot = dr["ItemID"].ToString().Split('.').Length - 1;
                                if (tot == 0)
                                {
                                    continue;
                                }
                                if (tot == 1)
                                {
                                    k1 = k1 + 1;
                                    k2 = 0;
                                    k3 = 0;
                                    k4 = 0;
                                    SlNo = k1.ToString();
                                }
                                else if (tot == 2)
                                {
                                    k2 = k2 + 1;
                                    k3 = 0;
                                    k4 = 0;
                                    SlNo = k1.ToString() + "." + k2.ToString();
                                }
                                else if (tot == 3)
                                {
                                    k3 = k3 + 1;
                                    k4 = 0;
                                    if (k2.Equals(0))
                                    { SlNo = k1.ToString() + "." + k3.ToString(); }
                                    else
                                    { SlNo = k1.ToString() + "." + k2.ToString() + "." + k3.ToString(); }
                                }
                                else if (tot == 4)
                                {
                                    k4 = k4 + 1;
                                    if (k2.Equals(0))
                                    { SlNo = k1.ToString() + "." + k3.ToString() + "." + k4.ToString(); }
                                    else
                                    { SlNo = k1.ToString() + "." + k2.ToString() + "." + k3.ToString() + "." + k4.ToString(); }
                                }
                                dr["SlNo"] = SlNo;
                            }
                            adapter.Update(ds, GlobalClass.tableEstItems);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "makeSlNoWo");
            }
        }
    }
}
