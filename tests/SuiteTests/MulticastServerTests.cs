/*
 * Checks that MulticastServer starts the program uftp.exe in its folder with the configured
 * settings as arguments, and that Stop ends it. A shell script records each argument on its own
 * line and then runs a copy of sleep named uftp, so the test can read the arguments back and look
 * for a live process by that name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using MulticastLibrary;
using Xunit;

namespace SuiteTests
{
	public class MulticastServerTests
	{
		/// <summary>A folder holding uftp.exe: a script that records its arguments, then waits on a child program named uftp (Mono names its own children by path).</summary>
		internal static string MakeFakeUftp()
		{
			string dir = Path.Combine(Path.GetTempPath(), "uftp-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.Copy("/bin/sleep", Path.Combine(dir, "uftp"));
			File.WriteAllText(Path.Combine(dir, "uftp.exe"), "#!/bin/sh\nprintf '%s\\n' \"$@\" >> \"$(dirname \"$0\")/args.txt\"\n\"$(dirname \"$0\")/uftp\" 60\n");
			Process.Start("chmod", "+x \"" + dir + "/uftp.exe\"").WaitForExit();
			return dir;
		}

		/// <summary>
		/// Polls up to 10 s (100 tries of 100 ms) for the file to appear, then waits 200 ms more so
		/// the script can finish writing; ReadAllText throws if the file never came.
		/// </summary>
		internal static string WaitForFile(string path)
		{
			for (int i = 0; i < 100 && !File.Exists(path); i++)
			{
				Thread.Sleep(100);
			}
			Thread.Sleep(200);
			return File.ReadAllText(path);
		}

		[Fact]
		public void StartRunsUftpWithTheSettingsAndStopEndsIt()
		{
			string dir = MakeFakeUftp();
			MulticastServer server = new MulticastServer(dir + "\\");
			server.ImageFile = "/tmp/my image.wim";
			server.Address = "225.6.7.8";
			server.Port = "1045";
			server.InterfaceAddress = "127.0.0.1";
			server.MaximumSpeed = "819200";
			// Nothing to stop before the first start
			Assert.False(server.IsRunning());
			server.Stop();
			server.Start();

			// Each argument is on its own line, so the space in "my image.wim" shows the path
			// reached uftp as one argument; the -R value 819200 is passed through unchanged.
			Assert.Equal("-R\n819200\n-M\n225.6.7.8\n-p\n1045\n-I\n127.0.0.1\n/tmp/my image.wim\n", WaitForFile(Path.Combine(dir, "args.txt")));
			Assert.True(server.IsRunning());

			server.Stop();
			for (int i = 0; i < 50 && server.IsRunning(); i++)
			{
				Thread.Sleep(100);
			}
			Assert.False(server.IsRunning());
			// No process named uftp remaining shows that Stop ended the sleeping child too, not
			// only the script.
			Assert.Empty(Process.GetProcessesByName("uftp"));
		}
	}
}
