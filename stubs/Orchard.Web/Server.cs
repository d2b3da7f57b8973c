// Stand-in for the CMS host: serves the site folder through HttpListener and ASP.NET's HttpRuntime.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Orchard.Web {
    public static class Server {
        /// <summary>Orchard.Web.exe SITE-FOLDER PORT: listens on 127.0.0.1:PORT until stopped.</summary>
        public static void Main(string[] args) {
            var site = Path.GetFullPath(args[0]);
            var port = int.Parse(args[1]);
            var listener = (Listener)ApplicationHost.CreateApplicationHost(typeof(Listener), "/", site);
            listener.Run(port, "Serving " + site + " at http://127.0.0.1:" + port + "/");
        }
    }

    /// <summary>Runs inside the ASP.NET application domain and hands each request to HttpRuntime.</summary>
    public class Listener : MarshalByRefObject {
        public override object InitializeLifetimeService() { return null; }

        /// <summary>Writes the started line once the listener takes requests.</summary>
        public void Run(int port, string started) {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine(started);
            while (true) {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => {
                    try { HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context)); }
                    catch (Exception e) {
                        Console.Error.WriteLine(e);
                        context.Response.StatusCode = 500;
                        context.Response.Close();
                    }
                });
            }
        }
    }

    /// <summary>Passes the method, headers and body of a listener request in, and the status, headers and body out.</summary>
    public class ListenerWorkerRequest : SimpleWorkerRequest {
        private readonly HttpListenerContext _context;
        private readonly MemoryStream _body = new MemoryStream();
        private bool _ended;

        /// <summary>
        /// SimpleWorkerRequest would write the response into the TextWriter given here.
        /// TextWriter.Null is passed instead, and the overrides below send the status, headers and
        /// body to the HttpListenerResponse.
        /// </summary>
        public ListenerWorkerRequest(HttpListenerContext context)
            : base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), TextWriter.Null) {
            _context = context;
        }

        private HttpListenerRequest Request { get { return _context.Request; } }
        private HttpListenerResponse Response { get { return _context.Response; } }

        public override string GetUriPath() { return Uri.UnescapeDataString(Request.Url.AbsolutePath); }
        public override string GetFilePath() { return GetUriPath(); }
        public override string GetPathInfo() { return ""; }
        public override string GetQueryString() { return Request.Url.Query.TrimStart('?'); }
        public override string GetRawUrl() { return Request.RawUrl; }
        /// <summary>
        /// SimpleWorkerRequest itself reports GET for every request, ignores status and headers,
        /// and reads no body. These overrides pass the listener's method, headers and body through
        /// in both directions.
        /// </summary>
        public override string GetHttpVerbName() { return Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + Request.ProtocolVersion; }
        public override string GetRemoteAddress() { return Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return Request.LocalEndPoint.Port; }
        public override string GetServerName() { return Request.Url.Host; }
        public override string GetFilePathTranslated() { return MapPath(GetFilePath()); }
        public override string MapPath(string virtualPath) {
            return Path.Combine(HttpRuntime.AppDomainAppPath, virtualPath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        public override string GetKnownRequestHeader(int index) { return Request.Headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return Request.Headers[name]; }
        public override string[][] GetUnknownRequestHeaders() {
            return Request.Headers.AllKeys.Where(k => GetKnownRequestHeaderIndex(k) < 0)
                .Select(k => new[] { k, Request.Headers[k] }).ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return null; }
        public override bool IsEntireEntityBodyIsPreloaded() { return false; }
        public override int ReadEntityBody(byte[] buffer, int size) { return ReadEntityBody(buffer, 0, size); }
        public override int ReadEntityBody(byte[] buffer, int offset, int size) {
            var read = 0;
            for (int n; read < size && (n = Request.InputStream.Read(buffer, offset + read, size - read)) > 0;) read += n;
            return read;
        }

        public override void SendStatus(int statusCode, string statusDescription) {
            Response.StatusCode = statusCode;
            Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value) { SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value); }
        public override void SendUnknownResponseHeader(string name, string value) {
            if (name == "Content-Type") Response.ContentType = value;
            else if (name == "Location") Response.RedirectLocation = value;
            else if (name != "Content-Length" && name != "Transfer-Encoding" && name != "Connection" && name != "Keep-Alive") Response.AddHeader(name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length) { _body.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length) {
            using (var file = File.OpenRead(filename)) {
                file.Seek(offset, SeekOrigin.Begin);
                var buffer = new byte[length < 0 ? file.Length - offset : length];
                _body.Write(buffer, 0, file.Read(buffer, 0, buffer.Length));
            }
        }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { throw new NotSupportedException(); }
        public override void FlushResponse(bool finalFlush) { if (finalFlush) EndOfRequest(); }

        /// <summary>Sends the buffered body once: Mono ends some requests with a final flush alone.</summary>
        public override void EndOfRequest() {
            if (_ended) return;
            _ended = true;
            try {
                Response.ContentLength64 = _body.Length;
                _body.WriteTo(Response.OutputStream);
            }
            finally {
                Response.Close();
            }
        }
    }
}
