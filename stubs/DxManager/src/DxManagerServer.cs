// Stand-in for the DX Manager server: the VisitAppApi SOAP 1.1 service (Login, GetEmployees, UploadLogFile).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace DxManager
{
    /// <summary>
    /// Serves the operations the app's VisitAppApi client calls on 127.0.0.1, from the users and
    /// employees of a data file; each uploaded file is saved under the upload folder in a folder
    /// named by the employee's object id.
    /// </summary>
    public sealed class DxManagerServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tempuri = "http://tempuri.org/";

        private readonly DxManagerData data;
        private readonly string uploadFolder;
        private readonly HttpListener listener = new HttpListener();
        private readonly ConcurrentDictionary<Guid, DxManagerPerson> sessions = new ConcurrentDictionary<Guid, DxManagerPerson>();

        /// <param name="port">0 picks a free port.</param>
        public DxManagerServer(DxManagerData data, string uploadFolder, int port = 0)
        {
            this.data = data;
            this.uploadFolder = uploadFolder;
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            Url = $"http://127.0.0.1:{port}/VisitAppApi.svc";
        }

        public string Url { get; }

        /// <summary>Receives one line per saved upload.</summary>
        public Action<string> Log { get; set; }

        public void Start()
        {
            Directory.CreateDirectory(uploadFolder);
            listener.Start();
            Task.Run(Serve);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }

                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            int status = 200;
            XElement body;
            try
            {
                XElement request = XDocument.Load(context.Request.InputStream).Root
                    .Element(Soap + "Body").Elements().First();
                body = request.Name.LocalName switch
                {
                    "Login" => Login(request),
                    "GetEmployees" => GetEmployees(request),
                    "UploadLogFile" => UploadLogFile(request),
                    _ => throw new InvalidOperationException("Unknown operation " + request.Name.LocalName)
                };
            }
            catch (Exception ex)
            {
                status = 500;
                body = new XElement(Soap + "Fault",
                    new XElement("faultcode", "s:Client"),
                    new XElement("faultstring", ex.Message));
            }

            var envelope = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "s", Soap.NamespaceName),
                new XElement(Soap + "Body", body));
            byte[] bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private XElement Login(XElement request)
        {
            string email = Parameter(request, "email");
            string password = Parameter(request, "password");
            string statusCode;
            DxManagerPerson user = null;
            Guid token = Guid.Empty;
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
            {
                statusCode = "PropertyIsNullorEmpty";
            }
            else
            {
                user = data.Users.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase)
                    && u.Password == password);
                if (user == null)
                {
                    statusCode = "ElementNotFound";
                }
                else
                {
                    statusCode = "Successfull";
                    token = Guid.NewGuid();
                    sessions[token] = user;
                }
            }

            return Response("Login", new XElement(Tempuri + "StatusCode", statusCode),
                user == null ? null : new XElement(Tempuri + "Token", token),
                user == null ? null : Employee("User", user));
        }

        private XElement GetEmployees(XElement request)
        {
            if (!IsSession(request))
            {
                return Response("GetEmployees", new XElement(Tempuri + "StatusCode", "WrongObjectId"));
            }

            return Response("GetEmployees", new XElement(Tempuri + "StatusCode", "Successfull"),
                new XElement(Tempuri + "Employees", data.Employees.Select(e => Employee("ApiEmployee", e))));
        }

        private XElement UploadLogFile(XElement request)
        {
            string statusCode;
            string employeeObjectId = Parameter(request, "employeeObjectId");
            string fileName = Path.GetFileName(Parameter(request, "fileName") ?? string.Empty);
            string content = Parameter(request, "fileContent");
            if (!IsSession(request))
            {
                statusCode = "WrongObjectId";
            }
            else if (!Guid.TryParse(employeeObjectId, out Guid employeeId)
                     || !data.Employees.Concat(data.Users).Any(e => e.ObjectId == employeeId))
            {
                statusCode = "WrongEmployeeKey";
            }
            else if (fileName.Length == 0 || string.IsNullOrEmpty(content))
            {
                statusCode = "PropertyIsNullorEmpty";
            }
            else
            {
                try
                {
                    string folder = Path.Combine(uploadFolder, employeeId.ToString());
                    Directory.CreateDirectory(folder);
                    string path = Path.Combine(folder, fileName);
                    File.WriteAllBytes(path, Convert.FromBase64String(content));
                    Log?.Invoke("saved " + path);
                    statusCode = "SuccessfullySaved";
                }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or FormatException)
                {
                    statusCode = "ErrorAtSaving";
                }
            }

            return new XElement(Tempuri + "UploadLogFileResponse",
                new XElement(Tempuri + "UploadLogFileResult", statusCode));
        }

        private bool IsSession(XElement request)
        {
            return Guid.TryParse(Parameter(request, "token"), out Guid token) && sessions.ContainsKey(token);
        }

        private static string Parameter(XElement request, string name)
        {
            return request.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
        }

        /// <summary>The wrapped response of an operation whose result is a class.</summary>
        private static XElement Response(string operation, params XElement[] resultMembers)
        {
            return new XElement(Tempuri + (operation + "Response"),
                new XElement(Tempuri + (operation + "Result"), resultMembers.Where(m => m != null)));
        }

        private static XElement Employee(string elementName, DxManagerPerson person)
        {
            return new XElement(Tempuri + elementName,
                new XElement(Tempuri + "ObjectId", person.ObjectId),
                new XElement(Tempuri + "FirstName", person.FirstName),
                new XElement(Tempuri + "LastName", person.LastName),
                new XElement(Tempuri + "Email", person.Email),
                new XElement(Tempuri + "ExUserName", person.ExUserName));
        }
    }
}
