/*
 * Sends ImageFile by multicast by running uftp.exe from a given folder on a background worker,
 * passing the public properties as command-line arguments. Start creates a worker whose loop
 * starts the process, waits for it to exit, and starts it again until cancellation is requested.
 * Stop requests that cancellation, kills processes named uftp, and disposes the process and
 * worker. The worker reads the settings when it begins, so set them before Start.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace MulticastLibrary
{
	public class MulticastServer
	{
		#region Private Properties

		private String UftpPath { get; set; }

		private Process UftpProcess { get; set; }

		private BackgroundWorker WorkerThread { get; set; }

		#endregion

		#region Public Properties

		public String ImageFile { get; set; }

		public String Address { get; set; }

		public String Port { get; set; }

		public String InterfaceAddress { get; set; }

		public String MaximumSpeed { get; set; }

		#endregion

		#region Constructor

		public MulticastServer( String uftpPath )
		{
			UftpPath = uftpPath;
            if (UftpPath.EndsWith("\\"))
            {
                UftpPath = UftpPath.Substring(0, UftpPath.Length-1);
            }
		}

		#endregion

		#region Public Functions

		public void Start()
		{
			// A transfer that runs already is kept, so no second worker is left running beside it.
			if( IsRunning() )
			{
				return;
			}
			#region Initialize
			WorkerThread = new BackgroundWorker();
			WorkerThread.WorkerSupportsCancellation = true;
			WorkerThread.WorkerReportsProgress      = false;
			WorkerThread.DoWork                     += new DoWorkEventHandler( bw_MulticastDoWork );
			#endregion
			#region Run
			// The worker is a fresh one here, so this check is always true for it.
			if( !WorkerThread.IsBusy )
			{
				WorkerThread.RunWorkerAsync();
			}
			#endregion
		}

		#endregion

		#region Private Functions

		private void bw_MulticastDoWork( Object sender, DoWorkEventArgs e )
		{
			BackgroundWorker BW = sender as BackgroundWorker;
			#region Initialize Process
			UftpProcess                                 = new Process();
            UftpProcess.StartInfo.FileName              = UftpPath + "\\uftp.exe";
			// The settings are inserted as they are and only the file is quoted, so a file path
			// with spaces stays one argument.
			UftpProcess.StartInfo.Arguments             = String.Format( "-R {0} -M {1} -p {2} -I {3} \"{4}\"", MaximumSpeed, Address, Port, InterfaceAddress, ImageFile );
			UftpProcess.StartInfo.CreateNoWindow        = true;
			UftpProcess.StartInfo.WindowStyle           = ProcessWindowStyle.Hidden;
            #endregion
            #region Run Process
            // Cancellation is checked only between runs, so a request waits until the current uftp
            // exits; Stop kills it to end that wait.
            while( true )
            {
                if( BW.CancellationPending )
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    UftpProcess.Start();
                    UftpProcess.WaitForExit();
                }
            }
			#endregion
		}

		public void Stop()
		{
			// Before the first Start there is no worker, and until the worker runs there is no uftp.
			if( IsRunning() )
			{
				WorkerThread.CancelAsync();
			}
			// This matches by name across all processes on the machine, not only the one started
			// here.
			KillProcess( "uftp" );
			if( UftpProcess != null )
			{
				UftpProcess.Dispose();
			}
			if( WorkerThread != null )
			{
				WorkerThread.Dispose();
			}
		}

		public Boolean IsRunning()
		{
			// This is false before the first Start and once the worker's loop has returned.
			return WorkerThread != null && WorkerThread.IsBusy;
		}

		private void KillProcess( String processName )
		{
			foreach( Process p in Process.GetProcesses() )
			{
				if( p.ProcessName.Equals( processName ) )
				{
					p.Kill();
				}
			}
		}
		
		#endregion
	}
}
