/*
 * Serves each mapping with a loopback listener and its own accept thread, and each accepted client
 * with a forwarding thread that turns its reads into data blocks on the serial driver. Blocks
 * coming back from the agent arrive through the driver's ProcessDataBlockEvent and are routed by
 * connection id to the matching client. The connections dictionary shared by these threads is read
 * and changed under its own lock, and redirectorList is changed under its lock. Close removes an
 * id under that lock before doing anything else, so an id is shut and reported at most once,
 * whichever side ends it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ManageabilityStack
{
    /// <summary>
    /// Tunnels local TCP ports to ports of the managed PC through the agent's data blocks: a client on a
    /// mapped local port opens "TCPO" (connection id, remote port), its data goes as "TCPD" (id, data) and
    /// its end as "TCPC" (id); the agent answers with the same blocks. Ids are 4 bytes and the port 2,
    /// little-endian. Mappings read and write as "local:remote,local:remote".
    /// </summary>
    public class TcpRedirector
    {
        /// <summary>One mapping, listening on its local port of 127.0.0.1</summary>
        public class TcpRedirect
        {
            public int localport;
            public int remoteport;
            /// <summary>
            /// The state is "Listening" at first, "Port in use" when the listener could not start,
            /// and "Connected" after the first accepted client; nothing here sets it back.
            /// </summary>
            public string state;
            /// <summary>
            /// This counts the payload bytes received for this mapping's clients, summed over all
            /// its connections, while dataout counts the other direction. Neither includes the
            /// 4-byte id.
            /// </summary>
            public long datain;
            public long dataout;
            public object Tag;
            /// <summary>
            /// The listener is null when the port could not be opened, and then no accept thread
            /// runs for the mapping.
            /// </summary>
            internal TcpListener listener;
        }

        private class Connection
        {
            public TcpRedirect redirect;
            public TcpClient client;
        }

        /// <summary>The mappings, keyed by local port</summary>
        public Hashtable redirectorList = new Hashtable();

        private readonly SerialHighDriver serial;
        /// <summary>
        /// This holds the open connections, keyed by the id sent to the agent, with one entry per
        /// accepted client until Close removes it.
        /// </summary>
        private readonly Dictionary<uint, Connection> connections = new Dictionary<uint, Connection>();
        /// <summary>
        /// Ids start at 1 and are taken under the connections lock. The counter is an unchecked
        /// uint, so after 4294967295 it wraps to 0.
        /// </summary>
        private uint nextId = 1;

        public TcpRedirector(SerialHighDriver serial, string mappings)
        {
            this.serial = serial;
            serial.ProcessDataBlockEvent += DataBlock;
            if (mappings == null)
            {
                return;
            }
            // For example, "8080:80,2222:22" maps local 8080 to remote 80 and local 2222 to remote
            // 22. Empty entries from a trailing comma are skipped, and a non-numeric port makes
            // int.Parse throw out of the constructor.
            foreach (string mapping in mappings.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] ports = mapping.Split(':');
                AddMapping(int.Parse(ports[0]), int.Parse(ports[1]));
            }
        }

        public bool IsMapped(int localPort)
        {
            return redirectorList.ContainsKey(localPort);
        }

        public void AddMapping(int localPort, int remotePort)
        {
            TcpRedirect redirect = new TcpRedirect { localport = localPort, remoteport = remotePort, state = "Listening", Tag = false };
            try
            {
                redirect.listener = new TcpListener(IPAddress.Loopback, localPort);
                redirect.listener.Start();
            }
            catch (SocketException e)
            {
                AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.Warning, "TCP redirection of port " + localPort, e.Message);
                redirect.state = "Port in use";
                redirect.listener = null;
            }
            // The mapping is stored even when its port could not be opened, so it still shows in
            // IsMapped and GetMappingString.
            lock (redirectorList)
            {
                redirectorList[localPort] = redirect;
            }
            if (redirect.listener != null)
            {
                new Thread(() => Accept(redirect)) { IsBackground = true, Name = "TCP " + localPort }.Start();
            }
        }

        /// <summary>Removes the mapping of the local port and ends its connections</summary>
        public void RemoteMapping(int localPort)
        {
            TcpRedirect redirect;
            lock (redirectorList)
            {
                // The mapping is taken and removed in one locked step, so a concurrent removal of
                // the same port finds null and returns.
                redirect = (TcpRedirect)redirectorList[localPort];
                redirectorList.Remove(localPort);
            }
            if (redirect == null)
            {
                return;
            }
            if (redirect.listener != null)
            {
                // Stopping the listener makes AcceptTcpClient throw, which ends the accept thread.
                redirect.listener.Stop();
            }
            // Ids are collected under the lock and closed after it, since Close takes the same
            // lock and then writes to the serial driver.
            List<uint> ids = new List<uint>();
            lock (connections)
            {
                foreach (KeyValuePair<uint, Connection> connection in connections)
                {
                    if (connection.Value.redirect == redirect)
                    {
                        ids.Add(connection.Key);
                    }
                }
            }
            foreach (uint id in ids)
            {
                Close(id, true);
            }
        }

        public string GetMappingString()
        {
            List<string> mappings = new List<string>();
            lock (redirectorList)
            {
                foreach (TcpRedirect redirect in redirectorList.Values)
                {
                    mappings.Add(redirect.localport + ":" + redirect.remoteport);
                }
            }
            // The order follows Hashtable enumeration, not the order the mappings were added, and
            // no mappings gives an empty string.
            return String.Join(",", mappings.ToArray());
        }

        /// <summary>Open connections, and the bytes sent to and received from the managed PC</summary>
        public void GetStats(out int totalConns, out int totalDataSent, out int totalDataRecv)
        {
            lock (connections)
            {
                totalConns = connections.Count;
            }
            totalDataSent = totalDataRecv = 0;
            lock (redirectorList)
            {
                foreach (TcpRedirect redirect in redirectorList.Values)
                {
                    totalDataSent += (int)redirect.dataout;
                    totalDataRecv += (int)redirect.datain;
                }
            }
        }

        public void Dispose()
        {
            serial.ProcessDataBlockEvent -= DataBlock;
            // The keys are copied first because RemoteMapping removes entries, and a Hashtable
            // cannot change while it is being enumerated.
            foreach (int localPort in new ArrayList(redirectorList.Keys))
            {
                RemoteMapping(localPort);
            }
        }

        private void Accept(TcpRedirect redirect)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    // This throws once the listener is stopped, and the thread then ends at the
                    // return below.
                    client = redirect.listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                uint id;
                lock (connections)
                {
                    id = nextId++;
                    // The connection is registered before TCPO is sent, so agent blocks for the
                    // new id already find it.
                    connections[id] = new Connection { redirect = redirect, client = client };
                }
                redirect.state = "Connected";
                byte[] open = new byte[6];
                BitConverter.GetBytes(id).CopyTo(open, 0);
                // For example, id 5 and remote port 80 give the 6 bytes 05 00 00 00 50 00 on a
                // little-endian machine.
                BitConverter.GetBytes((ushort)redirect.remoteport).CopyTo(open, 4);
                serial.WriteDataBlock("TCPO", open);
                new Thread(() => Forward(id, redirect, client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Sends what the local client writes to the managed PC</summary>
        private void Forward(uint id, TcpRedirect redirect, TcpClient client)
        {
            byte[] buffer = new byte[4096];
            try
            {
                int n;
                while ((n = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                {
                    // Each read becomes one TCPD block made of the id followed by the data, so a
                    // 100-byte read gives a 104-byte block.
                    byte[] data = new byte[4 + n];
                    BitConverter.GetBytes(id).CopyTo(data, 0);
                    Array.Copy(buffer, 0, data, 4, n);
                    serial.WriteDataBlock("TCPD", data);
                    redirect.dataout += n;
                }
            }
            catch (Exception)
            {
            }
            // This is reached when the client closes, because Read returns 0, or when a read or
            // write fails. The agent is told unless the id is already gone.
            Close(id, true);
        }

        private void Close(uint id, bool tellAgent)
        {
            Connection connection;
            lock (connections)
            {
                // A second Close of the same id, from either side, returns here, so TCPC is sent
                // at most once per id.
                if (!connections.TryGetValue(id, out connection))
                {
                    return;
                }
                connections.Remove(id);
            }
            // Closing the client also ends a Read blocked in Forward, which then calls Close again
            // and returns at the lookup.
            connection.client.Close();
            if (tellAgent)
            {
                serial.WriteDataBlock("TCPC", BitConverter.GetBytes(id));
            }
        }

        private void DataBlock(SerialHighDriver sender, string name, byte[] data)
        {
            // Blocks with any other name, TCPO included, and blocks too short to hold an id are
            // ignored.
            if (data == null || data.Length < 4 || (name != "TCPD" && name != "TCPC"))
            {
                return;
            }
            uint id = BitConverter.ToUInt32(data, 0);
            if (name == "TCPC")
            {
                // The agent ended the connection, so no TCPC is sent back.
                Close(id, false);
                return;
            }
            Connection connection;
            lock (connections)
            {
                // A block for an unknown or already closed id is dropped silently.
                connections.TryGetValue(id, out connection);
            }
            if (connection != null)
            {
                try
                {
                    // The payload after the 4-byte id goes to the client unchanged, and datain
                    // counts only that payload.
                    connection.client.GetStream().Write(data, 4, data.Length - 4);
                    connection.redirect.datain += data.Length - 4;
                }
                catch (Exception)
                {
                    // A failed write to the client ends the connection and tells the agent.
                    Close(id, true);
                }
            }
        }
    }
}
