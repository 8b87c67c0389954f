using System;
using System.Windows.Forms;

namespace Servers
{
	static class Program
	{
		/// <summary>The main entry point: the opening window</summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FormOpening());
		}
	}
}
