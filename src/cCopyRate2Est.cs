using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Brings an open estimate made on the rates of another year to the current rate book
    /// (GlobalClass.DSR in GlobalClass.cnsMaster): item and material rates, amounts and totals,
    /// and the DSR the estimate names.
    /// </summary>
    class cCopyRate2Est
    {
        /// <summary>
        /// Every item of the estimate whose ItemID is in Items&lt;DSR&gt; takes that price, as
        /// cCorr01.doUpdateRateInEstimate does for one rate book.
        /// </summary>
        public void CopyItemRate2Est()
        {
            try
            {
                DataTable dt = readMaster("Select ItemID, Price From Items" + GlobalClass.DSR);
                string strSQL = "Update EstItems Set OriginalPrice = @Price, Price = @Price Where ItemID = @ItemID ";
                foreach (DataRow dr in dt.Rows)
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                    {
                        cmd.Parameters.AddWithValue("ItemID", dr["ItemID"].ToString());
                        cmd.Parameters.AddWithValue("Price", dr["Price"]);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "CopyItemRate2Est");
            }
        }

        /// <summary>
        /// Every material of the estimate whose MatID is in Materials&lt;DSR&gt; takes that price.
        /// </summary>
        public void CopyMatRates()
        {
            try
            {
                DataTable dt = readMaster("Select MatID, Price From Materials" + GlobalClass.DSR);
                string strSQL = "Update EstMaterials Set OriginalPrice = @Price Where MatID = @MatID ";
                foreach (DataRow dr in dt.Rows)
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, GlobalClass.cnEstCurrent))
                    {
                        cmd.Parameters.AddWithValue("MatID", dr["MatID"].ToString());
                        cmd.Parameters.AddWithValue("Price", dr["Price"]);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "CopyMatRates");
            }
        }

        /// <summary>
        /// Amounts from the new rates, then the sub-totals and the add-in totals, as
        /// cCorr01.doUpdateAmtInEst does for the estimate.
        /// </summary>
        public void doUpdateTotals()
        {
            try
            {
                cEstSubTotals objUpd = new cEstSubTotals();
                objUpd.updateAmount("EstItems", 1);
                objUpd.EstSubTotals();
                objUpd.EstTotals();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doUpdateTotals");
            }
        }

        public void updateDsrInEst()
        {
            try
            {
                using (SqlCeCommand cmd = new SqlCeCommand("Update EstNames Set DSR = @DSR", GlobalClass.cnEstCurrent))
                {
                    cmd.Parameters.AddWithValue("DSR", GlobalClass.DSR);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "updateDsrInEst");
            }
        }

        private DataTable readMaster(string strSQL)
        {
            DataSet ds = new DataSet();
            using (SqlCeDataAdapter da = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
            {
                da.Fill(ds);
            }
            return ds.Tables[0];
        }
    }
}
