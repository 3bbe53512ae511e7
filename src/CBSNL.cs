/*
 * Rewrites the Price column of the Items table named by GlobalClass.DSR, in the database at
 * GlobalClass.cnsMaster, for rows with GorI = 5 and SRItem = 1. One method scales OrigPrice by
 * 110/115 and the other copies OrigPrice back unchanged. Both start from OrigPrice, so either can
 * run after the other without compounding.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;

using Excel = Microsoft.Office.Interop.Excel;

namespace Esta14
{
    class cBSNL
    {
        public void updatePrice15to10(string tabName)
        {
            try
            {
                string q = "";
                // OrigPrice is multiplied by 110, divided by 115 and rounded to two places. An
                // OrigPrice of 230 becomes 220, and 100 becomes 95.65.
                q = "Update Items" + GlobalClass.DSR + " Set Price = Round";
                q += "(OrigPrice * 110/115, 2) Where GorI = 5 And SRItem = 1 ";
                using (SqlCeConnection msConnection = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeCommand msCommand = new SqlCeCommand(q, msConnection))
                    {
                        msConnection.Open();
                        msCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }
        public void doPriceBSNL2Cpwd(string tabName)
        {
            try
            {
                string q = "";
                // Sets Price back to OrigPrice for the same rows, which undoes updatePrice15to10.
                q = "Update Items" + GlobalClass.DSR + " Set Price = OrigPrice";
                q += " Where GorI = 5 And SRItem = 1 ";
                using (SqlCeConnection msConnection = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeCommand msCommand = new SqlCeCommand(q, msConnection))
                    {
                        msConnection.Open();
                        msCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }
    }
}
