// Stand-in for the WS-Management client API that 003_KVMControlApplication uses (namespace
// Intel.Management.Wsman): only the members it calls, doing real WS-Management requests (SOAP over HTTP with
// Digest, or over HTTPS) for Get, Put, method calls and Enumerate. References come from
// "SELECT * FROM Class WHERE Key='value'" or a plain class name; CIM_, AMT_ and IPS_ classes map to their
// schemas' resource URIs. Enumerate asks for every item in its answer (optimized enumeration) and does not pull
// more. The server's certificate is not checked; a client certificate is offered when one is set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Intel.Management.Wsman
{
    public interface IWsmanConnection
    {
        string Address { get; set; }
        IManagedReference NewReference(string query);
    }

    public interface IManagedReference
    {
        string ResourceUri { get; }
        void AddSelector(string name, object value);
        IManagedInstance Get();
        void Put(IManagedInstance instance);
        IManagedInstance CreateMethodInput(string method);
        IManagedInstance InvokeMethod(IManagedInstance input);
        IWsmanItem[] Enumerate(string filterDialect);
    }

    public interface IManagedInstance
    {
        IWsmanItem GetProperty(string name);
        void SetProperty(string name, object value);
        IManagedReference ToReference(string keyName);
    }

    public interface IWsmanItem
    {
        bool IsNull { get; }
        IManagedInstance Object { get; }
        bool IsA(string className);
    }

    public class WsmanConnectionException : Exception
    {
        public WsmanConnectionException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public class WsmanConnectionOptions
    {
        public string ProxyAddress { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }
        public X509Certificate ClientCertificate { get; set; }
    }

    public class WsmanConnection : IWsmanConnection
    {
        private const string Soap = "http://www.w3.org/2003/05/soap-envelope";
        private const string Addressing = "http://schemas.xmlsoap.org/ws/2004/08/addressing";
        private const string Wsman = "http://schemas.dmtf.org/wbem/wsman/1/wsman.xsd";
        private const string Enumeration = "http://schemas.xmlsoap.org/ws/2004/09/enumeration";

        public string Address { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string AuthenticationScheme { get; set; }
        public WsmanConnectionOptions Options { get; private set; }

        public WsmanConnection()
        {
            Options = new WsmanConnectionOptions();
            AuthenticationScheme = "Digest";
        }

        public IManagedReference NewReference(string query)
        {
            Match select = Regex.Match(query, @"^\s*SELECT\s+\*\s+FROM\s+(\w+)(?:\s+WHERE\s+(\w+)\s*=\s*'([^']*)')?\s*$", RegexOptions.IgnoreCase);
            ManagedReference reference = new ManagedReference(this, ResourceUriOf(select.Success ? select.Groups[1].Value : query.Trim()));
            if (select.Success && select.Groups[2].Success)
            {
                reference.AddSelector(select.Groups[2].Value, select.Groups[3].Value);
            }
            return reference;
        }

        internal static string ResourceUriOf(string className)
        {
            if (className.StartsWith("AMT_")) return "http://intel.com/wbem/wscim/1/amt-schema/1/" + className;
            if (className.StartsWith("IPS_")) return "http://intel.com/wbem/wscim/1/ips-schema/1/" + className;
            return "http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2/" + className;
        }

        /// <summary>Sends one request; returns the answer's body element</summary>
        internal XmlElement Send(string action, ManagedReference reference, string body)
        {
            string selectors = reference.Selectors.Count == 0 ? "" : "<w:SelectorSet>" + Selectors(reference) + "</w:SelectorSet>";
            string envelope = String.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?><s:Envelope xmlns:s=\"{0}\" xmlns:a=\"{1}\" xmlns:w=\"{2}\"><s:Header><a:To>{3}</a:To><w:ResourceURI s:mustUnderstand=\"true\">{4}</w:ResourceURI><a:ReplyTo><a:Address>{1}/role/anonymous</a:Address></a:ReplyTo><a:Action s:mustUnderstand=\"true\">{5}</a:Action><a:MessageID>uuid:{6}</a:MessageID>{7}</s:Header><s:Body>{8}</s:Body></s:Envelope>",
                Soap, Addressing, Wsman, SecurityElement.Escape(Address), reference.ResourceUri, action, Guid.NewGuid(), selectors, body);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Address);
            request.Method = "POST";
            request.ContentType = "application/soap+xml;charset=UTF-8";
            request.ServicePoint.Expect100Continue = false;
            CredentialCache credentials = new CredentialCache();
            credentials.Add(new Uri(Address), AuthenticationScheme, String.IsNullOrEmpty(Username) ? CredentialCache.DefaultNetworkCredentials : new NetworkCredential(Username, Password));
            request.Credentials = credentials;
            request.ServerCertificateValidationCallback = delegate { return true; };
            if (!String.IsNullOrEmpty(Options.ProxyAddress))
            {
                request.Proxy = new WebProxy(Options.ProxyAddress) { Credentials = Options.ProxyUser == null ? null : new NetworkCredential(Options.ProxyUser, Options.ProxyPassword) };
            }
            if (Options.ClientCertificate != null)
            {
                request.ClientCertificates.Add(Options.ClientCertificate);
            }
            string answer;
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(envelope);
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    answer = reader.ReadToEnd();
                }
            }
            catch (WebException e)
            {
                // A SOAP fault comes with an error status; its reason is the error's message
                string fault = null;
                if (e.Response != null && e.Response.ContentType != null && e.Response.ContentType.StartsWith("application/soap+xml"))
                {
                    using (StreamReader reader = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        XmlDocument document = new XmlDocument();
                        document.LoadXml(reader.ReadToEnd());
                        fault = document.GetElementsByTagName("Text", Soap).Cast<XmlNode>().Select(n => n.InnerText).FirstOrDefault();
                    }
                }
                if (fault != null)
                {
                    throw new InvalidOperationException(fault);
                }
                throw new WsmanConnectionException(e.Message, e);
            }
            XmlDocument result = new XmlDocument();
            result.LoadXml(answer);
            return (XmlElement)result.GetElementsByTagName("Body", Soap)[0].ChildNodes.OfType<XmlElement>().FirstOrDefault();
        }

        /// <summary>A value in a request: text, or a reference as an endpoint reference</summary>
        internal static string Value(object value)
        {
            ManagedReference reference = value as ManagedReference;
            if (reference == null)
            {
                return SecurityElement.Escape(Convert.ToString(value));
            }
            string selectors = reference.Selectors.Count == 0 ? "" : "<w:SelectorSet>" + Selectors(reference) + "</w:SelectorSet>";
            return String.Format("<a:Address xmlns:a=\"{0}\">{0}/role/anonymous</a:Address><a:ReferenceParameters xmlns:a=\"{0}\" xmlns:w=\"{1}\"><w:ResourceURI>{2}</w:ResourceURI>{3}</a:ReferenceParameters>", Addressing, Wsman, reference.ResourceUri, selectors);
        }

        /// <summary>The reference's selectors, one w:Selector element each</summary>
        private static string Selectors(ManagedReference reference)
        {
            return String.Concat(reference.Selectors.Select(s => String.Format("<w:Selector Name=\"{0}\">{1}</w:Selector>", s.Key, Value(s.Value))));
        }

        internal static string EnumerateBody(string filterDialect, ManagedReference reference)
        {
            string selectors = Selectors(reference);
            return String.Format("<n:Enumerate xmlns:n=\"{0}\"><w:OptimizeEnumeration/><w:MaxElements>256</w:MaxElements><w:Filter Dialect=\"{1}\"><w:SelectorSet>{2}</w:SelectorSet></w:Filter></n:Enumerate>", Enumeration, filterDialect, selectors);
        }
    }

    internal class ManagedReference : IManagedReference
    {
        private readonly WsmanConnection connection;
        internal readonly List<KeyValuePair<string, object>> Selectors = new List<KeyValuePair<string, object>>();
        public string ResourceUri { get; private set; }

        public ManagedReference(WsmanConnection connection, string resourceUri)
        {
            this.connection = connection;
            ResourceUri = resourceUri;
        }

        public void AddSelector(string name, object value)
        {
            Selectors.Add(new KeyValuePair<string, object>(name, value));
        }

        public IManagedInstance Get()
        {
            return new ManagedInstance(connection, connection.Send("http://schemas.xmlsoap.org/ws/2004/09/transfer/Get", this, ""));
        }

        public void Put(IManagedInstance instance)
        {
            connection.Send("http://schemas.xmlsoap.org/ws/2004/09/transfer/Put", this, ((ManagedInstance)instance).ToXml());
        }

        public IManagedInstance CreateMethodInput(string method)
        {
            return new ManagedInstance(connection, ResourceUri, method + "_INPUT");
        }

        public IManagedInstance InvokeMethod(IManagedInstance input)
        {
            ManagedInstance arguments = (ManagedInstance)input;
            string method = arguments.Name.Substring(0, arguments.Name.Length - "_INPUT".Length);
            return new ManagedInstance(connection, connection.Send(ResourceUri + "/" + method, this, arguments.ToXml()));
        }

        public IWsmanItem[] Enumerate(string filterDialect)
        {
            // Only the Items of the Enumerate answer are read, and no Pull request follows.
            // Anything the device leaves out of that first answer (at most 256 items are asked
            // for) is never returned, whereas a WS-Management enumeration otherwise goes on with
            // Pull requests until its end.
            XmlElement answer = connection.Send("http://schemas.xmlsoap.org/ws/2004/09/enumeration/Enumerate", this, WsmanConnection.EnumerateBody(filterDialect, this));
            XmlElement items = answer.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "Items");
            return items == null ? new IWsmanItem[0] : items.ChildNodes.OfType<XmlElement>().Select(e => (IWsmanItem)new WsmanItem(connection, e, true)).ToArray();
        }
    }

    internal class ManagedInstance : IManagedInstance
    {
        private readonly WsmanConnection connection;
        private readonly string resourceUri;
        internal readonly string Name;
        private readonly List<KeyValuePair<string, object>> properties = new List<KeyValuePair<string, object>>();

        public ManagedInstance(WsmanConnection connection, string resourceUri, string name)
        {
            this.connection = connection;
            this.resourceUri = resourceUri;
            Name = name;
        }

        public ManagedInstance(WsmanConnection connection, XmlElement element) : this(connection, element.NamespaceURI, element.LocalName)
        {
            foreach (XmlElement property in element.ChildNodes.OfType<XmlElement>())
            {
                properties.Add(new KeyValuePair<string, object>(property.LocalName, property));
            }
        }

        public IWsmanItem GetProperty(string name)
        {
            object value = properties.Where(p => p.Key == name).Select(p => p.Value).FirstOrDefault();
            return new WsmanItem(connection, value, false);
        }

        public void SetProperty(string name, object value)
        {
            int index = properties.FindIndex(p => p.Key == name);
            if (index >= 0)
            {
                properties[index] = new KeyValuePair<string, object>(name, value);
            }
            else
            {
                properties.Add(new KeyValuePair<string, object>(name, value));
            }
        }

        public IManagedReference ToReference(string keyName)
        {
            ManagedReference reference = new ManagedReference(connection, resourceUri);
            reference.AddSelector(keyName, GetProperty(keyName).ToString());
            return reference;
        }

        internal string ToXml()
        {
            StringBuilder xml = new StringBuilder(String.Format("<p:{0} xmlns:p=\"{1}\">", Name, resourceUri));
            foreach (KeyValuePair<string, object> property in properties)
            {
                XmlElement element = property.Value as XmlElement;
                xml.AppendFormat("<p:{0}>{1}</p:{0}>", property.Key, element != null ? element.InnerXml : WsmanConnection.Value(property.Value));
            }
            return xml.Append(String.Format("</p:{0}>", Name)).ToString();
        }
    }

    internal class WsmanItem : IWsmanItem
    {
        private readonly WsmanConnection connection;
        private readonly object value;
        private readonly bool instance;

        public WsmanItem(WsmanConnection connection, object value, bool instance)
        {
            this.connection = connection;
            this.value = value;
            this.instance = instance;
        }

        public bool IsNull
        {
            get { XmlElement element = value as XmlElement; return value == null || (element != null && element.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true"); }
        }

        public IManagedInstance Object
        {
            get { return instance ? new ManagedInstance(connection, (XmlElement)value) : null; }
        }

        /// <summary>Whether the value is a reference to an instance of the class</summary>
        public bool IsA(string className)
        {
            XmlElement element = value as XmlElement;
            XmlNode uri = element == null ? null : element.GetElementsByTagName("ResourceURI", "http://schemas.dmtf.org/wbem/wsman/1/wsman.xsd").Cast<XmlNode>().FirstOrDefault();
            return uri != null && uri.InnerText.EndsWith("/" + className);
        }

        public override string ToString()
        {
            XmlElement element = value as XmlElement;
            return element != null ? element.InnerText : Convert.ToString(value);
        }
    }
}
