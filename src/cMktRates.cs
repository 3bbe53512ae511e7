using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Market rates of materials per location in the rate book (Locations and MarketRates of the
    /// current DSR in GlobalClass.cnsMaster), for frmMarketRates.
    /// </summary>
    class cMktRates
    {
        /// <summary>
        /// Lists the locations (LocID, LocName) by name.
        /// </summary>
        public DataTable getLocations()
        {
            try
            {
                string strSQL = "Select LocID, LocName From Locations" + GlobalClass.DSR + " Order By LocName";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    da.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The market rates of one location with the material's name, unit and rate-book price, in
        /// the columns of frmMarketRates' grid. typ 0 gives all types; any other value keeps only
        /// materials of that Type.
        /// </summary>
        public DataTable getMarketRates(long locID, byte typ)
        {
            try
            {
                string strSQL = selectRates();
                if (typ > 0)
                {
                    strSQL = strSQL + " And M.Type = @Type";
                }
                strSQL = strSQL + orderBy();
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    da.SelectCommand.Parameters.AddWithValue("LocID", locID);
                    da.SelectCommand.Parameters.AddWithValue("Type", typ);
                    da.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The same columns as getMarketRates, for the materials whose market rate at this location
        /// differs from the rate-book price.
        /// </summary>
        public DataTable getChangeRates(long locID)
        {
            try
            {
                string strSQL = selectRates() + " And M.Price <> R.MktPrice" + orderBy();
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strSQL, GlobalClass.cnsMaster))
                {
                    da.SelectCommand.Parameters.AddWithValue("LocID", locID);
                    da.Fill(ds);
                }
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves one material's net rate and its parts at one location.
        /// </summary>
        public void updateMktPrice(long locID, string matID, double mktPrice, double bp, double discount, double ed, double vat)
        {
            try
            {
                string strSQL = "Update MarketRates" + GlobalClass.DSR + " Set MktPrice = @MktPrice, BP = @BP, Discount = @Discount, ED = @ED, VAT = @VAT Where LocID = @LocID And MatId = @MatId";
                using (SqlCeConnection cnn = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(strSQL, cnn))
                    {
                        cnn.Open();
                        cmd.Parameters.AddWithValue("MktPrice", mktPrice);
                        cmd.Parameters.AddWithValue("BP", bp);
                        cmd.Parameters.AddWithValue("Discount", discount);
                        cmd.Parameters.AddWithValue("ED", ed);
                        cmd.Parameters.AddWithValue("VAT", vat);
                        cmd.Parameters.AddWithValue("LocID", locID);
                        cmd.Parameters.AddWithValue("MatId", matID);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Columns in the order of frmMarketRates.makeGridView: MatID, MatName, NUnit, Unit, BP,
        /// Discount, ED, VAT, MktPrice, Price, LocID.
        /// </summary>
        private string selectRates()
        {
            string strSQL = "Select R.MatID, M.MatName, M.NUnit, M.Unit, R.BP, R.Discount, R.ED, R.VAT, R.MktPrice, M.Price, R.LocID ";
            strSQL = strSQL + "From Materials" + GlobalClass.DSR + " M Inner Join MarketRates" + GlobalClass.DSR + " R On R.MatID = M.MatID ";
            strSQL = strSQL + "Where R.LocID = @LocID";
            return strSQL;
        }

        /// <summary>
        /// The material order of cEditItem.listMaterialIDs: as text for "Morth", as numbers otherwise.
        /// </summary>
        private string orderBy()
        {
            if (GlobalClass.DSR == "Morth")
                return " Order By R.MatID";
            return " Order By cast(R.MatID as int)";
        }
    }
}
