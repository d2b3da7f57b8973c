// Stand-in for the CMS host: in-memory repositories, data migrations and the schema they record.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Orchard.ContentManagement.MetaData;
using Orchard.Data.Migration.Schema;

namespace Orchard.Data {
    public interface IRepository<T> {
        void Create(T entity);
        void Update(T entity);
        void Delete(T entity);
        T Get(int id);
        IEnumerable<T> Fetch(Expression<Func<T, bool>> predicate);
        IQueryable<T> Table { get; }
    }

    /// <summary>Keeps one type's rows in memory; Create numbers an int Id still 0, as an identity column would.</summary>
    public class Repository<T> : IRepository<T> {
        private readonly List<T> _rows = new List<T>();
        private readonly System.Reflection.PropertyInfo _id = typeof(T).GetProperty("Id");
        private int _last;

        private int IdOf(T entity) { return (int)_id.GetValue(entity, null); }

        public void Create(T entity) {
            lock (_rows) {
                if (IdOf(entity) == 0) _id.SetValue(entity, ++_last, null);
                else _last = Math.Max(_last, IdOf(entity));
                _rows.Add(entity);
            }
        }

        public void Update(T entity) {
            lock (_rows) if (!_rows.Contains(entity)) _rows.Add(entity);
        }

        public void Delete(T entity) {
            lock (_rows) _rows.Remove(entity);
        }

        public T Get(int id) {
            lock (_rows) return _rows.FirstOrDefault(r => IdOf(r) == id);
        }

        public IEnumerable<T> Fetch(Expression<Func<T, bool>> predicate) {
            lock (_rows) return _rows.Where(predicate.Compile()).ToList();
        }

        /// <summary>
        /// The rows are copied when the property is read, so the query never sees later changes,
        /// while an NHibernate-backed Orchard repository queries the database each time the query
        /// is enumerated.
        /// </summary>
        public IQueryable<T> Table {
            get { lock (_rows) return _rows.ToList().AsQueryable(); }
        }
    }
}

namespace Orchard.Data.Migration.Schema {
    public class Column {
        public string Name { get; set; }
        public string Type { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
        public int? Length { get; set; }
    }

    public class Table {
        public Table(string name) {
            Name = name;
            Columns = new List<Column>();
        }

        public string Name { get; private set; }
        public IList<Column> Columns { get; private set; }
    }

    /// <summary>The tables the migrations created, kept so the site and tests can read them.</summary>
    public class SchemaStore : ISingletonDependency {
        public SchemaStore() { Tables = new Dictionary<string, Table>(); }
        public IDictionary<string, Table> Tables { get; private set; }
    }

    public class CreateColumnCommand {
        public CreateColumnCommand(Column column) { Column = column; }
        public Column Column { get; private set; }
        public CreateColumnCommand PrimaryKey() { Column.IsPrimaryKey = true; return this; }
        public CreateColumnCommand Identity() { Column.IsIdentity = true; return this; }
        public CreateColumnCommand WithLength(int? length) { Column.Length = length; return this; }
    }

    public class AlterTableCommand {
        public AlterTableCommand(Table table) { Table = table; }
        public Table Table { get; private set; }

        public AlterTableCommand DropColumn(string name) {
            foreach (var column in Table.Columns.Where(c => c.Name == name).ToList()) Table.Columns.Remove(column);
            return this;
        }
    }

    public class CreateTableCommand : AlterTableCommand {
        public CreateTableCommand(Table table) : base(table) { }

        /// <summary>The Id column that links a part record to its content item.</summary>
        public CreateTableCommand ContentPartRecord() {
            return Column<int>("Id", c => c.PrimaryKey());
        }

        public CreateTableCommand Column<T>(string name, Action<CreateColumnCommand> column = null) {
            return Column(name, typeof(T).Name, column);
        }

        public CreateTableCommand Column(string name, DbType dbType, Action<CreateColumnCommand> column = null) {
            return Column(name, dbType.ToString(), column);
        }

        private CreateTableCommand Column(string name, string type, Action<CreateColumnCommand> column) {
            var created = new Column { Name = name, Type = type };
            Table.Columns.Add(created);
            if (column != null) column(new CreateColumnCommand(created));
            return this;
        }
    }

    public class SchemaBuilder {
        private readonly SchemaStore _store;

        public SchemaBuilder(SchemaStore store) { _store = store; }

        /// <summary>
        /// The name is stored exactly as given and replaces any table of that name, and nothing
        /// reaches a database, while Orchard's schema builder prefixes the table name with the
        /// feature's prefix and issues SQL.
        /// </summary>
        public SchemaBuilder CreateTable(string name, Action<CreateTableCommand> table) {
            var created = new Table(name);
            _store.Tables[name] = created;
            table(new CreateTableCommand(created));
            return this;
        }

        public SchemaBuilder AlterTable(string name, Action<AlterTableCommand> table) {
            Table existing;
            // A missing table is created empty here, while Orchard's ALTER TABLE against a table
            // that does not exist fails in the database.
            if (!_store.Tables.TryGetValue(name, out existing)) _store.Tables[name] = existing = new Table(name);
            table(new AlterTableCommand(existing));
            return this;
        }
    }
}

namespace Orchard.Data.Migration {
    public interface IDataMigration : IDependency { }

    public abstract class DataMigrationImpl : IDataMigration {
        public virtual SchemaBuilder SchemaBuilder { get; set; }
        public virtual IContentDefinitionManager ContentDefinitionManager { get; set; }
    }

    /// <summary>Runs Create, then UpdateFromN while one exists for the version reached; returns the version.</summary>
    public static class DataMigrationRunner {
        public static int Run(DataMigrationImpl migration, SchemaStore schema, IContentDefinitionManager definitions) {
            migration.SchemaBuilder = new SchemaBuilder(schema);
            migration.ContentDefinitionManager = definitions;
            var version = 0;
            for (var step = migration.GetType().GetMethod("Create"); step != null; step = migration.GetType().GetMethod("UpdateFrom" + version))
                version = (int)step.Invoke(migration, null);
            return version;
        }
    }
}
