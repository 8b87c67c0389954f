// Part of the device stand-in (stubs/AmtDevice): WS-Management over HTTP with Digest authentication,
// answering Get, Put, Enumerate (every item in the answer) and the methods the project's clients call on the
// device's classes. A class has one instance; selectors are not looked at.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace AmtDevice
{
	public class WsmanServer
	{
		public const string Soap = "http://www.w3.org/2003/05/soap-envelope";
		public const string Addressing = "http://schemas.xmlsoap.org/ws/2004/08/addressing";
		public const string Wsman = "http://schemas.dmtf.org/wbem/wsman/1/wsman.xsd";
		public const string ActionGet = "http://schemas.xmlsoap.org/ws/2004/09/transfer/Get";
		public const string ActionPut = "http://schemas.xmlsoap.org/ws/2004/09/transfer/Put";
		public const string Enumeration = "http://schemas.xmlsoap.org/ws/2004/09/enumeration";
		public const string ActionEnumerate = Enumeration + "/Enumerate";
		private const string Realm = "Digest:AmtDevice";

		private readonly Device device;
		private readonly HttpListener listener = new HttpListener();
		private readonly HashSet<string> nonces = new HashSet<string>();
		public int Port { get; private set; }

		public WsmanServer(Device device, int port)
		{
			this.device = device;
			Port = port;
			listener.Prefixes.Add(String.Format("http://127.0.0.1:{0}/wsman/", port));
			listener.Start();
			new Thread(Serve) { IsBackground = true, Name = "WS-Management" }.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					Answer(context);
				}
				catch (Exception e)
				{
					Console.WriteLine("WS-Management: " + e.Message);
				}
			}
		}

		private void Answer(HttpListenerContext context)
		{
			string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			if (!Authenticated(context.Request.Headers["Authorization"], context.Request.HttpMethod))
			{
				string nonce = Guid.NewGuid().ToString("N");
				lock (nonces)
				{
					nonces.Add(nonce);
				}
				context.Response.AddHeader("WWW-Authenticate", String.Format("Digest realm=\"{0}\", nonce=\"{1}\", qop=\"auth\"", Realm, nonce));
				Reply(context, 401, "Unauthorized: the user name or the password is wrong.");
				return;
			}
			XmlDocument request = new XmlDocument();
			request.LoadXml(body);
			XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
			ns.AddNamespace("s", Soap);
			ns.AddNamespace("a", Addressing);
			ns.AddNamespace("w", Wsman);
			string action = request.SelectSingleNode("//a:Action", ns).InnerText;
			string resource = request.SelectSingleNode("//w:ResourceURI", ns).InnerText;
			XmlElement input = (XmlElement)request.SelectSingleNode("//s:Body/*", ns);
			string className = resource.Substring(resource.LastIndexOf('/') + 1);
			string output;
			lock (device.Lock)
			{
				if (!device.Classes.ContainsKey(className))
				{
					Reply(context, 400, Fault("w:InvalidSelectors", "No instance of " + className));
					return;
				}
				if (action == ActionGet)
				{
					output = Instance(resource, className);
				}
				else if (action == ActionPut)
				{
					foreach (XmlElement property in input.ChildNodes.OfType<XmlElement>())
					{
						if (device.Classes[className].ContainsKey(property.LocalName))
						{
							device.Classes[className][property.LocalName] = property.InnerText;
						}
					}
					output = Instance(resource, className);
				}
				else if (action == ActionEnumerate)
				{
					output = String.Format("<n:EnumerateResponse xmlns:n=\"{0}\"><n:EnumerationContext>0</n:EnumerationContext><w:Items>{1}</w:Items><w:EndOfSequence/></n:EnumerateResponse>", Enumeration, Instance(resource, className));
				}
				else if (action.StartsWith(resource + "/"))
				{
					string method = action.Substring(resource.Length + 1);
					Dictionary<string, string> arguments = input == null ? new Dictionary<string, string>() : input.ChildNodes.OfType<XmlElement>().ToDictionary(e => e.LocalName, e => e.InnerText);
					uint? result = Invoke(className, method, arguments);
					if (result == null)
					{
						Reply(context, 400, Fault("a:ActionNotSupported", action));
						return;
					}
					output = String.Format("<p:{0}_OUTPUT xmlns:p=\"{1}\"><p:ReturnValue>{2}</p:ReturnValue></p:{0}_OUTPUT>", method, resource, result);
				}
				else
				{
					Reply(context, 400, Fault("a:ActionNotSupported", action));
					return;
				}
			}
			Reply(context, 200, Envelope(action + "Response", output));
		}

		private uint? Invoke(string className, string method, Dictionary<string, string> arguments)
		{
			switch (className + "." + method)
			{
				case "CIM_PowerManagementService.RequestPowerStateChange":
					return device.ChangePower(int.Parse(arguments["PowerState"]));
				case "AMT_RedirectionService.RequestStateChange":
					device.Set(className, "EnabledState", arguments["RequestedState"]);
					return 0;
				case "IPS_OptInService.StartOptIn":
					if (device.Get(className, "OptInState") != "0")
					{
						return 2;
					}
					device.OptInCode = new Random().Next(0, 1000000).ToString("000000");
					device.Set(className, "OptInState", "2");
					// The consent code is printed to the console here instead of being shown on
					// the device's screen.
					Console.WriteLine("User consent code shown on screen {0}: {1}", device.Get("IPS_ScreenSettingData", "DefaultScreen"), device.OptInCode);
					return 0;
				case "IPS_OptInService.SendOptInCode":
					if (device.Get(className, "OptInState") != "2" || arguments["OptInCode"] != device.OptInCode)
					{
						return 2066;
					}
					device.OptInCode = null;
					device.Set(className, "OptInState", "3");
					return 0;
				case "CIM_BootConfigSetting.ChangeBootOrder":
				// Both boot calls report success and change nothing in this stub, whereas the
				// device would change its boot order or boot role.
				case "CIM_BootService.SetBootConfigRole":
					return 0;
				case "CIM_KVMRedirectionSAP.RequestStateChange":
					if (!new[] { "2", "3", "6" }.Contains(arguments["RequestedState"]))
					{
						return 36;
					}
					device.Set(className, "EnabledState", arguments["RequestedState"]);
					return 0;
				case "AMT_WiFiPortConfigurationService.SetLinkPreference":
					// The preference is stored and printed, and no wireless link changes in this
					// stub.
					device.Set(className, "LinkPreference", arguments["LinkPreference"]);
					Console.WriteLine("Wireless link preference: {0}", arguments["LinkPreference"] == "1" ? "ME" : "host");
					return 0;
				case "IPS_OptInService.CancelOptIn":
					device.OptInCode = null;
					device.Set(className, "OptInState", "0");
					return 0;
			}
			return null;
		}

		private string Instance(string resource, string className)
		{
			StringBuilder xml = new StringBuilder(String.Format("<p:{0} xmlns:p=\"{1}\">", className, resource));
			foreach (KeyValuePair<string, string> property in device.Classes[className])
			{
				// "EPR:Class" is a reference to the device's instance of that class
				string value = property.Value.StartsWith("EPR:")
					? String.Format("<a:Address>{0}</a:Address><a:ReferenceParameters><w:ResourceURI>http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2/{1}</w:ResourceURI></a:ReferenceParameters>", Addressing + "/role/anonymous", property.Value.Substring(4))
					: SecurityElement(property.Value);
				xml.AppendFormat("<p:{0}>{1}</p:{0}>", property.Key, value);
			}
			return xml.Append(String.Format("</p:{0}>", className)).ToString();
		}

		private static string SecurityElement(string value)
		{
			return System.Security.SecurityElement.Escape(value);
		}

		public static string Envelope(string action, string body)
		{
			return String.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?><s:Envelope xmlns:s=\"{0}\" xmlns:a=\"{1}\" xmlns:w=\"{2}\"><s:Header><a:Action>{3}</a:Action><a:MessageID>uuid:{4}</a:MessageID></s:Header><s:Body>{5}</s:Body></s:Envelope>",
				Soap, Addressing, Wsman, action, Guid.NewGuid(), body);
		}

		private static string Fault(string code, string reason)
		{
			return Envelope("http://schemas.xmlsoap.org/ws/2004/08/addressing/fault", String.Format("<s:Fault><s:Code><s:Value>s:Sender</s:Value><s:Subcode><s:Value>{0}</s:Value></s:Subcode></s:Code><s:Reason><s:Text xml:lang=\"en-US\">{1}</s:Text></s:Reason></s:Fault>", code, SecurityElement(reason)));
		}

		private static void Reply(HttpListenerContext context, int status, string body)
		{
			byte[] data = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = status == 401 ? "text/plain" : "application/soap+xml;charset=UTF-8";
			context.Response.ContentLength64 = data.Length;
			context.Response.OutputStream.Write(data, 0, data.Length);
			context.Response.Close();
		}

		/// <summary>RFC 2617 Digest, with or without qop=auth, on a nonce this server gave</summary>
		private bool Authenticated(string header, string method)
		{
			if (header == null || !header.StartsWith("Digest "))
			{
				return false;
			}
			Dictionary<string, string> p = new Dictionary<string, string>();
			foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(header.Substring(7), "(\\w+)=(\"([^\"]*)\"|[^,\\s]*)"))
			{
				p[m.Groups[1].Value] = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[2].Value;
			}
			string[] needed = { "username", "realm", "nonce", "uri", "response" };
			if (needed.Any(n => !p.ContainsKey(n)) || p["username"] != device.User)
			{
				return false;
			}
			lock (nonces)
			{
				if (!nonces.Contains(p["nonce"]))
				{
					return false;
				}
			}
			string ha1 = Md5(device.User + ":" + p["realm"] + ":" + device.Password);
			string ha2 = Md5(method + ":" + p["uri"]);
			string expected = p.ContainsKey("qop")
				? Md5(String.Join(":", ha1, p["nonce"], p["nc"], p["cnonce"], p["qop"], ha2))
				: Md5(ha1 + ":" + p["nonce"] + ":" + ha2);
			return expected == p["response"];
		}

		private static string Md5(string text)
		{
			using (MD5 md5 = MD5.Create())
			{
				return String.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
			}
		}
	}
}
