// Stand-in for WMI (System.Management), which Mono does not implement: only the members that 007_Servers'
// NetworkToolsWMI calls, answering from this machine. Win32_NetworkAdapter WHERE GUID="<id>" gives the
// adapter whose Id (its name under Mono) is <id>, with Speed in bit/s read from /sys/class/net/<id>/speed
// (Mbit/s); where the kernel reports none, as for loopback and virtual links, it gives a fixed 1 Gbit/s.
// Win32_NetworkAdapterConfiguration WHERE SettingID="<id>" gives that adapter's configuration, whose
// EnableStatic is recorded (printed and kept in Recorded), never applied to this machine's network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
	public class ManagementScope
	{
		public ManagementScope(string path)
		{
		}

		public void Connect()
		{
		}
	}

	public class ObjectQuery
	{
		public string QueryString { get; set; }
	}

	public class ManagementObjectSearcher : IDisposable
	{
		public ManagementScope Scope { get; set; }
		public ObjectQuery Query { get; private set; }

		public ManagementObjectSearcher()
		{
			Query = new ObjectQuery();
		}

		/// <summary>The adapters named in the query's WHERE clause that this machine has</summary>
		public List<ManagementObject> Get()
		{
			List<ManagementObject> found = new List<ManagementObject>();
			Match query = Regex.Match(Query.QueryString, @"FROM\s+(\w+)\s+WHERE\s+\w+=""((?:[^""\\]|\\.)*)""", RegexOptions.IgnoreCase);
			string name = Regex.Unescape(query.Groups[2].Value);
			if (query.Success && name.Length > 0 && name.IndexOf('/') < 0 && Directory.Exists("/sys/class/net/" + name))
			{
				found.Add(new ManagementObject(query.Groups[1].Value, name));
			}
			return found;
		}

		public void Dispose()
		{
		}
	}

	public class ManagementBaseObject
	{
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		public object this[string name]
		{
			get { object value; return _values.TryGetValue(name, out value) ? value : null; }
			set { _values[name] = value; }
		}
	}

	public class ManagementObject : ManagementBaseObject, IDisposable
	{
		/// <summary>Every EnableStatic call: adapter, addresses and masks</summary>
		public static readonly List<string> Recorded = new List<string>();

		private const long UnknownSpeed = 1000000000;

		public string ClassName { get; private set; }
		public string AdapterName { get; private set; }

		public ManagementObject(string className, string adapterName)
		{
			ClassName = className;
			AdapterName = adapterName;
		}

		public object GetPropertyValue(string name)
		{
			if (name != "Speed")
			{
				return this[name];
			}
			long megabits;
			try
			{
				megabits = Int64.Parse(File.ReadAllText("/sys/class/net/" + AdapterName + "/speed").Trim());
			}
			catch (Exception)
			{
				megabits = -1;
			}
			return megabits > 0 ? megabits * 1000000 : UnknownSpeed;
		}

		public ManagementBaseObject GetMethodParameters(string method)
		{
			return new ManagementBaseObject();
		}

		public ManagementBaseObject InvokeMethod(string method, ManagementBaseObject input, object options)
		{
			string call = String.Format("{0} {1}: IPAddress={2} SubnetMask={3}", method, AdapterName,
				String.Join(",", (string[])input["IPAddress"]), String.Join(",", (string[])input["SubnetMask"]));
			Console.WriteLine("WMI stand-in, not applied: " + call);
			lock (Recorded)
			{
				Recorded.Add(call);
			}
			return new ManagementBaseObject();
		}

		public void Dispose()
		{
		}
	}
}
