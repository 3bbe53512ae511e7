/*
 * Copies up to five stamp texts from the first branch row of the estimate database into the Signs
 * table of the master database. It writes one row per designation code, in the order EE, AE, JE,
 * SE, CE. getStmpBrn reads the branch through myDataAccessEst.getBranch on its own short-lived
 * connection, then reuses one parameterized insert and swaps the two parameter values for each
 * designation. delAllSigns empties Signs through the shared GlobalClass.cnEstCurrent connection.
 * Any exception in either method ends it quietly, with no message.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cRepSigns
    {
        public void getStmpBrn()
        {
            // Each stamp starts as an empty string, and an empty stamp means no insert for that
            // designation.
            string Stamp1 = "";
            string Stamp2 = "";
            string Stamp3 = "";
            string Stamp4 = "";
            string Stamp5 = "";

            try
            {
                DataTable dtbl = new DataTable();

                myDataAccessEst myData = new myDataAccessEst();
                using(SqlCeConnection conSel = new SqlCeConnection(GlobalClass.cnsEstimate))
                {
                    conSel.Open();
                    dtbl = myData.getBranch(conSel);
                }
                // Only the first branch row is read. An empty table throws here, and the method
                // then ends with nothing inserted.
                DataRow dr = dtbl.Rows[0];
                // A null column gives an empty string through ToString, so that designation is
                // skipped like a blank one.
                Stamp1 = dr["Stamp1"].ToString();
                Stamp2 = dr["Stamp2"].ToString();
                Stamp3 = dr["Stamp3"].ToString();
                Stamp4 = dr["Stamp4"].ToString();
                Stamp5 = dr["Stamp5"].ToString();

                string sqlStr = "Insert Into Signs (Desig, Stamp) Values (@Desig, @Stamp)";
                using (SqlCeConnection conIns = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    using(SqlCeCommand cmd = new SqlCeCommand(sqlStr, conIns))
                    {
                        conIns.Open();
                        // The parameters are added once by name and later changed by position:
                        // index 0 is Desig and index 1 is Stamp, matching the order of these two
                        // calls.
                        cmd.Parameters.AddWithValue("Desig", "EE");
                        cmd.Parameters.AddWithValue("Stamp", Stamp1);
                        cmd.CommandText = "Insert Into Signs (Desig, Stamp) Values (@Desig, @Stamp)";
                        // Example: if only Stamp1 and Stamp3 hold text, two rows are inserted, EE
                        // and JE.
                        if(!Stamp1.Equals(String.Empty))
                            cmd.ExecuteNonQuery();
                        cmd.Parameters[0].Value = "AE";
                        cmd.Parameters[1].Value = Stamp2;
                        if(!Stamp2.Equals(String.Empty))
                             cmd.ExecuteNonQuery();
                        cmd.Parameters[0].Value = "JE";
                        cmd.Parameters[1].Value = Stamp3;
                        if (!Stamp3.Equals(String.Empty))
                            cmd.ExecuteNonQuery();
                        cmd.Parameters[0].Value = "SE";
                        cmd.Parameters[1].Value = Stamp4;
                        if (!Stamp4.Equals(String.Empty))
                            cmd.ExecuteNonQuery();
                        cmd.Parameters[0].Value = "CE";
                        cmd.Parameters[1].Value = Stamp5;
                        if (!Stamp5.Equals(String.Empty))
                            cmd.ExecuteNonQuery();
                    }
                }


            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Removes every row from Signs using GlobalClass.cnEstCurrent. This method neither opens
        /// nor closes that connection, so the caller must already have it open.
        /// </summary>
        public void delAllSigns()
        {
            try
            {
                string sqlStr = "Delete Signs";
                using (SqlCeCommand cmd = new SqlCeCommand(sqlStr, GlobalClass.cnEstCurrent))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
        }


    }
}
