/*
 * Applies one-off corrections to the AnalysisC2023 and ItemsC2023 tables in the database named by
 * GlobalClass.cnsMaster. Each public method stands alone: it opens its own connection, runs one
 * fixed SQL statement and closes it, so the methods can be called in any order. Errors are not
 * rethrown; each method shows the exception message in a message box captioned with its own name.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Esta14
{
    class cCorrC2023
    {
        /// <summary>
        /// Removes only the row with ItemId '17.58.1' and SrNo 20, leaving that item's other rows
        /// in place; a second call finds nothing more to delete.
        /// </summary>
        public void doAnal17_58_1()
        {
            // Change the Analysis for building Handling Items
            try
            {
                String str = "";
                using (SqlCeConnection cnYr = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cnYr.Open();
                    // The command is created with the empty string, and the real SQL is assigned
                    // to CommandText before it runs.
                    using (SqlCeCommand cmdTmpYr = new SqlCeCommand(str, cnYr))
                    {
                        str = "Delete AnalysisC2023 Where ItemId = '17.58.1' And SrNo = 20";
                        cmdTmpYr.CommandText = str;
                        cmdTmpYr.ExecuteNonQuery();
                    }
                    cnYr.Close();
                }
            }
            catch (Exception ex) 
            {
                // The caption names the method so the user can tell which correction failed; the
                // caller sees no exception.
                MessageBox.Show(ex.Message, "doAnal17_58_1"); 
            }
        }
        public void doDeductItem()
        {
            // Some item should be deducted in 2023
            try
            {
                String str = "";
                using (SqlCeConnection cnYr = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cnYr.Open();
                    using (SqlCeCommand cmdTmpYr = new SqlCeCommand(str, cnYr))
                    {
                        // Negating flips the sign of each listed item's Price, so 150 becomes
                        // -150; a second call flips it back to 150, and a null Price stays null.
                        str = "Update ItemsC2023 Set Price = -Price Where ItemId In ('2.4', '2.5', '9.13', '9.15.1.1', '9.52', '11.42', '11.50', '16.76', '22.13.1', '22.13.2') ";
                        cmdTmpYr.CommandText = str;
                        cmdTmpYr.ExecuteNonQuery();
                    }
                    cnYr.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doDeductItem");
            }
        }
        public void doAnal16_86_1()
        {
            //Make 16.86.1 in Analysis
            try
            {
                String str = "";
                using (SqlCeConnection cnYr = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cnYr.Open();
                    using (SqlCeCommand cmdTmpYr = new SqlCeCommand(str, cnYr))
                    {
                        // The values written are fixed, so repeating the call leaves the same
                        // rows.
                        str = "Update AnalysisC2023 Set SortID = '16008601', AnalysisLevel = 1 Where ItemId = '16.86.1'";
                        cmdTmpYr.CommandText = str;
                        cmdTmpYr.ExecuteNonQuery();
                    }
                    cnYr.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doAnal16_86_1");
            }
        }
        public void doItem2_2()
        {
            //Make 2.2 in Items
            try
            {
                String str = "";
                using (SqlCeConnection cnYr = new SqlCeConnection(GlobalClass.cnsMaster))
                {
                    cnYr.Open();
                    using (SqlCeCommand cmdTmpYr = new SqlCeCommand(str, cnYr))
                    {
                        // Clears both unit columns and Price for item '2.2' and sets Gori to 2;
                        // repeated calls give the same row.
                        str = "Update ItemsC2023 Set EUnit = null, NUnit = null, Price = null, Gori = 2 Where ItemId = '2.2'";
                        cmdTmpYr.CommandText = str;
                        cmdTmpYr.ExecuteNonQuery();
                    }
                    cnYr.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "doItem2_2");
            }
        }
    }
}
