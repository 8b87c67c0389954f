using System;
using System.Diagnostics;

namespace OSHelperWizard
{
    class Command
    {
        /// <summary>
        /// Waits up to 120000 ms (two minutes) and throws on timeout; the process is not killed and
        /// keeps running.
        /// </summary>
        public static void executeCommandThrowing(string executable, string arguments)
        {
            try
            {
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = executable;
                    process.StartInfo.Arguments = arguments;
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    process.Start();
                    // The exit code is never read, so a tool that fails but exits in time counts
                    // as success.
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

        public static void executeCommandThrowing(string executable, string arguments, string working_dir)
        {
            try
            {
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = executable;
                    process.StartInfo.Arguments = arguments;
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    process.StartInfo.WorkingDirectory = working_dir;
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
        /// Runs the text through "cmd /c", so shell syntax such as pipes and redirection works, but
        /// quotes in the command must survive cmd parsing.
        /// </summary>
        public static string executeCommand(string command)
        {
            try
            {
                string Result = "";
                ProcessStartInfo processinfo = new ProcessStartInfo("cmd", "/c " + command);
                processinfo.RedirectStandardOutput = true;
                processinfo.UseShellExecute = false;
                processinfo.CreateNoWindow = true;
                using (Process process = new Process())
                {
                    process.StartInfo = processinfo;
                    process.Start();
                    // ReadToEnd blocks until the process closes its output; there is no timeout,
                    // so a hung tool blocks the caller indefinitely.
                    Result = process.StandardOutput.ReadToEnd();
                    Console.WriteLine(Result);
                    // ExitCode is read after output reaches end of stream; the outcome is appended
                    // to the output text rather than thrown.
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
                // Errors, including a failed start, come back as text starting with "Error: ", so
                // callers must inspect the string.
                return "Error: " + ex.ToString();
            }
        }

        public static string executeCommand(string exe, string command)
        {
            try
            {
                string Result = "";
                ProcessStartInfo processinfo = new ProcessStartInfo(exe, command);
                processinfo.RedirectStandardOutput = true;
                processinfo.UseShellExecute = false;
                processinfo.CreateNoWindow = true;
                using (Process process = Process.Start(processinfo))
                {
                    Result = process.StandardOutput.ReadToEnd();
                    Console.WriteLine(Result);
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
