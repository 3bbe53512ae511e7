using System;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cMktRatesNS
    {
        /// <summary>
        /// Returns the newest (highest) LocID for a name in Locations of the current DSR. If the
        /// name is missing, result is null and the call throws.
        /// </summary>
        public long getLocationID(SqlCeConnection conn, String locName)
        {
            try
            {
                DataSet ds = new DataSet();
                object result;
                // The table name is built from GlobalClass.DSR, so each rate book has its own
                // Locations table.
                String sql = "SELECT MAX(LocID) FROM Locations" + GlobalClass.DSR +
                    " Where LocName = @locName";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("LocName", locName);
                    result = cmd.ExecuteScalar();
                }
                long locId = 0;
                locId = Convert.ToInt64(result.ToString());
                return locId;

            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// Inserts a location and seeds its market rates from the current Materials prices.
        /// </summary>
        public void addLoc(SqlCeConnection conn, String locName)
        {
            try
            {
                String sql = "Insert Into Locations" + GlobalClass.DSR + " (LocName) Values (@LocName)";
                using (SqlCeCommand cmd = new SqlCeCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("LocName", locName);
                    cmd.ExecuteNonQuery();
                    // Reads LocID back by name; the newest row for the name has the highest LocID.
                    sql = "Select MAX(LocID) From Locations" + GlobalClass.DSR + " Where LocName = @LocName";
                    cmd.CommandText = sql;
                    object obj = cmd.ExecuteScalar();
                    // get the locID
                    long locID = long.Parse(obj.ToString());
                    addMktRates(conn, locID);
                }
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// Adds one MarketRates row per material, with MktPrice and BP both starting at the
        /// material's Price.
        /// </summary>
        private void addMktRates(SqlCeConnection conn, long LocID)
        {
            try
            {
                String sql = "Select * From MarketRates" + GlobalClass.DSR + " Where LocID = " + LocID.ToString();
                // The adapter uses GlobalClass.cnsDest while Materials is read through conn, so
                // both must point to the same database.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, GlobalClass.cnsDest))
                {
                // build insert, update and delete commands
                using (SqlCeCommandBuilder builder = new SqlCeCommandBuilder(da))
                {
                    DataSet ds = new DataSet();
                    // Filling with the new LocID gives the schema and normally no rows, so Update
                    // performs only inserts.
                    da.Fill(ds, "MarketRates");
                    // read the size from Materials DSR, create row and save to MarketRates DSR.
                    sql = "Select MatID, Price From Materials" + GlobalClass.DSR;
                    using (SqlCeCommand cmd = new SqlCeCommand(sql, conn))
                    {
                        using (SqlCeDataReader sdr = cmd.ExecuteReader())
                        {
                            while (sdr.Read())
                            {
                                // create a data row, save to MarketRates.
                                DataRow dr = ds.Tables[0].NewRow();
                                dr["LocID"] = LocID;
                                dr["MatId"] = sdr["MatId"];
                                dr["MktPrice"] = sdr["Price"];
                                dr["BP"] = sdr["Price"];
                                ds.Tables[0].Rows.Add(dr);
                            }
                        }
                    }
                    // save to MarketRates                    
                    da.Update(ds, "MarketRates");
                }
                }

            }
            catch (Exception ex)
            { throw ex; }
        }
    }
}
