/*
 * Builds a cabinet archive with makecab.exe from a list of paths. AddFile and RemoveFile edit the
 * list. MakeCab quotes each path into a template from the executable's folder, writes the result
 * there as a directive file, runs makecab on it and then deletes it. Failures come out as
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace OSHelperWizard
{
    class CabinetMaker
    {
        /// <summary>
        /// Paths exactly as callers gave them, in the order they were added; duplicates are kept.
        /// </summary>
        private List<string> _files;

        public CabinetMaker()
        {
			_files = new List<string>();
        }

        public void AddFile(string path)
        {
            // Existence is checked on the path mapped by FolderUtils.Local, but the unmapped path
            // is what gets stored.
            if (!File.Exists(FolderUtils.Local(path)))
            {
                throw new Exception("Could not find the specified file: " + path);
            }

            _files.Add(path);
        }

        public void RemoveFile(string path)
        {
            // Removes only the first equal entry; a path that is absent is ignored.
            _files.Remove(path);
        }

        public void MakeCab()
        {
            try
            {
                string templatePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\DeploymentFilesTemplate.dff";
                string templateContent = File.ReadAllText(templatePath);

                if (string.IsNullOrEmpty(templateContent))
                {
                    throw new Exception("Could not read the cabinet template file");
                }

                string files = "";
                foreach (string file in _files)
                {
                    // Each path becomes one quoted line, so a.txt and b.txt give "a.txt" and
                    // "b.txt" on two newline-ended lines; an empty list replaces the placeholder
                    // with nothing.
                    files += "\"" + file + "\"\n";
                }

                string final = templateContent.Replace("FILES_REPLACE", files);

                string deploymentPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\DeploymentFiles.dff";
                File.WriteAllText(deploymentPath, final);

                // The directive file must exist until makecab finishes, so deletion comes after
                // the call returns; a failure inside makecab is reported in the returned text,
                // which is thrown on.
                string output = Command.executeCommand("makecab.exe", "/f " + Path.GetDirectoryName(Application.ExecutablePath) + "\\DeploymentFiles.dff");
                File.Delete(Path.GetDirectoryName(Application.ExecutablePath) + "\\DeploymentFiles.dff");
                // Any occurrence of "Error" counts as failure, which covers both the exit-code
                // text and the exception text that executeCommand appends.
                if (output.IndexOf("Error") >= 0)
                {
                    throw new Exception("makecab failed: " + output);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
