using System;
using System.Data;

namespace Esta14
{
    /// <summary>
    /// frmEstItems for order "P": the items in the order they were picked (ItemNo), numbered by
    /// cdSLNOEO. Add opens frmAddDBItemsEO, whose Insert puts the picked items at the selected
    /// row's ItemNo; it opens this screen again when it closes.
    /// </summary>
    public class frmEstItemsEO : frmEstItems
    {
        public frmEstItemsEO()
        {
            this.Name = "frmEstItemsEO";
            this.Text = "Estimate Items (order P)";
        }

        protected override void showPicker()
        {
            frmAddDBItemsEO f = new frmAddDBItemsEO();
            f.blnShowEstItems = true;
            // Only an item row gives the insertion point; a footer row (Special) leaves the default.
            if (dgItems.CurrentRow != null && !((DataRowView)dgItems.CurrentRow.DataBoundItem)["ItemNo"].Equals(DBNull.Value)
                && Convert.ToInt32(((DataRowView)dgItems.CurrentRow.DataBoundItem)["Special"]) == 0)
            {
                f.SNOtoInsertAt = ((DataRowView)dgItems.CurrentRow.DataBoundItem)["ItemNo"].ToString();
            }
            f.MdiParent = this.MdiParent;
            f.Show();
        }

        protected override void makeSlNo()
        {
            cdSLNOEO ds = new cdSLNOEO();
            ds.makeSlNoWo();
        }
    }
}
