/*
 * Starts external processes on Windows or under Mono. Every method passes its argument text
 * through Arguments, and most resolve the executable through FolderUtils.Local. The
 * executeCommandThrowing overloads run a program hidden, wait for it and throw on timeout. The
 * executeCommand overloads capture standard output and return it as text with a success or error
 * line appended. They never throw, so callers must inspect the returned string.
 */
using System;
using System.Diagnostics;

namespace OSHelperWizard
{
    class Command
    {
        /// <summary>
        /// Mono on Linux splits an argument string as a Unix shell does, where a backslash escapes
        /// the next character; each backslash of a Windows path is doubled so the program gets it.
        /// </summary>
        public static string Arguments(string arguments)
        {
            return Environment.OSVersion.Platform == PlatformID.Unix ? arguments.Replace("\\", "\\\\") : arguments;
        }

        /// <summary>
        /// Waits at most 120000 ms, which is two minutes, and throws if the program is still
        /// running. The exit code is not examined.
        /// </summary>
        public static void executeCommandThrowing(string executable, string arguments)
        {
            try
            {
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = FolderUtils.Local(executable);
                    process.StartInfo.Arguments = Arguments(arguments);
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    process.Start();
                    if (!process.WaitForExit(120000))
                    {
                        throw new Exception("Timeout occurred.");
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Same as the overload above, except that the working folder is also mapped through
        /// FolderUtils.Local, so a Windows-style folder works under Mono too.
        /// </summary>
        public static void executeCommandThrowing(string executable, string arguments, string working_dir)
        {
            try
            {
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = FolderUtils.Local(executable);
                    process.StartInfo.Arguments = Arguments(arguments);
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    process.StartInfo.WorkingDirectory = FolderUtils.Local(working_dir);
                    process.Start();
                    if (!process.WaitForExit(120000))
                    {
                        throw new Exception("Timeout occurred.");
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static string executeCommand(string command)
        {
            try
            {
                string Result = "";
                // The whole command line goes to cmd after "/c" and is not resolved through
                // FolderUtils.Local. Only standard output is redirected; standard error is not
                // captured.
                ProcessStartInfo processinfo = new ProcessStartInfo("cmd", Arguments("/c " + command));
                processinfo.RedirectStandardOutput = true;
                processinfo.UseShellExecute = false;
                processinfo.CreateNoWindow = true;
                using (Process process = new Process())
                {
                    process.StartInfo = processinfo;
                    process.Start();
                    // Output is read to its end before WaitForExit, so the child cannot stall on a
                    // full output pipe.
                    Result = process.StandardOutput.ReadToEnd();
                    Console.WriteLine(Result);
                    // The end of the output can come before the exit, so the exit is awaited before
                    // ExitCode is read; the outcome is appended to the output text rather than thrown.
                    process.WaitForExit();
                    if (process.ExitCode == 0)
                    {
                        Result += "\nCommand executed successfully.";
                    }
                    else
                    {
                        Result += "\nError. Process exit code: " + process.ExitCode;
                    }
                }

                return Result;
            }
            catch (Exception ex)
            {
                // Start failures and other exceptions become a returned string beginning "Error: "
                // instead of propagating.
                return "Error: " + ex.ToString();
            }
        }

        /// <summary>
        /// Runs the mapped executable directly, without cmd. An exit code of 1, for example, yields
        /// the output followed by "\nError: Process exit code 1". That text contains "Error", which
        /// is what CabinetMaker checks for.
        /// </summary>
        public static string executeCommand(string exe, string command)
        {
            try
            {
                string Result = "";
                ProcessStartInfo processinfo = new ProcessStartInfo(FolderUtils.Local(exe), Arguments(command));
                processinfo.RedirectStandardOutput = true;
                processinfo.UseShellExecute = false;
                processinfo.CreateNoWindow = true;
                using (Process process = Process.Start(processinfo))
                {
                    Result = process.StandardOutput.ReadToEnd();
                    Console.WriteLine(Result);
                    process.WaitForExit();
                    if (process.ExitCode == 0)
                    {
                        Result += "\nCommand executed successfully.";
                    }
                    else
                    {
                        Result += "\nError: Process exit code " + process.ExitCode;
                    }
                }
                return Result;
            }
            catch (Exception ex)
            {
                return "Error: " + ex.ToString();
            }
        }
    }
}
