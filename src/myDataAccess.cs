using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Reads the rate book (Items and ItemHier of GlobalClass.DSR) for the item pickers
    /// frmAddDBItems and frmAddDBItemsEO. The item lists carry the columns their grids bind:
    /// SortID, ItemID, EFDescr, Price, GorI, SrItem, LeadType, Already, NUnit, EUnit and CSNO.
    /// </summary>
    class myDataAccess
    {
        private string itemCols = "SortID, ItemID, EFDescr, Price, GorI, SRItem SrItem, LeadType, '' Already, NUnit, EUnit, COALESCE(CSNo, 0) CSNO ";

        /// <summary>
        /// The sub-heads are the group rows (GorI 1) of the rate book in SortID order.
        /// </summary>
        public DataTable getSubHeads()
        {
            DataTable dt = new DataTable();
            try
            {
                string strSQL = "SELECT SortID, ItemID, EFDescr, SRItem SrItem FROM Items" + GlobalClass.DSR + " WHERE GorI = 1 ORDER BY SortID";
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    da.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getSubHeads");
            }
            return dt;
        }

        /// <summary>
        /// The rows of one group in SortID order. "CS" and a number (label6 passes "CS8") lists
        /// the items of the correction slips up to that number instead.
        /// </summary>
        public DataTable getItems4Add(string groupID)
        {
            DataTable dt = new DataTable();
            try
            {
                string strSQL = "SELECT " + itemCols + "FROM Items" + GlobalClass.DSR;
                if (groupID.StartsWith("CS"))
                {
                    strSQL += " WHERE CSNo > 0 And CSNo <= @CSNo ORDER BY SortID";
                }
                else
                {
                    strSQL += " WHERE GroupID = @GroupID ORDER BY SortID";
                }
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    if (groupID.StartsWith("CS"))
                    {
                        da.SelectCommand.Parameters.AddWithValue("CSNo", Convert.ToInt32(groupID.Substring(2)));
                    }
                    else
                    {
                        da.SelectCommand.Parameters.AddWithValue("GroupID", groupID);
                    }
                    da.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getItems4Add");
            }
            return dt;
        }

        /// <summary>
        /// The items (GorI 5) whose number begins with the text, or whose description holds it
        /// when byDescription, each with its heading rows from ItemHier, in SortID order.
        /// </summary>
        public DataTable getItems4AddLike(string itemIDLike, bool byDescription)
        {
            DataTable dt = new DataTable();
            try
            {
                string strFound = "SELECT ItemID FROM Items" + GlobalClass.DSR + " WHERE GorI = 5 And ";
                if (byDescription)
                {
                    strFound += "EFDescr Like @Like";
                }
                else
                {
                    strFound += "ItemID Like @Like";
                }
                string strSQL = "SELECT " + itemCols + "FROM Items" + GlobalClass.DSR;
                strSQL += " WHERE ItemID IN (" + strFound + ")";
                strSQL += " Or ItemID IN (SELECT HierID FROM ItemHier" + GlobalClass.DSR + " WHERE ItemID IN (" + strFound + "))";
                strSQL += " ORDER BY SortID";
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    if (byDescription)
                    {
                        da.SelectCommand.Parameters.AddWithValue("Like", "%" + itemIDLike + "%");
                    }
                    else
                    {
                        da.SelectCommand.Parameters.AddWithValue("Like", itemIDLike + "%");
                    }
                    da.Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "getItems4AddLike");
            }
            return dt;
        }
    }
}
