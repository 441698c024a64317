// A stand-in for the AOWebServices web service, which cannot be had: a console program that
// answers the program's SOAP calls (document/literal, http://caltezo.com/) on 127.0.0.1, on the
// port given on its command line, from the data in AOWebServicesData.txt beside it.
// Usage: mono AOWebServicesStub.exe <port>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace CalteZo.AOWebServicesStub
{
    public static class Program
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        public static void Main(string[] args)
        {
            AOWebServices service = new AOWebServices(
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AOWebServicesData.txt"));

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", int.Parse(args[0])));
            listener.Start();
            // The test fixture and the start script wait for this line.
            Console.WriteLine("Listening on " + listener.Prefixes.First());

            // One request at a time, so the data never needs a lock.
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(service, context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
                context.Response.Close();
            }
        }

        /// <summary>
        /// Calls the web method named by the SOAPAction header with the arguments of the request
        /// body, and writes its result, or a SOAP fault with the reason it failed.
        /// </summary>
        private static void Answer(AOWebServices service, HttpListenerContext context)
        {
            string action = (context.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
            string name = action.Substring(action.LastIndexOf('/') + 1);
            MethodInfo method = typeof(AOWebServices).GetMethod(name);
            MemoryStream reply = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(reply, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
            writer.WriteStartElement("soap", "Envelope", SoapNamespace);
            writer.WriteStartElement("soap", "Body", SoapNamespace);
            try
            {
                if (method == null || method.DeclaringType != typeof(AOWebServices))
                    throw new Exception("Unknown SOAPAction: " + action);

                XmlReflectionImporter importer = new XmlReflectionImporter(AOWebServices.Namespace);
                XmlReflectionMember[] request = method.GetParameters().Select(p =>
                    new XmlReflectionMember { MemberName = p.Name, MemberType = p.ParameterType }).ToArray();
                XmlReflectionMember[] response = method.ReturnType == typeof(void) ? new XmlReflectionMember[0] :
                    new[] { new XmlReflectionMember { MemberName = name + "Result", MemberType = method.ReturnType } };
                XmlSerializer[] serializers = XmlSerializer.FromMappings(new XmlMapping[] {
                    importer.ImportMembersMapping(name, AOWebServices.Namespace, request, true),
                    importer.ImportMembersMapping(name + "Response", AOWebServices.Namespace, response, true) });

                XmlDocument envelope = new XmlDocument();
                envelope.Load(context.Request.InputStream);
                XmlNode body = envelope.GetElementsByTagName("Body", SoapNamespace)[0];
                object[] arguments = (object[])serializers[0].Deserialize(new XmlNodeReader(body.SelectSingleNode("*")));

                object result;
                try
                {
                    result = method.Invoke(service, arguments);
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }
                serializers[1].Serialize(writer, method.ReturnType == typeof(void) ? new object[0] : new[] { result });
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                writer.WriteStartElement("soap", "Fault", SoapNamespace);
                writer.WriteElementString("faultcode", "soap:Server");
                writer.WriteElementString("faultstring", ex.Message);
                // A fault without detail would tell the client the SOAP headers were at fault.
                writer.WriteElementString("detail", string.Empty);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Flush();
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = reply.Length;
            reply.WriteTo(context.Response.OutputStream);
        }
    }
}
