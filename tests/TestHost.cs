/*
 * Test fixtures for the site, used in two ways. TestHost composes the listed module assemblies
 * into an Autofac container and hands out one lifetime scope, whose content manager creates items.
 * FormUpdater and StubHttpContext let tests drive model binding and controllers without a web
 * server. RunningSite instead launches the site through start.sh on a free loopback port and talks
 * to it over HTTP. TestHost and RunningSite each own resources that Dispose releases: the scope
 * before the container, and the process before its folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using Autofac;
using Orchard.ContentManagement;
using Orchard.Environment;
using Orchard.Localization;

namespace Site.Tests {
    /// <summary>The parts composed as the site composes them, with migrations run.</summary>
    public sealed class TestHost : IDisposable {
        /// <summary>
        /// Each name goes to Assembly.Load in the constructor, so a name that cannot be found makes
        /// constructing a TestHost throw.
        /// </summary>
        public static readonly string[] Modules = {
            "Bootstrap", "Contrib.DecoratorField", "Contrib.Mod.AccountWidgets", "Mod.CookieDetector", "ZenneVia.FamilyTree", "Orchard.OData",
            "So.CustomShapes", "LORNEREX.SoundCloudHTML5Player", "LORNEREX.SoundCloudWebPlayer"
        };

        public TestHost() {
            Container = OrchardStarter.CreateContainer(Modules.Select(Assembly.Load));
            // Every Resolve goes through this one scope, so scoped services resolved by separate
            // calls within a host are the same instances.
            Scope = Container.BeginLifetimeScope();
        }

        public IContainer Container { get; private set; }
        public ILifetimeScope Scope { get; private set; }
        public T Resolve<T>() { return Scope.Resolve<T>(); }
        public IContentManager Content { get { return Resolve<IContentManager>(); } }

        /// <summary>
        /// New only builds the item in memory, and Create then stores it, so the returned item is
        /// already persisted.
        /// </summary>
        public ContentItem Create(string type) {
            var item = Content.New(type);
            Content.Create(item);
            return item;
        }

        /// <summary>The one shape a built display or editor holds.</summary>
        public static dynamic Single(object built) { return ((IEnumerable<object>)((dynamic)built).Items).Single(); }

        /// <summary>
        /// Reads Items as Single does, but maps every shape to its Metadata.Type in order instead
        /// of requiring exactly one.
        /// </summary>
        public static string[] Types(object built) { return ((IEnumerable<object>)((dynamic)built).Items).Select(s => (string)((dynamic)s).Metadata.Type).ToArray(); }

        /// <summary>
        /// The scope is disposed first because it was begun from the container.
        /// </summary>
        public void Dispose() {
            Scope.Dispose();
            Container.Dispose();
        }
    }

    /// <summary>Binds posted form values with MVC's model binding, as the site's controllers do.</summary>
    public class FormUpdater : IUpdateModel {
        private readonly NameValueCollection _form = new NameValueCollection();

        public FormUpdater(params string[] pairs) {
            // Arguments alternate name and value, so ("Title", "x", "Body", "y") gives Title=x and
            // Body=y. A repeated name adds a second value under the same key.
            for (var i = 0; i < pairs.Length; i += 2) _form.Add(pairs[i], pairs[i + 1]);
            ModelState = new ModelStateDictionary();
        }

        public ModelStateDictionary ModelState { get; private set; }

        public bool TryUpdateModel<TModel>(TModel model, string prefix, string[] includeProperties, string[] excludeProperties) where TModel : class {
            // The metadata wraps the given instance, so the binder fills that object. Values are
            // parsed with the invariant culture.
            var context = new ModelBindingContext {
                ModelMetadata = ModelMetadataProviders.Current.GetMetadataForType(() => model, typeof(TModel)),
                ModelName = prefix,
                ModelState = ModelState,
                PropertyFilter = p => true,
                ValueProvider = new NameValueCollectionValueProvider(_form, CultureInfo.InvariantCulture)
            };
            // Errors land in the one ModelState kept by this updater, so a failure from an earlier
            // call keeps later calls returning false.
            ModelBinders.Binders.GetBinder(typeof(TModel)).BindModel(new ControllerContext(), context);
            return ModelState.IsValid;
        }

        public void AddModelError(string key, LocalizedString errorMessage) { ModelState.AddModelError(key, errorMessage.Text); }
    }

    /// <summary>
    /// A POST that answers only its form (for controllers), its app-relative path (for routes), its user, its
    /// items and its response's status and type (for MVC's action invoker).
    /// </summary>
    public class StubHttpContext : HttpContextBase {
        /// <summary>
        /// Only the members overridden here answer; the rest fall back to HttpRequestBase, which
        /// throws NotImplementedException.
        /// </summary>
        private class StubRequest : HttpRequestBase {
            public NameValueCollection FormValues;
            public string Path;
            public override NameValueCollection Form { get { return FormValues; } }
            /// <summary>
            /// A fresh empty collection is returned on each read, so anything written to it is
            /// lost.
            /// </summary>
            public override NameValueCollection Headers { get { return new NameValueCollection(); } }
            public override NameValueCollection QueryString { get { return new NameValueCollection(); } }
            public override string HttpMethod { get { return "POST"; } }
            /// <summary>
            /// Routing reads this path together with PathInfo, so the path is expected in
            /// app-relative form such as "~/Admin".
            /// </summary>
            public override string AppRelativeCurrentExecutionFilePath { get { return Path; } }
            public override string PathInfo { get { return ""; } }
        }

        private class StubResponse : HttpResponseBase {
            public override int StatusCode { get; set; }
            public override string ContentType { get; set; }
            public override void Write(string s) { }
        }

        private readonly HttpRequestBase _request;
        private readonly HttpResponseBase _response = new StubResponse();
        /// <summary>
        /// Both arguments may be null, in which case Form and the path answer null.
        /// </summary>
        public StubHttpContext(NameValueCollection form = null, string path = null) { _request = new StubRequest { FormValues = form, Path = path }; }
        public override HttpRequestBase Request { get { return _request; } }
        public override HttpResponseBase Response { get { return _response; } }
        /// <summary>
        /// A new Hashtable on every read means items stored by one caller are not seen by the next.
        /// </summary>
        public override System.Collections.IDictionary Items { get { return new System.Collections.Hashtable(); } }
        public override System.Security.Principal.IPrincipal User { get; set; }
    }

    /// <summary>The site as ./start.sh lays it out and serves it, in a folder of its own on a free port.</summary>
    public sealed class RunningSite : IDisposable {
        private readonly Process _server;
        private readonly string _folder;

        public RunningSite() {
            // Binding to port 0 lets the OS pick a free port, which is read and then released for
            // the site to take.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port;
            // The folder is named after the port, so port 5123 gives site-5123 under the temp
            // folder.
            _folder = Path.Combine(Path.GetTempPath(), "site-" + port);
            // Goes three levels up from the test output directory to reach the folder holding
            // start.sh.
            var root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../.."));
            var start = new ProcessStartInfo("bash", Path.Combine(root, "start.sh")) { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["PORT"] = port.ToString();
            start.EnvironmentVariables["SITE"] = _folder;
            _server = Process.Start(start);
            // Reads standard output until a line starting with "Serving" appears. A null line
            // means the output ended first, so startup is treated as failed.
            for (string line; (line = _server.StandardOutput.ReadLine()) == null || !line.StartsWith("Serving");)
                if (line == null) throw new InvalidOperationException("The site did not start");
        }

        public string Url { get; private set; }

        /// <summary>
        /// WebClient throws a WebException when the site answers with an error status.
        /// </summary>
        public string Get(string path) { using (var client = new WebClient()) return client.DownloadString(Url + path); }

        /// <summary>Posts the form and answers where the site redirects to.</summary>
        public string Post(string path, string form) {
            var request = (HttpWebRequest)WebRequest.Create(Url + path);
            request.Method = "POST";
            // Redirects are not followed, so the Location header of the redirect itself can be
            // read. It is null when the site does not redirect.
            request.AllowAutoRedirect = false;
            request.ContentType = "application/x-www-form-urlencoded";
            // The form is written as given, so it must already be URL-encoded, for example
            // "a=1&b=2".
            using (var body = new StreamWriter(request.GetRequestStream())) body.Write(form);
            using (var response = request.GetResponse()) return response.Headers["Location"];
        }

        public void Dispose() {
            // Waiting for exit after Kill lets the folder be deleted once the server has stopped.
            _server.Kill();
            _server.WaitForExit();
            Directory.Delete(_folder, true);
        }
    }
}
