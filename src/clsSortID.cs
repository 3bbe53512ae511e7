using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The sort key of an item number: the part before the first dot padded to 2 digits, the
    /// second part to 4 and every further part to 2, joined without dots. "9.134.1.2.3" gives
    /// "090134010203", "3" gives "03" and "2.10" gives "020010", so a group's sub-total key
    /// "039999" and the totals "999999.." sort after its items.
    /// </summary>
    class clsSortID
    {
        public string SortID(string itemID)
        {
            string strSortID = "";
            try
            {
                string[] arrParts = itemID.Split('.');
                for (int i = 0; i < arrParts.Length; i++)
                {
                    if (i == 1)
                    { strSortID = strSortID + arrParts[i].PadLeft(4, '0'); }
                    else
                    { strSortID = strSortID + arrParts[i].PadLeft(2, '0'); }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "SortID");
            }
            return strSortID;
        }
    }
}
