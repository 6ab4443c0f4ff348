// Plain stand-in for the taxpayers' membership web service that MemberShip.BsService calls, which
// cannot be had here. It listens only on 127.0.0.1 and answers the four SOAP calls of BsService
// (checkUser, CheckUserNameToCreateFKS, checkUserSalary, checkUserTaklifi) with a RegistrationData
// that carries the user name it was sent, and nothing else: it signs nobody in.
namespace CompressData.MemberShip.StandIn
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;

    public sealed class BsServiceStandIn : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tempuri = "http://tempuri.org/";
        private static readonly string[] Operations = { "checkUser", "CheckUserNameToCreateFKS", "checkUserSalary", "checkUserTaklifi" };
        private readonly HttpListener _listener = new HttpListener();

        public BsServiceStandIn(int port)
        {
            this.Url = "http://127.0.0.1:" + port + "/bsservice.asmx";
            this._listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            this._listener.Start();
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The address to give BsService.Url.
        /// </summary>
        public string Url { get; private set; }

        public void Dispose()
        {
            this._listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = this._listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                using (HttpListenerResponse response = context.Response)
                {
                    XElement call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                    string operation = call.Name.LocalName;
                    if (call.Name.Namespace != Tempuri || !Operations.Contains(operation))
                    {
                        response.StatusCode = 404;
                        continue;
                    }
                    XElement user = call.Element(Tempuri + "username");
                    XDocument answer = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                        new XElement(Soap + "Body", new XElement(Tempuri + (operation + "Response"),
                            new XElement(Tempuri + (operation + "Result"), user == null ? null : new XElement(Tempuri + "UserName", user.Value))))));
                    byte[] body = Encoding.UTF8.GetBytes(answer.Declaration + answer.ToString(SaveOptions.DisableFormatting));
                    response.ContentType = "text/xml; charset=utf-8";
                    response.OutputStream.Write(body, 0, body.Length);
                }
            }
        }
    }
}
