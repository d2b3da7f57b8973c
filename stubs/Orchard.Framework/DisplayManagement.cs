// Stand-in for the CMS host: shapes, the dynamic shape factory with its events and shape table, and shape display.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using Orchard.DisplayManagement.Descriptors;
using Orchard.DisplayManagement.Implementation;
using Orchard.DisplayManagement.Shapes;

namespace Orchard.DisplayManagement.Shapes {
    public class ShapeMetadata {
        public ShapeMetadata() { Wrappers = new List<string>(); }
        public string Type { get; set; }
        public IList<string> Wrappers { get; private set; }
        public IHtmlString ChildContent { get; set; }
    }

    /// <summary>A property bag: unknown members read as null; a call with one argument sets that property and returns the shape.</summary>
    public class Shape : DynamicObject {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public Shape() { Metadata = new ShapeMetadata(); }

        public ShapeMetadata Metadata { get; private set; }

        public object this[string name] {
            get { object value; return _properties.TryGetValue(name, out value) ? value : null; }
            set { _properties[name] = value; }
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result) {
            result = this[binder.Name];
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value) {
            this[binder.Name] = value;
            return true;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result) {
            if (args.Length == 1) {
                this[binder.Name] = args[0];
                result = this;
            }
            else {
                result = this[binder.Name];
            }
            return true;
        }

        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result) {
            result = this[(string)indexes[0]];
            return true;
        }

        public override bool TrySetIndex(SetIndexBinder binder, object[] indexes, object value) {
            this[(string)indexes[0]] = value;
            return true;
        }
    }
}

namespace Orchard.DisplayManagement.Implementation {
    public class ShapeCreatingContext {
        public string ShapeType { get; set; }
        public dynamic New { get; set; }
    }

    public class ShapeCreatedContext {
        public string ShapeType { get; set; }
        public dynamic Shape { get; set; }
        public dynamic New { get; set; }
    }

    public interface IShapeFactoryEvents : IDependency {
        void Creating(ShapeCreatingContext context);
        void Created(ShapeCreatedContext context);
    }
}

namespace Orchard.DisplayManagement.Descriptors {
    public interface IShapeTableProvider : IDependency {
        void Discover(ShapeTableBuilder builder);
    }

    public class ShapeTableBuilder {
        public ShapeTableBuilder() { Created = new Dictionary<string, List<Action<ShapeCreatedContext>>>(); }

        public IDictionary<string, List<Action<ShapeCreatedContext>>> Created { get; private set; }

        public ShapeAlterationBuilder Describe(string shapeType) { return new ShapeAlterationBuilder(this, shapeType); }
    }

    public class ShapeAlterationBuilder {
        private readonly ShapeTableBuilder _table;
        private readonly string _shapeType;

        public ShapeAlterationBuilder(ShapeTableBuilder table, string shapeType) {
            _table = table;
            _shapeType = shapeType;
        }

        public ShapeAlterationBuilder OnCreated(Action<ShapeCreatedContext> action) {
            if (!_table.Created.ContainsKey(_shapeType)) _table.Created[_shapeType] = new List<Action<ShapeCreatedContext>>();
            _table.Created[_shapeType].Add(action);
            return this;
        }
    }
}

namespace Orchard.DisplayManagement {
    /// <summary>Marks a method that renders the shape of its name.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ShapeAttribute : Attribute { }

    public interface IShapeFactory : IDependency {
        Shape Create(string shapeType, IDictionary<string, object> properties = null);
    }

    /// <summary>New.X(Name: v, …) makes a shape of type X with those properties.</summary>
    public class ShapeFactory : DynamicObject, IShapeFactory {
        private readonly IEnumerable<IShapeFactoryEvents> _events;
        private readonly ShapeTableBuilder _table = new ShapeTableBuilder();

        public ShapeFactory(IEnumerable<IShapeFactoryEvents> events, IEnumerable<IShapeTableProvider> providers) {
            _events = events;
            foreach (var provider in providers) provider.Discover(_table);
        }

        public Shape Create(string shapeType, IDictionary<string, object> properties = null) {
            // Handlers cannot change what is made here, because the context's New is this factory
            // and the Shape class is fixed, while Orchard lets a Creating handler replace the
            // function that builds the shape.
            foreach (var handler in _events) handler.Creating(new ShapeCreatingContext { ShapeType = shapeType, New = this });
            var shape = new Shape();
            shape.Metadata.Type = shapeType;
            var created = new ShapeCreatedContext { ShapeType = shapeType, Shape = shape, New = this };
            List<Action<ShapeCreatedContext>> actions;
            if (_table.Created.TryGetValue(shapeType, out actions)) actions.ForEach(action => action(created));
            if (properties != null) foreach (var property in properties) shape[property.Key] = property.Value;
            // Orchard sets the named arguments only after every Created callback, but here these
            // handlers run after those arguments are set, so they see the values passed in and can
            // overwrite them.
            foreach (var handler in _events) handler.Created(created);
            return shape;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result) {
            var names = binder.CallInfo.ArgumentNames;
            var properties = new Dictionary<string, object>();
            // Only named arguments are kept and unnamed ones are dropped, while Orchard copies the
            // properties of one unnamed initializer object onto the shape.
            for (var i = 0; i < names.Count; i++) properties[names[i]] = args[args.Length - names.Count + i];
            result = Create(binder.Name, properties);
            return true;
        }
    }

    /// <summary>
    /// Renders a shape: an EditorTemplate shape through EditorTemplates/TemplateName, a shape with a [Shape] method
    /// through that method, any other through the template named by its type; then each wrapper around it.
    /// </summary>
    public class DisplayHelper : DynamicObject {
        private readonly ControllerContext _context;
        private readonly ViewDataDictionary _viewData;
        private readonly IEnumerable<IShapeTableProvider> _shapeProviders;

        public DisplayHelper(ControllerContext context, ViewDataDictionary viewData, IEnumerable<IShapeTableProvider> shapeProviders) {
            _context = context;
            _viewData = viewData ?? new ViewDataDictionary();
            _shapeProviders = shapeProviders;
        }

        public override bool TryInvoke(InvokeBinder binder, object[] args, out object result) {
            result = Render(args[0]);
            return true;
        }

        public IHtmlString Render(object item) {
            var shape = item as Shape;
            if (item == null) return new HtmlString("");
            if (item is IHtmlString) return (IHtmlString)item;
            if (item is IEnumerable && !(item is string))
                return new HtmlString(string.Concat(((IEnumerable)item).Cast<object>().Select(x => Render(x).ToHtmlString())));
            if (shape == null) return new HtmlString(HttpUtility.HtmlEncode(item));

            var type = shape.Metadata.Type;
            var html = type == "EditorTemplate"
                ? RenderTemplate("EditorTemplates/" + shape["TemplateName"], shape["Model"], (string)shape["Prefix"])
                : RenderMethod(type, shape) ?? RenderTemplate(type.Replace('_', '.'), shape, null);
            foreach (var wrapper in shape.Metadata.Wrappers) {
                shape.Metadata.ChildContent = new HtmlString(html);
                html = RenderTemplate(wrapper.Replace('_', '.'), shape, null);
            }
            return new HtmlString(html);
        }

        private string RenderMethod(string shapeType, Shape shape) {
            foreach (var provider in _shapeProviders) {
                var method = provider.GetType().GetMethods()
                    .FirstOrDefault(m => m.Name == shapeType && m.IsDefined(typeof(ShapeAttribute), false));
                if (method == null) continue;
                using (var output = new StringWriter()) {
                    var args = method.GetParameters().Select(p =>
                        p.Name == "Display" ? this :
                        p.Name == "Output" ? output :
                        p.Name == "Shape" ? shape : shape[p.Name]).ToArray();
                    method.Invoke(provider, args);
                    return output.ToString();
                }
            }
            return null;
        }

        public string RenderTemplate(string templateName, object model, string prefix) {
            var found = _context == null ? null : ViewEngines.Engines.FindPartialView(_context, templateName);
            // A shape with no template and no [Shape] method renders here as an HTML comment,
            // while Orchard's display manager throws a shape-type-not-found error.
            if (found == null || found.View == null) return "<!-- no template " + HttpUtility.HtmlEncode(templateName) + " -->";
            var viewData = new ViewDataDictionary(_viewData) { Model = model };
            viewData.TemplateInfo.HtmlFieldPrefix = prefix ?? "";
            using (var output = new StringWriter()) {
                var viewContext = new ViewContext(_context, found.View, viewData, new TempDataDictionary(), output);
                found.View.Render(viewContext, output);
                found.ViewEngine.ReleaseView(_context, found.View);
                return output.ToString();
            }
        }
    }
}
