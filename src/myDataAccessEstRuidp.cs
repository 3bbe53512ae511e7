/*
 * Reads and writes analysis constants kept in a SQL Server Compact table whose name is "Forms"
 * followed by GlobalClass.DSR, opening a new connection from GlobalClass.cnsMaster for each call.
 * getAnalConst loads selected columns into a DataTable. saveAnalConst first calls addAnalConst so
 * that the table holds at least one row, then writes the values from a cAnalConstRuidp in one
 * UPDATE. Each method catches its own exceptions and shows the message in a box titled with the
 * method name, so callers never see an exception.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace Esta14
{
    class myDataAccessEstRuidp
    {
        public DataTable getAnalConst()
        {
            // Created before the try so that a failed query still returns a DataTable, which is
            // then empty or only partly filled.
            DataTable dt = new DataTable();
            System.Data.SqlServerCe.SqlCeDataReader rdr = null;
            try
            {
                string strSQL = "";
                strSQL = strSQL + "SELECT Misc3Text1, Misc3Text4, Misc3Text3, Misc2Text1, Misc2Text2, Misc2Text3, Misc2Text4, ";
                strSQL = strSQL + "Misc1Text2, Misc1Text3, Misc1Text4, Misc3Text2, Water, quary, soil, flyash, preCast, BOM, OHMorth, ";
                strSQL = strSQL + "NITText6, NITText7 ";
                // The table name changes with GlobalClass.DSR, so every method here works on
                // whichever table that value selects.
                strSQL = strSQL + "FROM Forms" + GlobalClass.DSR;
                using (System.Data.SqlServerCe.SqlCeConnection cnMaster = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster ))
                {
                    cnMaster.Open();
                    System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(strSQL, cnMaster);
                    rdr = cmd.ExecuteReader();
                    // Load reads every row the reader returns, so the table has as many rows as
                    // the Forms table.
                    dt.Load(rdr);
                    cnMaster.Close();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "getAnalConst");
            }
            return dt;
        }
        /// <summary>
        /// Parses the numeric fields of cAC as doubles and writes them together with two text
        /// fields, overwriting the stored values.
        /// </summary>
        public void saveAnalConst(cAnalConstRuidp cAC)
        {
            try
            {
                // An UPDATE changes nothing when the table is empty, so a row is created first if
                // none exists; a failure there is reported in its own message box and the update
                // still runs.
                addAnalConst();
                string strSQL = "";
                // The statement has no WHERE clause, so every row in the table gets the same
                // values; Misc2Text3 and Misc1Text4 are read by getAnalConst but not written here.
                strSQL = strSQL + "Update " + "Forms" + GlobalClass.DSR + " Set ";
                strSQL = strSQL + "Misc3Text1 = @Misc3Text1, ";
                strSQL = strSQL + "Misc3Text2 = @Misc3Text2, ";
                strSQL = strSQL + "Misc3Text3 = @Misc3Text3, ";
                strSQL = strSQL + "Misc3Text4 = @Misc3Text4, ";
                strSQL = strSQL + "Misc2Text1 = @Misc2Text1, ";
                strSQL = strSQL + "Misc2Text2 = @Misc2Text2, ";
                strSQL = strSQL + "Misc2Text4 = @Misc2Text4, ";
                strSQL = strSQL + "Misc1Text2 = @Misc1Text2, ";
                strSQL = strSQL + "Misc1Text3 = @Misc1Text3, ";
                strSQL = strSQL + "quary = @quary, ";
                strSQL = strSQL + "soil = @soil, ";
                strSQL = strSQL + "flyash = @flyash, ";
                strSQL = strSQL + "preCast = @preCast, ";
                strSQL = strSQL + "BOM = @BOM, ";
                strSQL = strSQL + "NITText6 = @NITText6, ";
                strSQL = strSQL + "NITText7 = @NITText7, ";
                strSQL = strSQL + "OHMorth = @OHMorth, ";
                strSQL = strSQL + "Water = @Water ";                
                using (System.Data.SqlServerCe.SqlCeConnection cnMaster = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(strSQL, cnMaster);
                    cmd.Parameters.AddWithValue("Misc1Text2", cAC.M1T2);
                    cmd.Parameters.AddWithValue("Misc1Text3", cAC.M1T3);
                    // Prefixing "0" turns an empty or null field into "0", so it is stored as 0,
                    // and "12.5" becomes "012.5", which parses to 12.5; any text that still fails
                    // to parse makes the catch below report it and skips the update.
                    cmd.Parameters.AddWithValue("Misc2Text1", double.Parse("0" + cAC.M2T1));
                    cmd.Parameters.AddWithValue("Misc2Text2", double.Parse("0" + cAC.M2T2));
                    cmd.Parameters.AddWithValue("Misc2Text4", double.Parse("0" + cAC.M2T4));
                    cmd.Parameters.AddWithValue("Misc3Text1", double.Parse("0" + cAC.M3T1));
                    cmd.Parameters.AddWithValue("Misc3Text2", double.Parse("0" + cAC.M3T2));
                    cmd.Parameters.AddWithValue("Misc3Text3", double.Parse("0" + cAC.M3T3));
                    cmd.Parameters.AddWithValue("Misc3Text4", double.Parse("0" + cAC.M3T4));
                    cmd.Parameters.AddWithValue("quary", double.Parse("0" + cAC.quary));
                    cmd.Parameters.AddWithValue("soil", double.Parse("0" + cAC.soil));
                    cmd.Parameters.AddWithValue("flyash", double.Parse("0" + cAC.flyash));
                    cmd.Parameters.AddWithValue("preCast", double.Parse("0" + cAC.preCast));
                    cmd.Parameters.AddWithValue("BOM", double.Parse("0" + cAC.BOM));
                    cmd.Parameters.AddWithValue("OHMorth", double.Parse("0" + cAC.OHMorth));
                    // These two columns take the text fields as they are, without parsing.
                    cmd.Parameters.AddWithValue("NITText6", cAC.WaterText);
                    cmd.Parameters.AddWithValue("NITText7", cAC.CPText);
                    cmd.Parameters.AddWithValue("Water", double.Parse("0" + cAC.Water));
                    // The connection opens only after all parameters are bound, so it is held just
                    // for the single statement.
                    cnMaster.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cnMaster.Close();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "saveAnalConst");
            }
        }
        public void addAnalConst()
        {
            try
            {
                //check if record exist
                string strSQL = "Select Count(*) RCnt FROM Forms" + GlobalClass.DSR;
                using (System.Data.SqlServerCe.SqlCeConnection cnMaster = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsMaster))
                {
                    System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(strSQL, cnMaster);
                    cnMaster.Open();
                    object objRes = cmd.ExecuteScalar();  
                    // Count(*) comes back as an object and is converted to a 16-bit integer before
                    // it is compared with zero.
                    int iresult = Convert.ToInt16(objRes);
                    if (iresult.Equals(0))
                    {
                        // The new row sets only Water, to 1; the other columns keep their defaults
                        // until saveAnalConst overwrites them.
                        strSQL = "Insert Into Forms" + GlobalClass.DSR + "(Water) Values(1)";
                        cmd.CommandText = strSQL;
                        cmd.ExecuteNonQuery();                  
                    }
                    cmd.Dispose();
                    cnMaster.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, so saveAnalConst goes on to its update even
                // when this check or insert failed.
                System.Windows.Forms.MessageBox.Show(ex.Message, "addAnalConst");
            }
        }
    }
}
