using System;
using RemoteAccess;

namespace RemoteAccessExample
{
    /// <summary>
    /// Example of the RemoteAccess library: a WebClientEx carrying the host of one computer fetches one address.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: RemoteAccessExample <file:// or http://127.0.0.1 address> [computer name]");
                return 1;
            }
            // Without a second argument the loopback address serves as the computer name, which
            // the client then carries as its host.
            ComputerItem item = new ComputerItem { name = args.Length > 1 ? args[1] : "127.0.0.1", id = 1 };
            using (WebClientEx client = new WebClientEx { ComputerHost = item.name })
            {
                Console.WriteLine("Host: {0}", client.ComputerHost);
                Console.WriteLine("Item: {0} (id {1}, permissions {2})", item.name, item.id, item.permFlags);
                Console.WriteLine(client.DownloadString(args[0]));
            }
            return 0;
        }
    }
}
