/*
 * Reopens the shared estimate connection on GlobalClass.cnsEstCurrent, or closes it.
 * openCurrentEstConnection returns true only when Open succeeds; on any error it shows the message
 * and returns false.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Opens and closes the shared connection to the current estimate (GlobalClass.cnEstCurrent)
    /// on GlobalClass.cnsEstCurrent.
    /// </summary>
    class cdOpenConn
    {
        public bool openCurrentEstConnection()
        {
            bool opened = false;
            try
            {
                // The connection string cannot be changed while the connection is open, so an open
                // connection is closed first.
                if (GlobalClass.cnEstCurrent.State == ConnectionState.Open) { GlobalClass.cnEstCurrent.Close(); }
                GlobalClass.cnEstCurrent.ConnectionString = GlobalClass.cnsEstCurrent;
                GlobalClass.cnEstCurrent.Open();
                opened = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "openCurrentEstConnection");
            }
            return opened;
        }

        public void closCurrentEstConnection()
        {
            try
            {
                // Testing for "not Closed" rather than "Open" also closes a connection left in the
                // Broken state.
                if (GlobalClass.cnEstCurrent.State != ConnectionState.Closed) { GlobalClass.cnEstCurrent.Close(); }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "closCurrentEstConnection");
            }
        }
    }
}
