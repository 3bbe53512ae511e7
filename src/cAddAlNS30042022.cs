/*
 * Backs up master21 into a B1 subfolder only when no backup is there yet, then overwrites master21
 * with master21_Rp. It then runs, in this order, the cDelFromNS initialisation, the cAdd2NS import
 * against the B1 copy, and the cCopyNS2Master check and copy. Any exception stops the remaining
 * steps and is shown in a message box.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace Esta14
{
    class cAddAlNS30042022
    {
        #region Normsfile Loading
        public void cAddAlNS()
        {
            try
            {
                string applicationPath = Path.GetDirectoryName(Application.ExecutablePath);
                string strFile;

                if (!Directory.Exists(GlobalClass.DBPath + @"\B1"))
                    Directory.CreateDirectory(GlobalClass.DBPath + @"\B1");

                // The existence check keeps the first backup, so a later run does not replace it
                // with a master21 that has already been overwritten.
                if (!File.Exists(GlobalClass.DBPath + @"\B1\master21"))
                    File.Copy(GlobalClass.DBPath + @"\master21", GlobalClass.DBPath + @"\B1\master21", true);

                File.Copy(GlobalClass.DBPath + @"\master21_Rp", GlobalClass.DBPath + @"\master21", true);  // True to overwrite the file. If set to false and the file exists, an IOExceptionis thrown.

                cDelFromNS objcDelFromNS = new cDelFromNS();
                objcDelFromNS.doInitNS();

                strFile = GlobalClass.DBPath + @"\B1\master21";
                // The import works on the B1 backup, not on the master21 just replaced.
                string connect = @"Data Source=" + strFile + ";Persist Security Info=False; Password = " + GlobalClass.dhearu;

                cAdd2NS objcAdd2NS = new cAdd2NS();
                objcAdd2NS.EstaVersion = "21";
                objcAdd2NS.initRowsCount();
                cCopyNS2Master objcCopyNS2Master = new cCopyNS2Master();
                objcAdd2NS.doImportAllNS(connect);
                objcCopyNS2Master.doChkNS2Master();
                objcCopyNS2Master.doCopyNS2Master();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "frmNSView_Load");
            }
        }
        #endregion
    }
}
