/*
 * Starts the program. It fills GlobalClass with the data folder and the connection strings to the
 * databases in it, then runs the main form. setGlobals reads the first DSR listed in masterL, and
 * only then can it set the master connection and the estimate folder.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Esta14
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // A relative DataPath, such as the default data, resolves against the current working
            // directory.
            setGlobals(Path.GetFullPath(Properties.Settings.Default.DataPath));
            Application.Run(new frmMain());
        }

        /// <summary>
        /// Points GlobalClass at the data folder: the rate-book list (masterL), the default
        /// rate book and its estimate folder, the estimate template and the NS database.
        /// </summary>
        public static void setGlobals(string dataPath)
        {
            GlobalClass.DBPath = dataPath;
            // cns reads this password, so it must be set before the connection strings below.
            GlobalClass.dhearu = "<ESTIMATE_PASSWORD_CURRENT>";
            GlobalClass.prinodor = "<NS_PASSWORD_CURRENT>";
            GlobalClass.cnsMasterL = cns("masterL");
            GlobalClass.cnsEstimate = cns("Estimate");
            GlobalClass.cnsNS = cns("NS");

            clDBNames cldb = new clDBNames();
            DataTable dt = cldb.getDBNames();
            // With no rows, DSR keeps its previous value.
            if (dt.Rows.Count > 0) { GlobalClass.DSR = dt.Rows[0]["DSR"].ToString(); }

            cDBFileName cdb = new cDBFileName();
            GlobalClass.cnsMaster = cns(cdb.getDBFileName(GlobalClass.DSR));
            GlobalClass.EstPath = GlobalClass.DBPath + "\\" + cldb.getEstPath(GlobalClass.DSR);
        }

        private static string cns(string fileName)
        {
            return "Data Source=" + GlobalClass.DBPath + "\\" + fileName + ";Persist Security Info=False; Password =" + GlobalClass.dhearu;
        }
    }
}
