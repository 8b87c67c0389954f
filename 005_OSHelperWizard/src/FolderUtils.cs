using System;
using System.Collections.Generic;
using System.IO;

namespace OSHelperWizard
{
    public class FolderUtils
    {
        /// <summary>
        /// The path with each backslash turned into this system's separator, as the file calls that
        /// Mono does not map (Exists, Move, Delete, folders) need; elsewhere than on Windows a drive
        /// "X:" is the folder X: of the PC folder, the nearest folder up from the current one that
        /// holds it, whatever the current folder is. Unchanged on Windows.
        /// </summary>
        public static string Local(string path)
        {
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            if (Path.DirectorySeparatorChar == '/' && path.Length > 1 && path[1] == ':')
            {
                path = Char.ToUpper(path[0]) + path.Substring(1);
                for (string folder = Directory.GetCurrentDirectory(); folder != null; folder = Path.GetDirectoryName(folder))
                {
                    string drive = Path.Combine(folder, path.Substring(0, 2));
                    if (Directory.Exists(drive) || File.Exists(drive))
                    {
                        return Path.Combine(folder, path);
                    }
                }
            }
            return path;
        }

 		/// <summary>
 		/// Clears read-only and other attributes first because File.Delete fails on read-only
 		/// files; the directory is removed last, once empty.
 		/// </summary>
 		public static void DeleteDirectoryRecursive(string target_dir)
        {
            target_dir = Local(target_dir);
            string[] files = Directory.GetFiles(target_dir);
            string[] dirs = Directory.GetDirectories(target_dir);

            foreach (string file in files)
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }

            foreach (string dir in dirs)
            {
                FolderUtils.DeleteDirectoryRecursive(dir);
            }

            Directory.Delete(target_dir, false); 
        }

        public static void copy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            // GetDirectories runs before the existence check, so a missing source throws
            // DirectoryNotFoundException from here rather than the custom message below.
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }

            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                // Overwrite is false, so copying into a folder that already holds a same-named
                // file throws IOException.
                file.CopyTo(temppath, false);
            }

            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    copy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }
    }
}
