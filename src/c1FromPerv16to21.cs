/*
 * Upgrades data from a previous installation folder into the current one in a fixed sequence: copy
 * subfolder files from the old folder into GlobalClass.DBPath, import the old master file into the
 * NS database, copy NS into Master, then move C2016 and E2016 through NS into Master under both
 * the 2018 and 2021 names. Each import clears NS with cDelFromNS.doInitNS, loads it with cAdd2NS,
 * checks it with cCopyNS2Master.doChkNS2Master and copies it on. Every step catches its own
 * exceptions and shows them in a message box, so one failing stage does not stop the later ones.
 * State passes between steps through GlobalClass fields such as selectedFile, DSR and DBPath.
 */
using Esta14;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.IO;

namespace Esta14
{
    class c1FromPerv16to21
    {
        /// <summary>
        /// Connection string to the previous master file, set by doTryImport once a working
        /// password is found; openedWithPw builds its own local string of the same name instead.
        /// </summary>
        private String cns = "";

        public void doUpgrade16to21(String prevEstPath)
        {
            try
            {
                /* 
                 * copy all files from prevEstPath to this folder.
                 * copy data from NS to Master.
                 * copy data from nsxxxx2016 to master 2018,2021.
                 * 1) Copy nsxxxx2016 to master 2018 (2021) table NS
                 * 2) Copy data from NS to master.
                 * 
                 * */
                doCopyEstimates(prevEstPath);
                // Reads the master file directly from prevEstPath, not from the files copied in
                // the step before.
                doCopy2NS(prevEstPath);
                doCopyNS2Master();
                // Each call clears NS and reloads it from the database file registered for the
                // first DSR, stored under the second name, so the 2016 data ends up in both the
                // 2018 and 2021 datasets.
                doCopyNS2016to2018("C2016", "C2018");
                doCopyNS2016to2018("E2016", "E2018");
                doCopyNS2016to2018("C2016", "C2021");
                doCopyNS2016to2018("E2016", "E2021");
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "initRowsCount"); }
        }
        /// <summary>
        /// copy nsxxxx2016 to master 2018 (2021).
        /// </summary>
        /// <param name="fromDSR">nsXXXX2016</param> 
        /// <param name="toDSR">nsXXXX2018 or nsXXXX2021</param>
        private void doCopyNS2016to2018(String fromDSR, String toDSR)
        {
            try
            {
                cDBFileName fn = new cDBFileName();
                cDelFromNS d = new cDelFromNS();
                d.doInitNS();

                // Looks up the file registered for fromDSR in Master's DBNames; getDBFileName
                // returns an empty name when there is no row.
                String fName = fn.getDBFileName(fromDSR);
                String fromCns = "Data Source=" + GlobalClass.DBPath + "\\" + fName + ";Persist Security Info=False; Password = " + GlobalClass.dhearu;

                cAdd2NS an = new cAdd2NS();
                an.initRowsCount();
                // Reads fromDSR from that file and writes it into NS as toDSR.
                an.doImport1DSRNS(fromDSR, toDSR, fromCns, true);
                cCopyNS2Master cn = new cCopyNS2Master();
                cn.doChkNS2Master();

                // Copies the checked NS contents into Master while keeping the current
                // GlobalClass.DSR.
                doCopyNS2Master();
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "initRowsCount"); }
        }
        private void doCopyNS2Master()
        {
            try
            {
                // GlobalClass.DSR is saved here and written back after the copy, so whatever value
                // the copy leaves in it is discarded; if the copy throws, the restore is skipped.
                GlobalClass.DSRBeforeImport = GlobalClass.DSR;
                cCopyNS2Master cn = new cCopyNS2Master();
                cn.doCopyNS2Master();
                GlobalClass.DSR = GlobalClass.DSRBeforeImport;
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "initRowsCount"); }
        }
        private void doCopy2NS(String prevEstPath)
        {
            try
            {
                String prevMaster = prevEstPath + "\\master";
                if (File.Exists(prevMaster))
                {
                    // openedWithPw reads GlobalClass.selectedFile, so it must be set before
                    // doTryImport runs; nothing is imported when the master file is absent.
                    GlobalClass.selectedFile = prevMaster;
                    if (GlobalClass.selectedFile != "")
                    {
                        doTryImport(prevMaster);
                    }
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "initRowsCount"); }
        }
        /// <summary>
        /// Open the database file (selected by the user).
        /// </summary>
        private void doTryImport(String prevMaster)
        {
            try
            {
                String pw = "";
                // Tries GlobalClass.dhearu and then the four fixed passwords in order; the first
                // one that opens selectedFile is used, and pw stays empty if none works.
                if (openedWithPw(GlobalClass.dhearu))
                {
                    pw = GlobalClass.dhearu;
                }
                else if (openedWithPw("DB_PASSWORD_1"))
                {
                    pw = "DB_PASSWORD_1";
                }
                else if (openedWithPw("DB_PASSWORD_2"))
                {
                    pw = "DB_PASSWORD_2";
                }
                else if (openedWithPw("DB_PASSWORD_3"))
                {
                    pw = "DB_PASSWORD_3";
                }
                else if (openedWithPw("DB_PASSWORD_4"))
                {
                    pw = "DB_PASSWORD_4";
                }
                if (pw.Length > 0)
                {
                    cDelFromNS d = new cDelFromNS();
                    d.doInitNS();
                    // Kept in the field as well as passed to the import calls below.
                    cns = "Data Source="+prevMaster+";Persist Security Info=False;Password ="+ pw;
                    cAdd2NS an = new cAdd2NS();
                    // A file opened with the last password in the list is marked as version 12;
                    // any other password marks it as version 16.
                    an.EstaVersion = pw.Equals("DB_PASSWORD_4") ? "12" : "16";
                    an.initRowsCount();
                    // Takes the file name after the last backslash; the comparison below ignores
                    // case.
                    String[] ss = prevMaster.Split('\\');
                    String fileName = ss[ss.Length - 1];

                    cCopyNS2Master cn = new cCopyNS2Master();
                    // For a file named TEMPDB only one DSR is imported, into the current
                    // GlobalClass.DSR with an empty source DSR; otherwise doImportAllNS imports
                    // every DSR in the file.
                    if(fileName.ToUpper().Equals("TEMPDB"))
                    {
                        an.doImport1DSRNS(string.Empty, GlobalClass.DSR, cns, false);
                        cn.doChkNS2Master();
                    }
                    else
                    {
                        an.doImportAllNS(cns);
                        cn.doChkNS2Master();
                    }
                }
                else
                {
                    MessageBox.Show("Failed to open file", "Import",MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "frmNSView_Load"); }
        }
        /// <summary>
        /// check if the selected file can be opened without an error.
        /// </summary>
        private Boolean openedWithPw(String pw)
        {
            // Returns true only when Open succeeds, and the connection is closed again at once;
            // any exception, such as a wrong password or a file that is not a database, gives
            // false.
            Boolean okToOpen = false;
            String cns = "Data Source=" + GlobalClass.selectedFile + ";Persist Security Info=False; Password = " + pw;
            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(cns))
                {
                    conn.Open();
                }
                okToOpen = true;
            }
            catch (Exception)
            {
                // invalid password or invalid file type.
            }
            return okToOpen;
        }

        private void doCopyEstimates(String prevEstPath)
        {
            try
            {
                
                // A missing previous folder is skipped without a message.
                if (Directory.Exists(prevEstPath))        // if Path to file exists
                {
                    DirectoryCopy(prevEstPath, GlobalClass.DBPath, true);
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, "initRowsCount"); }
        }

        /// <summary>
        /// Copies the files of sourceDirName into destDirName and creates the folders as needed;
        /// with copySubDirs false only the top level is handled.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            DirectoryInfo[] dirs = dir.GetDirectories();
            // If the destination directory doesn't exist, create it. 
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }


            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            String temp;
            foreach (FileInfo file in files)
            {
                temp = Path.Combine(destDirName, file.Name);
                // Files are copied only when the destination is neither GlobalClass.DBPath nor its
                // Backup subfolder and the target does not exist yet. So in the call from
                // doCopyEstimates the top-level files and the Backup subfolder's own files are
                // skipped, while other subfolders and deeper levels are copied without
                // overwriting.
                if (!destDirName.Equals(GlobalClass.DBPath) && !destDirName.Equals(GlobalClass.DBPath + "\\Backup") && !File.Exists(temp))
                {
                    file.CopyTo(temp, false);
                }
            }

            // If copying subdirectories, copy them and their contents to new location. 
            String temppath;
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    temppath = Path.Combine(destDirName, subdir.Name);
                    // The recursive call creates each subfolder even when none of its files are
                    // copied.
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }
    }
}
