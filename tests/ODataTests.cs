/*
 * Tests the OData endpoint: the handler's service document, $metadata, entity sets and an unknown
 * set, and the route provider's routes for incoming and outgoing URLs. It also checks mapping CLR
 * types to EDM type references, converting primitives OData does not support, writing DateTimes
 * under a configured time zone, finding the service root in a request URL, and turning a
 * NameValueCollection into a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Microsoft.OData.Edm;
using Orchard.OData;
using Orchard.OData.Services;
using Orchard.Mvc.Routes;
using Xunit;

namespace Site.Tests {
    public class ODataTests {
        /// <summary>
        /// Builds a real HttpContext over a SimpleWorkerRequest that writes into a StringWriter,
        /// passes the OData path as route value "path", runs the handler and returns the body, with
        /// the status code in the out parameter.
        /// </summary>
        private static string Get(TestHost host, string path, out int status) {
            var output = new StringWriter();
            var context = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("odata/" + path, "", output));
            var routeData = new RouteData();
            routeData.Values["path"] = path;
            // HttpRequest.RequestContext has a non-public setter, so reflection attaches a
            // RequestContext carrying the route data to the request.
            typeof(HttpRequest).GetProperty("RequestContext").GetSetMethod(true).Invoke(context.Request, new object[] { new RequestContext(new HttpContextWrapper(context), routeData) });
            host.Resolve<IODataHttpHandler>().ProcessRequest(context);
            // Flush pushes buffered output into the writer before it is read.
            context.Response.Flush();
            status = context.Response.StatusCode;
            return output.ToString();
        }

        [Fact]
        public void The_feed_lists_record_types_describes_them_and_serves_their_records() {
            using (var host = new TestHost()) {
                foreach (var name in new[] { "One", "Two" }) {
                    var item = host.Create("SoundCloudTrack");
                    // Two tracks are created in order, so their records get Ids 1 and 2.
                    host.Content.UpdateEditor(item, new FormUpdater("SoundCloudTrackPart.TrackName", name, "SoundCloudTrackPart.TrackLocation", "/" + name));
                }
                int status;
                // The service document at the empty path lists each record type as an EntitySet
                // whose name and url are the record class name.
                Assert.Contains("{\"name\":\"SoundCloudTrackPartRecord\",\"kind\":\"EntitySet\",\"url\":\"SoundCloudTrackPartRecord\"}", Get(host, "", out status));
                var metadata = Get(host, "$metadata", out status);
                // Id is the key and string properties map to Edm.String.
                Assert.Contains("<EntityType Name=\"SoundCloudTrackPartRecord\"><Key><PropertyRef Name=\"Id\" /></Key><Property Name=\"TrackName\" Type=\"Edm.String\" />", metadata);
                Assert.Contains("<Property Name=\"TrackLocation\" Type=\"Edm.String\" />", metadata);
                // Records are written in Id order inside "value".
                Assert.Contains("\"value\":[{\"TrackName\":\"One\",\"TrackLocation\":\"/One\",\"Id\":1},{\"TrackName\":\"Two\",\"TrackLocation\":\"/Two\",\"Id\":2}]",
                    Get(host, "SoundCloudTrackPartRecord", out status));
                Assert.Equal(200, status);
                // An unknown set gives an empty body and status 404.
                Assert.Equal("", Get(host, "Nope", out status));
                Assert.Equal(404, status);
            }
        }

        [Fact]
        public void The_route_serves_odata_paths_and_is_passed_over_when_building_other_urls() {
            using (var host = new TestHost()) {
                var descriptors = new List<RouteDescriptor>();
                // Each provider adds its descriptors; they are added highest priority first, since
                // RouteCollection tries routes in order, and a generic host route goes last.
                foreach (var provider in host.Resolve<IEnumerable<IRouteProvider>>()) provider.GetRoutes(descriptors);
                var routes = new RouteCollection();
                foreach (var descriptor in descriptors.OrderByDescending(d => d.Priority)) routes.Add(descriptor.Name, descriptor.Route);
                routes.MapRoute("Host", "{controller}/{action}");

                var page = new HttpContextWrapper(new HttpContext(new HttpRequest("", "http://127.0.0.1/Admin", ""), new HttpResponse(TextWriter.Null)));
                // Building a URL for Contents/Index passes over the OData route and uses the host
                // route, giving "/Contents/Index".
                Assert.Equal("/Contents/Index", new UrlHelper(new RequestContext(page, new RouteData()), routes).Action("Index", "Contents"));
                // An incoming path under ~/odata is matched by the OData route handler.
                Assert.IsAssignableFrom<IODataRouteHandler>(routes.GetRouteData(new StubHttpContext(path: "~/odata/SomeSet")).RouteHandler);
            }
        }

        /// <summary>
        /// Enum used to show that enums map and convert to strings.
        /// </summary>
        private enum Colour { Red }

        [Fact]
        public void Clr_types_map_to_edm_types_with_nullability() {
            var model = new EdmModel();
            // Formats a reference as its full name, plus "?" when nullable; e.g. int? gives
            // "Edm.Int32?".
            Func<Type, string> map = t => { var r = model.GetEdmTypeReference(t); return r.FullName() + (r.IsNullable ? "?" : ""); };
            Assert.Equal("Edm.Int32", map(typeof(int)));
            Assert.Equal("Edm.Int32?", map(typeof(int?)));
            Assert.Equal("Edm.String?", map(typeof(string)));
            // Unsigned types widen: ushort to Int32, and ulong? to a nullable Int64.
            Assert.Equal("Edm.Int32", map(typeof(ushort)));
            Assert.Equal("Edm.Int64?", map(typeof(ulong?)));
            // char and enums map to non-nullable strings, List<int> maps to a collection, and a
            // class with no mapping gives null.
            Assert.Equal("Edm.String", map(typeof(char)));
            Assert.Equal("Edm.String", map(typeof(Colour)));
            Assert.Equal("Collection(Edm.Int32)", map(typeof(List<int>)));
            Assert.Null(model.GetEdmTypeReference(typeof(ODataTests)));
        }

        [Fact]
        public void Unsupported_primitives_are_converted_and_a_too_large_ulong_throws() {
            // ushort 65535 becomes int 65535 and uint.MaxValue becomes long 4294967295.
            Assert.Equal(65535, ((ushort)65535).ConvertUnsupportedPrimitives());
            Assert.Equal(4294967295L, uint.MaxValue.ConvertUnsupportedPrimitives());
            // A ulong up to long.MaxValue converts to long; ulong.MaxValue does not fit and throws
            // OverflowException.
            Assert.Equal(long.MaxValue, ((ulong)long.MaxValue).ConvertUnsupportedPrimitives());
            Assert.Throws<OverflowException>(() => ulong.MaxValue.ConvertUnsupportedPrimitives());
            // char and char[] become strings, an enum becomes its name, Binary becomes its byte
            // array and null stays null.
            Assert.Equal("c", 'c'.ConvertUnsupportedPrimitives());
            Assert.Equal("ab", new[] { 'a', 'b' }.ConvertUnsupportedPrimitives());
            Assert.Equal("Red", Colour.Red.ConvertUnsupportedPrimitives());
            Assert.Equal(new byte[] { 1, 2 }, new Binary(new byte[] { 1, 2 }).ConvertUnsupportedPrimitives());
            Assert.Null(((object)null).ConvertUnsupportedPrimitives());
        }

        [Fact]
        public void DateTimes_are_written_at_the_zone_base_offset_by_kind() {
            // A fixed +2 hour zone is set on the static TimeZoneInfoHelper; the finally block
            // resets it to null so later tests do not inherit it.
            var zone = TimeZoneInfo.CreateCustomTimeZone("Plus2", TimeSpan.FromHours(2), "Plus2", "Plus2");
            System.Web.OData.TimeZoneInfoHelper.TimeZone = zone;
            try {
                // A UTC 10:00 is written in the zone: 12:00 at +02:00.
                var utc = (DateTimeOffset)new DateTime(2020, 1, 1, 10, 0, 0, DateTimeKind.Utc).ConvertUnsupportedPrimitives();
                Assert.Equal(new DateTimeOffset(2020, 1, 1, 12, 0, 0, TimeSpan.FromHours(2)), utc);
                Assert.Equal(TimeSpan.FromHours(2), utc.Offset);
                // An Unspecified 10:00 is taken as local to the +2 zone, so it becomes 08:00 at
                // offset zero.
                var unspecified = (DateTimeOffset)new DateTime(2020, 1, 1, 10, 0, 0, DateTimeKind.Unspecified).ConvertUnsupportedPrimitives();
                Assert.Equal(new DateTimeOffset(2020, 1, 1, 8, 0, 0, TimeSpan.Zero), unspecified);
            }
            finally {
                System.Web.OData.TimeZoneInfoHelper.TimeZone = null;
            }
        }

        [Fact]
        public void The_service_root_ends_at_the_first_odata_segment() {
            Assert.Equal("http://host/site/odata", new HttpRequest("", "http://host/site/odata/Sets", "").ODataRootService().ToString());
            Assert.Equal("http://host/site/odata", new HttpRequest("", "http://host/site/ODataFeed/Sets", "").ODataRootService().ToString());
            // With no such segment, "/odata" is appended to the whole path.
            Assert.Equal("http://host/site/page/odata", new HttpRequest("", "http://host/site/page", "").ODataRootService().ToString());
        }

        [Fact]
        public void Empty_values_are_dropped_from_the_dictionary() {
            // Entries whose value is empty or null are dropped, leaving only "a".
            var values = new NameValueCollection { { "a", "1" }, { "b", "" }, { "c", null } };
            Assert.Equal(new Dictionary<string, string> { { "a", "1" } }, values.ToDictionary());
        }
    }
}
