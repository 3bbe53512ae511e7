using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Writes the status line of the justification (row GorI 49 of EstItems): the justified
    /// amount of the items against their estimated amount, as cItems4Just.getJustTotal gives
    /// them.
    /// </summary>
    class clsJustStatus
    {
        clsAddInsInsUpd cInsUpd = new clsAddInsInsUpd();

        public void calcJustStatus()
        {
            try
            {
                cItems4Just ci = new cItems4Just();
                double[] amts = ci.getJustTotal();

                string sStatus = "Justified amount " + amts[1].ToString("N2") + " is " + amts[2].ToString() + " % of the estimated amount " + amts[0].ToString("N2");

                if (!cInsUpd.sheadExists(GlobalClass.tableEstItems, GlobalClass.subID, "99999949"))
                {
                    cInsUpd.insertSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99", "99999949", 49, 0);
                }
                cInsUpd.updateSHeadTotal(GlobalClass.tableEstItems, GlobalClass.subID, "99999949", amts[0], amts[1], amts[1], amts[1], amts[1], 49, sStatus);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "calcJustStatus");
            }
        }
    }
}
