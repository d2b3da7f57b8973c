// Stand-in for the CMS host: composes the modules' IDependency classes with Autofac and runs their data migrations.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac;
using Orchard.ContentManagement.MetaData;
using Orchard.Data;
using Orchard.Data.Migration;
using Orchard.Data.Migration.Schema;
using Orchard.Localization;

namespace Orchard.Environment {
    public static class OrchardStarter {
        /// <summary>
        /// Registers every IDependency class of the host and the modules as itself and its interfaces (singletons
        /// once, the others once per lifetime scope), injects a Localizer T property, then runs every migration.
        /// </summary>
        public static IContainer CreateContainer(IEnumerable<Assembly> modules, System.Action<ContainerBuilder> registrations = null) {
            var builder = new ContainerBuilder();
            var assemblies = modules.ToList();
            // Outside code a module uses that is itself built on the host (e.g. the LESS compiler service) is composed too.
            assemblies.AddRange(assemblies.SelectMany(a => a.GetReferencedAssemblies()).Where(r => r.Name != "Orchard.Framework").Select(Load)
                .Where(a => a != null && a.GetReferencedAssemblies().Any(r => r.Name == "Orchard.Framework")).ToList());
            var types = new[] { typeof(IDependency).Assembly }.Concat(assemblies).Distinct()
                .SelectMany(a => a.GetTypes())
                .Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition && typeof(IDependency).IsAssignableFrom(t));
            foreach (var type in types) {
                var registration = builder.RegisterType(type).AsSelf().AsImplementedInterfaces().OnActivated(e => InjectLocalizer(e.Instance));
                if (typeof(ISingletonDependency).IsAssignableFrom(type)) registration.SingleInstance();
                else registration.InstancePerLifetimeScope();
            }
            builder.RegisterGeneric(typeof(Repository<>)).As(typeof(IRepository<>)).SingleInstance();
            if (registrations != null) registrations(builder);
            var container = builder.Build();
            using (var scope = container.BeginLifetimeScope()) {
                foreach (var migration in scope.Resolve<IEnumerable<IDataMigration>>().OfType<DataMigrationImpl>())
                    DataMigrationRunner.Run(migration, scope.Resolve<SchemaStore>(), scope.Resolve<IContentDefinitionManager>());
            }
            return container;
        }

        private static Assembly Load(AssemblyName name) {
            try { return Assembly.Load(name); }
            catch (System.IO.IOException) { return null; }
        }

        private static void InjectLocalizer(object instance) {
            var property = instance.GetType().GetProperty("T", typeof(Localizer));
            if (property != null && property.CanWrite && property.GetValue(instance, null) == null)
                property.SetValue(instance, NullLocalizer.Instance, null);
        }
    }
}
