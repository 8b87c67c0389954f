/*
 * Sends WS-Management requests to one device's /wsman endpoint and turns the answers into
 * name-to-text property maps. Get, Put and Invoke each build a body element and hand it to Call.
 * Call wraps the body in a SOAP envelope with addressing headers and a fresh message ID, posts it
 * with Digest credentials, logs the request and the answer through AmtDebugForm, and returns the
 * first element inside the answer's Body. Properties flattens that element's child elements into
 * the dictionary that the public methods return. With TLS on, the certificate callback records
 * what the device presented in ServerCertificate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using Intel.Manageability.Cim;

namespace ManageabilityStack
{
    /// <summary>
    /// WS-Management client of one device: SOAP over HTTP with Digest authentication, TLS on request.
    /// Every call is logged through AmtDebugForm; a failed call throws WsmanException with the device's answer.
    /// </summary>
    public class WsmanClient
    {
        /// <summary>
        /// Public namespace bases of resource URIs; the private constants below go into each
        /// envelope Call builds, and Soap is also used to find the Body in the answer.
        /// </summary>
        public const string CimSchema = "http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2/";
        public const string AmtSchema = "http://intel.com/wbem/wscim/1/amt-schema/1/";
        public const string IpsSchema = "http://intel.com/wbem/wscim/1/ips-schema/1/";
        private const string Soap = "http://www.w3.org/2003/05/soap-envelope";
        private const string Addressing = "http://schemas.xmlsoap.org/ws/2004/08/addressing";
        private const string Wsman = "http://schemas.dmtf.org/wbem/wsman/1/wsman.xsd";
        private const string ActionGet = "http://schemas.xmlsoap.org/ws/2004/09/transfer/Get";
        private const string ActionPut = "http://schemas.xmlsoap.org/ws/2004/09/transfer/Put";

        /// <summary>
        /// Fixed by the constructor, so every Call reuses the same endpoint, credential and TLS
        /// choice.
        /// </summary>
        private readonly Uri url;
        private readonly NetworkCredential credential;
        private readonly bool useTls;

        /// <summary>The certificate the device showed in its TLS handshake, null before one</summary>
        public X509Certificate2 ServerCertificate { get; private set; }

        public WsmanClient(string host, int port, bool useTls, string user, string password)
        {
            this.useTls = useTls;
            url = new Uri(String.Format("{0}://{1}:{2}/wsman", useTls ? "https" : "http", host, port));
            credential = new NetworkCredential(user, password);
        }

        /// <summary>The properties of the class's instance</summary>
        public Dictionary<string, string> Get(string resourceUri)
        {
            return Properties(Call(resourceUri, ActionGet, ""));
        }

        /// <summary>Writes the given properties of the class's instance</summary>
        public Dictionary<string, string> Put(string resourceUri, Dictionary<string, string> values)
        {
            // The element name is the last path segment of the resource URI: .../CIM_Chassis gives
            // CIM_Chassis, so the body is <p:CIM_Chassis xmlns:p="..."> with one child element per
            // value.
            string className = resourceUri.Substring(resourceUri.LastIndexOf('/') + 1);
            StringBuilder body = new StringBuilder(String.Format("<p:{0} xmlns:p=\"{1}\">", className, resourceUri));
            foreach (KeyValuePair<string, string> value in values)
            {
                // Values are escaped for XML, so &, < and quotes cannot break the body; keys are
                // written as they are and must be valid element names.
                body.AppendFormat("<p:{0}>{1}</p:{0}>", value.Key, System.Security.SecurityElement.Escape(value.Value));
            }
            body.AppendFormat("</p:{0}>", className);
            return Properties(Call(resourceUri, ActionPut, body.ToString()));
        }

        /// <summary>Calls a method of the class; returns its ReturnValue</summary>
        public uint Invoke(string resourceUri, string method, params string[] arguments)
        {
            StringBuilder body = new StringBuilder(String.Format("<p:{0}_INPUT xmlns:p=\"{1}\">", method, resourceUri));
            // Arguments alternate name and value; the i + 1 bound drops a lone trailing name, so
            // ("A", "1", "B") writes only A.
            for (int i = 0; i + 1 < arguments.Length; i += 2)
            {
                body.AppendFormat("<p:{0}>{1}</p:{0}>", arguments[i], System.Security.SecurityElement.Escape(arguments[i + 1]));
            }
            body.AppendFormat("</p:{0}_INPUT>", method);
            // The action is the resource URI plus /method; the answer's ReturnValue text is
            // parsed, and a missing or non-numeric value makes this throw.
            return UInt32.Parse(Properties(Call(resourceUri, resourceUri + "/" + method, body.ToString()))["ReturnValue"]);
        }

        private XmlElement Call(string resourceUri, string action, string body)
        {
            // A short label for logs and errors, built from the last segments of the action and
            // the resource, so Get on .../CIM_Chassis reads "Get CIM_Chassis".
            string call = action.Substring(action.LastIndexOf('/') + 1) + " " + resourceUri.Substring(resourceUri.LastIndexOf('/') + 1);
            string envelope = String.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?><s:Envelope xmlns:s=\"{0}\" xmlns:a=\"{1}\" xmlns:w=\"{2}\"><s:Header><a:To>{3}</a:To><w:ResourceURI>{4}</w:ResourceURI><a:Action>{5}</a:Action><a:MessageID>uuid:{6}</a:MessageID></s:Header><s:Body>{7}</s:Body></s:Envelope>",
                Soap, Addressing, Wsman, url, resourceUri, action, Guid.NewGuid(), body);
            AmtDebugForm.LogWebCall(url.ToString(), call, new object[] { body }, null);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/soap+xml;charset=UTF-8";
            // The body is sent at once instead of waiting for an HTTP 100 Continue reply.
            request.ServicePoint.Expect100Continue = false;
            // Credentials are offered only for the Digest scheme at this URL.
            request.Credentials = new CredentialCache { { url, "Digest", credential } };
            if (useTls)
            {
                request.ServerCertificateValidationCallback = KeepCertificate;
            }
            byte[] data = Encoding.UTF8.GetBytes(envelope);
            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    XmlDocument answer = new XmlDocument();
                    answer.LoadXml(reader.ReadToEnd());
                    // The instance or method output is the first child of the SOAP Body;
                    // Properties and the log both accept a null result from an empty Body.
                    XmlElement result = (XmlElement)answer.GetElementsByTagName("Body", Soap)[0].FirstChild;
                    Dictionary<string, string> properties = Properties(result);
                    string instance;
                    // Without an InstanceID property, instance stays null and the logged reference
                    // carries the resource URI alone.
                    properties.TryGetValue("InstanceID", out instance);
                    AmtDebugForm.LogWsManCall(this, call, new Response { Endpoint = instance == null ? new CimReference(resourceUri) : new CimReference(resourceUri, "InstanceID", instance), Body = result == null ? "" : result.OuterXml });
                    return result;
                }
            }
            catch (WebException e)
            {
                // WebException also covers HTTP error statuses; their response body, such as a
                // SOAP fault, is added to the message so the caller sees the device's reason.
                string answer = e.Message;
                if (e.Response != null)
                {
                    using (StreamReader reader = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        answer = String.Format("{0} ({1})", reader.ReadToEnd(), e.Message);
                    }
                }
                AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.CallFailed, call, answer);
                throw new WsmanException(call + ": " + answer, e);
            }
        }

        private bool KeepCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Records the certificate presented in the handshake, so callers can read it from
            // ServerCertificate after a call.
            ServerCertificate = new X509Certificate2(certificate);
            return true;
        }

        private static Dictionary<string, string> Properties(XmlElement instance)
        {
            Dictionary<string, string> properties = new Dictionary<string, string>();
            if (instance != null)
            {
                foreach (XmlNode node in instance.ChildNodes)
                {
                    if (node is XmlElement)
                    {
                        // Keys are local names, so the prefix is dropped; a repeated element
                        // overwrites the earlier one and leaves only the last value, and InnerText
                        // joins any nested text.
                        properties[node.LocalName] = node.InnerText;
                    }
                }
            }
            return properties;
        }
    }

    /// <summary>What a call returned, as the event log shows it: the instance's reference and the answer</summary>
    public class Response
    {
        public CimReference Endpoint;
        public string Body;
    }

    /// <summary>A WS-Management call that failed: the device refused it, or could not be reached</summary>
    public class WsmanException : Exception
    {
        public WsmanException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
