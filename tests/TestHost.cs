using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;
using Autofac;
using Orchard.ContentManagement;
using Orchard.Environment;
using Orchard.Localization;

namespace Site.Tests {
    /// <summary>The parts composed as the site composes them, with migrations run.</summary>
    public sealed class TestHost : IDisposable {
        public static readonly string[] Modules = {
            "Bootstrap", "Contrib.DecoratorField", "Contrib.Mod.AccountWidgets", "Mod.CookieDetector", "ZenneVia.FamilyTree", "Orchard.OData",
            "So.CustomShapes", "LORNEREX.SoundCloudHTML5Player", "LORNEREX.SoundCloudWebPlayer"
        };

        public TestHost() {
            Container = OrchardStarter.CreateContainer(Modules.Select(Assembly.Load));
            Scope = Container.BeginLifetimeScope();
        }

        public IContainer Container { get; private set; }
        public ILifetimeScope Scope { get; private set; }
        public T Resolve<T>() { return Scope.Resolve<T>(); }
        public IContentManager Content { get { return Resolve<IContentManager>(); } }

        public ContentItem Create(string type) {
            var item = Content.New(type);
            Content.Create(item);
            return item;
        }

        /// <summary>The one shape a built display or editor holds.</summary>
        public static dynamic Single(object built) { return ((IEnumerable<object>)((dynamic)built).Items).Single(); }

        public static string[] Types(object built) { return ((IEnumerable<object>)((dynamic)built).Items).Select(s => (string)((dynamic)s).Metadata.Type).ToArray(); }

        public void Dispose() {
            Scope.Dispose();
            Container.Dispose();
        }
    }

    /// <summary>Binds posted form values with MVC's model binding, as the site's controllers do.</summary>
    public class FormUpdater : IUpdateModel {
        private readonly NameValueCollection _form = new NameValueCollection();

        public FormUpdater(params string[] pairs) {
            for (var i = 0; i < pairs.Length; i += 2) _form.Add(pairs[i], pairs[i + 1]);
            ModelState = new ModelStateDictionary();
        }

        public ModelStateDictionary ModelState { get; private set; }

        public bool TryUpdateModel<TModel>(TModel model, string prefix, string[] includeProperties, string[] excludeProperties) where TModel : class {
            var context = new ModelBindingContext {
                ModelMetadata = ModelMetadataProviders.Current.GetMetadataForType(() => model, typeof(TModel)),
                ModelName = prefix,
                ModelState = ModelState,
                PropertyFilter = p => true,
                ValueProvider = new NameValueCollectionValueProvider(_form, CultureInfo.InvariantCulture)
            };
            ModelBinders.Binders.GetBinder(typeof(TModel)).BindModel(new ControllerContext(), context);
            return ModelState.IsValid;
        }

        public void AddModelError(string key, LocalizedString errorMessage) { ModelState.AddModelError(key, errorMessage.Text); }
    }
}
