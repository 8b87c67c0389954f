using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SuiteTests
{
	/// <summary>Drives a form through its own private controls and handlers, answering its message boxes.</summary>
	internal static class FormDriver
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

		public static T Get<T>(object target, string field)
		{
			return (T)target.GetType().GetField(field, Members).GetValue(target);
		}

		public static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, Members).Invoke(target, args);
		}

		/// <summary>Runs the action; every message box it opens is answered and its text is returned</summary>
		public static List<string> Answering(DialogResult answer, Action action)
		{
			List<string> shown = new List<string>();
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.OfType<Form>().ToList())
				{
					FieldInfo text = form.GetType().GetField("msgbox_text", Members);
					if (text != null && form.Visible)
					{
						shown.Add((string)text.GetValue(form));
						form.DialogResult = answer;
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			return shown;
		}

		/// <summary>Runs a program to its end; returns what it printed</summary>
		public static string Run(string program, string arguments)
		{
			System.Diagnostics.Process process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
			string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
			process.WaitForExit();
			return output;
		}

		/// <summary>Reads the given number of bytes from a connection, waiting at most 5 s for each part</summary>
		public static byte[] Receive(System.Net.Sockets.TcpClient client, int count)
		{
			byte[] buffer = new byte[count];
			client.ReceiveTimeout = 5000;
			int read = 0;
			while (read < count)
			{
				read += client.GetStream().Read(buffer, read, count - read);
			}
			return buffer;
		}

		/// <summary>Lets the forms work until the condition holds, at most the time given; returns whether it holds</summary>
		public static bool PumpUntil(Func<bool> condition, int milliseconds = 10000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!condition() && DateTime.Now < end)
			{
				Pump(50);
			}
			return condition();
		}

		/// <summary>Lets the form handle what is queued</summary>
		public static void Pump(int milliseconds = 200)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}
	}
}
