// Stand-in for the CMS host: the service marker, the services views and parts call, localization and notices.
using System.Collections.Generic;
using Orchard.ContentManagement;
using Orchard.UI.Notify;

namespace Orchard {
    /// <summary>Marks a class the host composes; every extension point derives from it.</summary>
    public interface IDependency { }

    /// <summary>Registered once for the whole site instead of once per request.</summary>
    public interface ISingletonDependency : IDependency { }

    public interface IOrchardServices : IDependency {
        dynamic New { get; }
        INotifier Notifier { get; }
        IContentManager ContentManager { get; }
        WorkContext WorkContext { get; }
    }

    public class WorkContext {
        private readonly System.Func<System.Type, object> _resolve;

        public WorkContext(System.Func<System.Type, object> resolve) { _resolve = resolve; }

        public ContentItem CurrentSite { get; set; }

        /// <summary>A service of the current request.</summary>
        public T Resolve<T>() { return (T)_resolve(typeof(T)); }
    }

    public class OrchardServices : IOrchardServices {
        private readonly System.Lazy<IContentManager> _contentManager;
        private readonly Autofac.ILifetimeScope _scope;
        private WorkContext _workContext;

        // The content manager is taken lazily: its drivers may depend on these services.
        public OrchardServices(DisplayManagement.IShapeFactory shapeFactory, INotifier notifier, System.Lazy<IContentManager> contentManager, Autofac.ILifetimeScope scope) {
            _scope = scope;
            New = shapeFactory;
            Notifier = notifier;
            _contentManager = contentManager;
        }

        public dynamic New { get; private set; }
        public INotifier Notifier { get; private set; }
        public IContentManager ContentManager { get { return _contentManager.Value; } }
        public WorkContext WorkContext { get { return _workContext ?? (_workContext = new WorkContext(type => Autofac.ResolutionExtensions.Resolve(_scope, type)) { CurrentSite = ContentManager.GetSite() }); } }
    }
}

namespace Orchard.Localization {
    public delegate LocalizedString Localizer(string text, params object[] args);

    public class LocalizedString : System.Web.IHtmlString {
        public LocalizedString(string text) { Text = text; TextHint = text; }
        public string Text { get; private set; }
        public string TextHint { get; private set; }
        public override string ToString() { return Text; }
        public string ToHtmlString() { return System.Web.HttpUtility.HtmlEncode(Text); }
    }

    public static class NullLocalizer {
        public static Localizer Instance {
            get { return (text, args) => new LocalizedString(args == null || args.Length == 0 ? text : string.Format(text, args)); }
        }
    }
}

namespace Orchard.UI.Notify {
    using Orchard.Localization;

    public enum NotifyType { Information, Warning, Error }

    public class NotifyEntry {
        public NotifyType Type { get; set; }
        public LocalizedString Message { get; set; }
    }

    /// <summary>
    /// A singleton in this stub, so one list of notices is shared by all requests and users;
    /// Orchard's notifier is a per-request dependency.
    /// </summary>
    public interface INotifier : ISingletonDependency {
        void Add(NotifyType type, LocalizedString message);
        /// <summary>The notices added since the last call; the site shows them on the next page.</summary>
        IList<NotifyEntry> Take();
    }

    public class Notifier : INotifier {
        private readonly List<NotifyEntry> _entries = new List<NotifyEntry>();

        public void Add(NotifyType type, LocalizedString message) {
            lock (_entries) _entries.Add(new NotifyEntry { Type = type, Message = message });
        }

        public IList<NotifyEntry> Take() {
            lock (_entries) {
                var taken = _entries.ToArray();
                _entries.Clear();
                return taken;
            }
        }
    }

    public static class NotifierExtensions {
        public static void Information(this INotifier notifier, LocalizedString message) { notifier.Add(NotifyType.Information, message); }
        public static void Warning(this INotifier notifier, LocalizedString message) { notifier.Add(NotifyType.Warning, message); }
        public static void Error(this INotifier notifier, LocalizedString message) { notifier.Add(NotifyType.Error, message); }
    }
}

namespace Orchard.Environment.Extensions {
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class OrchardFeatureAttribute : System.Attribute {
        public OrchardFeatureAttribute(string featureName) { FeatureName = featureName; }
        public string FeatureName { get; private set; }
    }
}

namespace Orchard.UI.Admin {
    /// <summary>Marks a controller or action whose pages use the admin layout.</summary>
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Method)]
    public class AdminAttribute : System.Attribute {
        public static bool IsApplied(System.Web.Mvc.ControllerContext context) {
            var controller = context.Controller;
            return controller != null && controller.GetType().IsDefined(typeof(AdminAttribute), true);
        }
    }
}

namespace Orchard.Security {
    public class Permission {
        public string Name { get; set; }
    }

    public static class StandardPermissions {
        public static readonly Permission SiteOwner = new Permission { Name = "SiteOwner" };
    }
}
