/*
 * Runs a DhcpServer as a Windows service, so the service controller or calling code can start and
 * stop it, and keeps a flag saying whether it is running. ManualStart and ManualStop go through
 * the same OnStart/OnStop overrides, so both paths keep that flag in step.
 */
using System.ServiceProcess;
using System.ComponentModel;
using WinDHCP.Library;

namespace Servers
{
  public class DhcpHost : ServiceBase
  {
    private DhcpServer _server;
    private bool _running = false;
    private IContainer components;

    public DhcpHost(DhcpServer server)
    {

      InitializeComponent();
      _server = server;
      _running = false;
    }

    public void ManualStart()
    {

      OnStart(null);
    }

    public void ManualStop()
    {
      OnStop();
    }

    public bool IsRunning()
    {
      return _running;
    }

    protected override void OnStart(string[] args)
    {
      _server.Start();
      // The flag is set only after Start returns, so if Start throws it stays false.
      _running = true;
    }

    protected override void OnStop()
    {
      _server.Stop();
      _running = false;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Service Designer generated code

    /// <summary>
    /// nicht löschen
    /// </summary>
    private void InitializeComponent()//nicht ändern
    {
      this.ServiceName = "DhcpService";
    }

    #endregion
  }
}
