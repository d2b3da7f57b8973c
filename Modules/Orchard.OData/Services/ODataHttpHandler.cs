/*
 * Answers OData requests by building an EDM model from the record types behind the site's content
 * parts, then writing the requested document with the Microsoft.OData writers. ProcessRequest
 * first calls RecordTypes, which joins the content type definitions with the classes in the loaded
 * assemblies. It then calls BuildModel, which makes one entity type and one entity set per record
 * type. The path from the route then picks the service document, the $metadata document or one
 * entity set. An entity set's records come from the IRepository of its record type, resolved from
 * the Autofac container, and are written as a JSON resource set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using Autofac;
using Microsoft.OData;
using Microsoft.OData.Edm;
using Orchard.ContentManagement;
using Orchard.ContentManagement.MetaData;
using Orchard.ContentManagement.Records;
using Orchard.Data;

namespace Orchard.OData.Services
{
    /// <summary>
    /// Serves the site's content part records: one entity type and set per record type of the site's content types.
    /// </summary>
    public class ODataHttpHandler : IODataHttpHandler
    {
        private const string Namespace = "Orchard.OData";
        /// <summary>
        /// Minimal metadata: the JSON payloads for the service document and entity sets carry only
        /// the annotations the OData format requires.
        /// </summary>
        private const string JsonContentType = "application/json;odata.metadata=minimal";
        private readonly IContentDefinitionManager _contentDefinitionManager;
        private readonly IComponentContext _components;

        public ODataHttpHandler(IContentDefinitionManager contentDefinitionManager, IComponentContext components) {
            _contentDefinitionManager = contentDefinitionManager;
            _components = components;
        }

        /// <summary>
        /// Returning true lets ASP.NET reuse one instance for many requests; the record types and
        /// model are locals of ProcessRequest, not fields.
        /// </summary>
        public bool IsReusable { get { return true; } }

        /// <summary>
        /// The record types of the parts that the content types list, e.g. SoundCloudTrackPartRecord.
        /// </summary>
        private IEnumerable<Type> RecordTypes() {
            // Part names come from every content type definition; Distinct keeps a part that
            // several types use only once.
            var partNames = _contentDefinitionManager.ListTypeDefinitions().SelectMany(t => t.Parts).Select(p => p.PartDefinition.Name).Distinct().ToList();
            // Scans each non-dynamic assembly in the app domain; an assembly that fails to load
            // some types still gives the types that did load. A class counts only if it has a
            // part's name and its direct base is ContentPart<TRecord>, and TRecord is kept only if
            // it derives from ContentPartRecord; a part that reaches ContentPart<TRecord> through
            // another class is not found.
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(t => partNames.Contains(t.Name) && t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(ContentPart<>))
                .Select(t => t.BaseType.GetGenericArguments()[0])
                .Where(t => typeof(ContentPartRecord).IsAssignableFrom(t))
                .Distinct();
        }

        private EdmModel BuildModel(IDictionary<string, Type> recordTypes) {
            var model = new EdmModel();
            var container = new EdmEntityContainer(Namespace, "Container");
            model.AddElement(container);
            // Each record type gives an entity type and an entity set with its class name, so the
            // set name is also the URL segment that ProcessRequest matches.
            foreach (var recordType in recordTypes.Values) {
                var entityType = new EdmEntityType(Namespace, recordType.Name);
                model.AddElement(entityType);
                foreach (var property in recordType.GetProperties()) {
                    var typeReference = model.GetEdmTypeReference(property.PropertyType);
                    // A property whose CLR type gets no EDM type reference is left out of the
                    // entity type, and so out of the metadata and the feed.
                    if (typeReference == null) continue;
                    var added = entityType.AddStructuralProperty(property.Name, typeReference);
                    // Id becomes the key; records deriving from ContentPartRecord inherit it, and
                    // GetProperties lists inherited public properties.
                    if (property.Name == "Id") entityType.AddKeys(added);
                }
                container.AddEntitySet(recordType.Name, entityType);
            }
            return model;
        }

        private static ODataMessageWriter Writer(HttpContext context, string contentType, IEdmModel model) {
            // Set on the response too, for servers that keep their own content type apart from the header list.
            context.Response.ContentType = contentType;
            return context.GetODataMessageWriter(HttpStatusCode.OK, contentType, model);
        }

        public void ProcessRequest(HttpContext context) {
            // The model is rebuilt on every request from the current definitions; ToDictionary
            // throws ArgumentException if two record types share a class name.
            var recordTypes = RecordTypes().ToDictionary(t => t.Name);
            var model = BuildModel(recordTypes);
            // The catch-all value with slashes trimmed: a missing value or "odata/" gives "",
            // "odata/$metadata/" gives "$metadata", and "odata/SoundCloudTrackPartRecord" gives
            // that set's name.
            var path = (context.Request.RequestContext.RouteData.Values["path"] as string ?? "").Trim('/');

            if (path == "") {
                using (var writer = Writer(context, JsonContentType, model))
                    writer.WriteServiceDocument(model.GenerateServiceDocument());
                return;
            }

            if (path == "$metadata") {
                using (var writer = Writer(context, "application/xml", model))
                    writer.WriteMetadataDocument();
                return;
            }

            Type recordType;
            // The dictionary uses the default case-sensitive comparer, so the segment must match
            // the record class name exactly; any other path gets a 404 with an empty body.
            if (!recordTypes.TryGetValue(path, out recordType)) {
                context.Response.StatusCode = (int)HttpStatusCode.NotFound;
                return;
            }

            var entitySet = model.EntityContainer.FindEntitySet(path);
            // IRepository<> is closed over the record type and resolved at run time, and Table is
            // read by reflection; the cast to IEnumerable<object> holds because records are
            // classes and IEnumerable<T> is covariant.
            var repository = _components.Resolve(typeof(IRepository<>).MakeGenericType(recordType));
            var records = (IEnumerable<object>)repository.GetType().GetProperty("Table").GetValue(repository, null);
            // CLR properties in the model's order, so each resource carries exactly the properties
            // that the metadata declares for the set.
            var properties = entitySet.EntityType().StructuralProperties().Select(p => recordType.GetProperty(p.Name)).ToList();

            using (var writer = Writer(context, JsonContentType, model)) {
                // Each WriteStart needs its WriteEnd: one pair per record, nested inside the pair
                // for the whole set, all before the message writer is disposed.
                var feed = writer.CreateODataResourceSetWriter(entitySet, entitySet.EntityType());
                feed.WriteStart(new ODataResourceSet());
                foreach (var record in records) {
                    feed.WriteStart(new ODataResource {
                        Properties = properties.Select(p => new ODataProperty { Name = p.Name, Value = p.GetValue(record, null).ConvertUnsupportedPrimitives() }).ToList()
                    });
                    feed.WriteEnd();
                }
                feed.WriteEnd();
            }
        }
    }
}
