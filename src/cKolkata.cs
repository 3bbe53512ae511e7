/*
 * Makes sure a table named AnalysisCalcutta exists in the master database, and copies the
 * quantities it holds into the Analysis table of a given DSR. doAnalysisCalcutta counts matching
 * rows in information_schema.tables and creates the three-column table only when that count is
 * zero. updateKolkataAnalQty reads every AnalysisCalcutta row and runs one parameterized update
 * per row. Each step opens its own connection from GlobalClass.cnsMaster, and both public methods
 * report errors in a message box instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cKolkata
    {
        public void doAnalysisCalcutta()
        {
            try
            {
                // The check must come first, because CREATE TABLE on a table that already exists
                // throws, and that error would then be shown in the message box.
                if (!AnalysisCalcuttaExists())
                {
                    doCreateTableAnalysisCalcutta();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doAnalysisCalcutta");
            }
        }
        private bool AnalysisCalcuttaExists()
        {
            object retValue;
            bool blnItTables = false;

            // The count is zero when the table is absent and positive when it is present.
            string strCmdExits = "Select Count(*) tabCnt From information_schema.tables Where table_name = 'AnalysisCalcutta'";
            using (SqlCeConnection cnBaseCur = new SqlCeConnection(GlobalClass.cnsMaster))
            {
                using (SqlCeCommand cmdBaseCur = new SqlCeCommand(strCmdExits, cnBaseCur))
                {
                    cnBaseCur.Open();

                    retValue = cmdBaseCur.ExecuteScalar();
                }
            }
            // The scalar is converted through its string form, so a count of 1 gives "1" and then
            // true.
            if (Convert.ToInt16(retValue.ToString()) > 0)
            {
                blnItTables = true;
            }
            return blnItTables;

        }
        private void doCreateTableAnalysisCalcutta()
        {

            string StrSql = "";
            // All three columns are nullable. ItemId and MatId hold at most 15 characters.
            StrSql =    StrSql + "CREATE TABLE [AnalysisCalcutta] (";
            StrSql =    StrSql + "[ItemId] nvarchar(15) NULL";
            StrSql =    StrSql + ", [MatId] nvarchar(15) NULL";
            StrSql =    StrSql + ", [Qty] float NULL";
            StrSql =    StrSql + ")";


            using (SqlCeConnection cnBaseCur = new SqlCeConnection(GlobalClass.cnsMaster))
            {
                using (SqlCeCommand cmdBaseCur = new SqlCeCommand(StrSql, cnBaseCur))
                {
                    cnBaseCur.Open();

                    cmdBaseCur.ExecuteNonQuery();
                }
            }




        }
        public void updateKolkataAnalQty(string DSR)
        {
            string itemId ="";
            string matId = "";
            try
            {

            string strSql = "Select * From AnalysisCalcutta";
            using (SqlCeConnection cnBaseCur = new SqlCeConnection(GlobalClass.cnsMaster))
            {
                using (SqlCeCommand cmdBaseCur = new SqlCeCommand(strSql, cnBaseCur))
                {

                    cnBaseCur.Open();
                    using (SqlCeDataReader dtrBaseCur = cmdBaseCur.ExecuteReader())
                    {
                        while (dtrBaseCur.Read())
                        {
                            itemId = dtrBaseCur["ItemId"].ToString();
                            matId = dtrBaseCur["MatId"].ToString();
                            double qty = Convert.ToDouble(dtrBaseCur["Qty"].ToString());

                            // The scaling depends on the global GlobalClass.DSR, not on the DSR
                            // argument. For example, a Qty of 2500 for MatId 2201 is written as
                            // 2.5.
                            if (GlobalClass.DSR.Equals("C2021"))
                            {
                                if (matId.Equals("2201") || matId.Equals("2602") || matId.Equals("2603") )
                                {
                                    qty /= 1000;
                                }
                            }

                            strSql = "";
                            // The target table is "Analysis" followed by DSR, so "C2021" gives
                            // AnalysisC2021. Every row matching both ids receives the quantity,
                            // and a row with no match changes nothing.
                            strSql = strSql + "Update Analysis" + DSR + " Set Qty = @Qty";
                            strSql = strSql + " Where ItemId = @ItemId";
                            strSql = strSql + " And MatId = @MatId";

                            // A separate command on the same connection runs each update while the
                            // reader is still open.
                            using (SqlCeCommand cmdUpdate = new SqlCeCommand(strSql, cnBaseCur))
                            {
                                cmdUpdate.Parameters.AddWithValue("@Qty", qty);
                                cmdUpdate.Parameters.AddWithValue("@ItemId", itemId);
                                cmdUpdate.Parameters.AddWithValue("@MatId", matId);
                                cmdUpdate.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            }
            catch (Exception ex)
            {
                // The message ends with the ItemId of the last row read, which is the row that
                // failed when the error came from the loop.
                MessageBox.Show(ex.Message + itemId, "updateKolkataAnalQty");
            }
        }
    }
}
