using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// The EVDAVAN abstract of estimate (frmAbsEst) shows per item the estimate value (QuotPrice,
    /// QuotAmount) and the tender value (TenderRate, TenderAmount) of the open estimate.
    /// </summary>
    class cEstMatEVDAVAN
    {
        /// <summary>
        /// For the item rows (GorI = 5) of GlobalClass.tableEstItems: the estimate value per unit is
        /// the item's rate, and both amounts are the rate times Qty / NUnit, in the form
        /// cLowestQuoted uses. Works on the open estimate (GlobalClass.cnEstCurrent).
        /// </summary>
        public void doUpdEVDAVANAnal()
        {
            try
            {
                string Sql = "Update " + GlobalClass.tableEstItems + " Set QuotPrice = Price, QuotAmount = Price * (Qty / NUnit), ";
                Sql = Sql + "TenderAmount = TenderRate * (Qty / NUnit) Where GorI = 5";
                using (SqlCeCommand cmd = new SqlCeCommand(Sql, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doUpdEVDAVANAnal");
            }
        }
    }
}
