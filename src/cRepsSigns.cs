/*
 * Reads and edits two tables in a SQL Server Compact database: Signs, which pairs each Desig with
 * a Stamp, and RepsSigns, which places a Desig at a CellNo for a RepID. Most methods work on the
 * connection the caller passes in. The methods that call ExecuteNonQuery, ExecuteScalar or
 * ExecuteReader need that connection to be open already, while an adapter's Fill opens and closes
 * a closed connection by itself. copyAllFromMaster instead opens its own source connection from
 * GlobalClass.cnsEstimate and writes through GlobalClass.cnEstCurrent by calling addDesig and
 * addRepsSign for each row. Every method catches its own exceptions and shows the message in a
 * MessageBox, so a caller never sees a throw and gets an empty table, false, or nothing back.
 */
using System;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Holds no fields, so each call stands alone and one instance can be shared freely.
    /// </summary>
    class cRepsSigns
    {
        /// <summary>
        /// Returns every column of every Signs row, sorted by Desig. The empty DataTable created
        /// first is what comes back on any failure, so a caller cannot tell a failed query from an
        /// empty Signs table.
        /// </summary>
        public System.Data.DataTable getSigns(System.Data.SqlServerCe.SqlCeConnection conn)
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();
            try
            {
                System.Data.DataSet dataSet = new System.Data.DataSet();
                string str = "SELECT * FROM Signs ORDER BY Desig";
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(str, conn))
                {
                    using (System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter(exSQLCommand))
                    {
                        adapter.Fill(dataSet);
                    }
                }
                // A single SELECT fills exactly one table, so index 0 is the result; the returned
                // table stays attached to its DataSet.
                dataTable = dataSet.Tables[0];
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "getSigns");
            }
            return dataTable;
        }
        /// <summary>
        /// Returns only RepID and RepName, sorted by name, on the same empty-table-on-failure terms
        /// as getSigns.
        /// </summary>
        public System.Data.DataTable getReps(System.Data.SqlServerCe.SqlCeConnection conn)
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();
            try
            {
                System.Data.DataSet dataSet = new System.Data.DataSet();
                string str = "SELECT RepID, RepName FROM Reps ORDER BY RepName";
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(str, conn))
                {
                    using (System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter(exSQLCommand))
                    {
                        adapter.Fill(dataSet);
                    }
                }
                dataTable = dataSet.Tables[0];
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "getReps");
            }
            return dataTable;
        }
        /// <summary>
        /// For one rep, pairs each CellNo with the Stamp of the Desig placed there by joining
        /// RepsSigns to Signs on Desig. The inner join drops any RepsSigns row whose Desig has no
        /// Signs row. The query has no ORDER BY, so rows come back in whatever order the engine
        /// returns them.
        /// </summary>
        public System.Data.DataTable getRepsStamps(string repNo, System.Data.SqlServerCe.SqlCeConnection conn)
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();
            try
            {
                System.Data.DataSet dataSet = new System.Data.DataSet();
                string str = "Select CellNo, Stamp From RepsSigns R Inner Join Signs S on R.Desig = S.Desig Where Repid = @RepID";
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(str, conn))
                {
                    exSQLCommand.Parameters.AddWithValue("RepID", repNo);
                    using (System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter(exSQLCommand))
                    {
                        adapter.Fill(dataSet);
                    }
                }
                dataTable = dataSet.Tables[0];
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "getRepsStamps");
            }
            return dataTable;
        }
        /// <summary>
        /// Removes only the Signs row for desig. RepsSigns rows that still name it stay behind and
        /// then vanish from getRepsStamps through its inner join, so callers can use
        /// desigExistsInReps before deleting.
        /// </summary>
        public void deleteDesig(string desig, System.Data.SqlServerCe.SqlCeConnection conn)
        {
            try
            {
                string str = "Delete From Signs Where Desig = @Desig";
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(str, conn))
                {
                    exSQLCommand.Parameters.AddWithValue("Desig", desig);
                    exSQLCommand.ExecuteNonQuery();
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "deleteDesig");
            }
            return;
        }
        /// <summary>
        /// Replaces the Stamp of an existing Desig. When no row matches, the update touches zero
        /// rows and returns quietly with no message.
        /// </summary>
        public void updateDesig(string desig, string stamp, System.Data.SqlServerCe.SqlCeConnection conn)
        {
            try
            {
                string str = "update Signs Set Stamp = @Stamp Where Desig = @Desig";
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(str, conn))
                {
                    exSQLCommand.Parameters.AddWithValue("Desig", desig);
                    exSQLCommand.Parameters.AddWithValue("Stamp", stamp);
                    exSQLCommand.ExecuteNonQuery();
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "updateDesig");
            }
            return;
        }
        /// <summary>
        /// Re-points one cell, chosen by the pair of RepID and CellNo, to a different Desig. It
        /// adds no row when the pair is absent, so a new cell needs addRepsSign instead.
        /// </summary>
        public void updateRepsSign(string repID, string cellNo, string desig, System.Data.SqlServerCe.SqlCeConnection conn)
        {
            try
            {
                string str = "Update RepsSigns Set Desig = @Desig Where RepID = @RepID And CellNo = @CellNo";
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(str, conn))
                {
                    exSQLCommand.Parameters.AddWithValue("RepID", repID);
                    exSQLCommand.Parameters.AddWithValue("CellNo", cellNo);
                    exSQLCommand.Parameters.AddWithValue("Desig", desig);
                    exSQLCommand.ExecuteNonQuery();
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "updateRepsSign");
            }
            return;
        }
        /// <summary>
        /// Adds one cell placement. Whether a second row for the same RepID and CellNo is refused
        /// depends on the table's keys; a refusal shows up only as a message box.
        /// </summary>
        public void addRepsSign(string repID, string cellNo, string desig, System.Data.SqlServerCe.SqlCeConnection conn)
        {
            try
            {
                string str = "Insert Into RepsSigns(RepID, CellNo, Desig)  Values(@RepID, @CellNo, @Desig)";
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(str, conn))
                {
                    exSQLCommand.Parameters.AddWithValue("RepID", repID);
                    exSQLCommand.Parameters.AddWithValue("CellNo", cellNo);
                    exSQLCommand.Parameters.AddWithValue("Desig", desig);
                    exSQLCommand.ExecuteNonQuery();
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "addRepsSign");
            }
            return;
        }
        /// <summary>
        /// Adds one Signs row. copyAllFromMaster also calls it once for each master row, passing
        /// GlobalClass.cnEstCurrent.
        /// </summary>
        public void addDesig(string desig, string stamp, System.Data.SqlServerCe.SqlCeConnection conn)
        {
            try
            {
                string str = "Insert Into Signs (Desig, Stamp) Values (@Desig, @Stamp)"; 
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(str, conn))
                {
                    exSQLCommand.Parameters.AddWithValue("Desig", desig);
                    exSQLCommand.Parameters.AddWithValue("Stamp", stamp);
                    exSQLCommand.ExecuteNonQuery();
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "addDesig");
            }
            return;
        }
        /// <summary>
        /// Counts the Signs rows carrying desig and reports true for any count above zero. A failed
        /// query also yields false, the same answer as a missing Desig.
        /// </summary>
        public bool desigExists(string desig, System.Data.SqlServerCe.SqlCeConnection conn)
        {
            bool isExists = false;
            try
            {
                int cnt = 0;
                string str = "Select Count(*) Cnt From Signs Where Desig = @Desig";
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(str, conn))
                {
                    exSQLCommand.Parameters.AddWithValue("Desig", desig);
                    // ExecuteScalar returns the COUNT value as an object, and Convert turns it
                    // into a number for the test below.
                    cnt = Convert.ToInt16(exSQLCommand.ExecuteScalar());
                }
                if (cnt > 0)
                {
                    isExists = true;
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "desigExists");
            }
            return isExists;
        }
        /// <summary>
        /// Same test against RepsSigns. For example, a Desig placed in three cells gives a count of
        /// 3 and returns true.
        /// </summary>
        public bool desigExistsInReps(string desig, System.Data.SqlServerCe.SqlCeConnection conn)
        {
            bool isExists = false;
            try
            {
                int cnt = 0;
                string str = "Select Count(*) Cnt From RepsSigns Where Desig = @Desig";
                using (System.Data.SqlServerCe.SqlCeCommand exSQLCommand = new System.Data.SqlServerCe.SqlCeCommand(str, conn))
                {
                    exSQLCommand.Parameters.AddWithValue("Desig", desig);
                    cnt = Convert.ToInt16(exSQLCommand.ExecuteScalar());
                }
                if (cnt > 0)
                {
                    isExists = true;
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "desigExistsInReps");
            }
            return isExists;
        }
        /// <summary>
        /// Replaces both local tables with the master copy. The deletes run once the master
        /// connection is open, so a master that cannot be opened leaves the local tables as they
        /// are. There is no transaction.
        /// </summary>
        public void copyAllFromMaster()
        {
            try
            {
                string str = "Delete From Signs";
                // conEstimate is the master source, opened here and closed by the using block.
                // GlobalClass.cnEstCurrent is the local target and must already be open, because
                // commands run on it without opening it.
                using (System.Data.SqlServerCe.SqlCeConnection conEstimate = new System.Data.SqlServerCe.SqlCeConnection(GlobalClass.cnsEstimate))
                {
                    using (System.Data.SqlServerCe.SqlCeCommand exCommand = new System.Data.SqlServerCe.SqlCeCommand(str, conEstimate))
                    {
                        conEstimate.Open();
                        // The constructor text is overwritten before each run, so this one command
                        // clears both local tables in turn.
                        using (System.Data.SqlServerCe.SqlCeCommand delCommand = new System.Data.SqlServerCe.SqlCeCommand(str, GlobalClass.cnEstCurrent))
                        {
                            delCommand.CommandText = "Delete From Signs";
                            delCommand.ExecuteNonQuery();
                            // RepsSigns is emptied as well, so no local cell keeps pointing at a
                            // Desig that the reload might not bring back.
                            delCommand.CommandText = "Delete From RepsSigns";
                            delCommand.ExecuteNonQuery();
                        }
                        exCommand.CommandText = "Select * From Signs";
                        using (System.Data.SqlServerCe.SqlCeDataReader rs = exCommand.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                // addDesig catches its own errors, so a row that fails to insert
                                // shows a message box and the loop goes on with the next master
                                // row instead of stopping the copy.
                                addDesig(rs["Desig"].ToString(), rs["Stamp"].ToString(), GlobalClass.cnEstCurrent);
                            }
                        }
                        exCommand.CommandText = "Select * From RepsSigns";
                        // The first reader is disposed before this second ExecuteReader runs on
                        // the same command and connection.
                        using (System.Data.SqlServerCe.SqlCeDataReader rs = exCommand.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                addRepsSign(rs["RepID"].ToString(), rs["CellNo"].ToString(), rs["Desig"].ToString(), GlobalClass.cnEstCurrent);
                            }
                        }
                    }
                }
            }
            catch (Exception exMessage)
            {
                MessageBox.Show(exMessage.Message, "deleteDesig");
            }
            return;
        }
    }
}
