using System;
using System.IO;
using System.Collections.Generic;

namespace Esta14
{
    class cBackup
    {
        /// <summary>
        /// Recursive folder copy that overwrites existing files in the destination.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }
            // Subfolders are listed before the destination is created, so a destination nested
            // inside the source is not picked up on this level.
            DirectoryInfo[] dirs = dir.GetDirectories();
            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }
            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, true);
            }
            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    // Subfolders named "Backup" are skipped at every depth, so a backup stored
                    // inside the data folder is not copied into itself. The comparison is
                    // case-sensitive.
                    if (!subdir.Name.Equals ("Backup"))
                    {
                        DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                    }
                }
            }
        }
      
       
    }
   
       
}
