/*
 * Wraps one SQLite connection, a lazily opened transaction and a snapshot of each entity it loads
 * or inserts, mapping columns to properties by name. Every write goes through Execute into the one
 * open transaction, so nothing is durable until SaveChanges inserts attached entities, updates
 * changed columns of tracked ones and commits; Dispose rolls back the rest. Only types named like
 * a table are tracked, so rows of views are never written back. A missing database file is created
 * with schema and seed data from embedded scripts.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using IS.DaldeNia.Platform.Core.Data;
using Mono.Data.Sqlite;

namespace IS.DaldeNia.DAL.Common
{
    /// <summary>
    /// Одно соединение с базой, его транзакция и загруженные через него сущности. Изменённые
    /// сущности записываются и фиксируются в SaveChanges.
    /// </summary>
    public class UnitOfWork : IDisposable
    {
        /// <summary>Файл базы SQLite; по умолчанию из настройки Database.</summary>
        public static string DatabaseFile = ConfigurationManager.AppSettings["Database"];

        /// <summary>
        /// Column names per database file and type name, shared by all instances and filled lazily
        /// by Columns under a lock; an empty array marks a view or an unknown name.
        /// </summary>
        private static readonly Dictionary<string, string[]> _columns = new Dictionary<string, string[]>();
        /// <summary>
        /// Tracked entity to its column values as last read, inserted or saved; SaveChanges writes
        /// only columns that differ from this snapshot.
        /// </summary>
        private readonly Dictionary<DomainObject, Dictionary<string, object>> _entities =
            new Dictionary<DomainObject, Dictionary<string, object>>();
        /// <summary>
        /// Entities from Attach still waiting for their INSERT; they are not tracked until
        /// SaveChanges adds them.
        /// </summary>
        private readonly List<DomainObject> _added = new List<DomainObject>();
        /// <summary>
        /// Opened by the first Execute and shared by later commands; SaveChanges commits it and
        /// Dispose rolls it back, leaving null for the next Execute.
        /// </summary>
        private SqliteTransaction _transaction;

        /// <summary>A stored value that equals no value, so that the column is written.</summary>
        private static readonly object Unknown = new object();

        public SqliteConnection Connection { get; private set; }

        public UnitOfWork() : this(false)
        {
        }

        /// <summary>The flag is taken for the callers; every unit of work tracks what it loads.</summary>
        public UnitOfWork(bool proxyCreationEnabled)
        {
            // Checked before Open, because opening creates the file and the check would then
            // always find it.
            bool isNew = !File.Exists(DatabaseFile);
            Connection = new SqliteConnection("Data Source=" + DatabaseFile + ";DateTimeFormat=ISO8601");
            Connection.Open();
            // Lets a command wait up to ten seconds for another connection's lock instead of
            // failing at once.
            Run("PRAGMA busy_timeout = 10000", null);
            if (isNew)
            {
                // Runs outside any transaction, before the scripts' Execute opens one, since
                // SQLite cannot switch to WAL inside a transaction; the mode persists in the file,
                // so it is set only on creation.
                Run("PRAGMA journal_mode = WAL", null);
                foreach (var script in new[] { "Schema.sql", "Data.sql" })
                {
                    // Schema comes before data so the data script finds its tables.
                    using (var stream = typeof(UnitOfWork).Assembly.GetManifestResourceStream("IS.DaldeNia.DAL." + script))
                    using (var reader = new StreamReader(stream))
                    {
                        Execute(reader.ReadToEnd(), null);
                    }
                }
                SaveChanges();
            }
        }

        /// <summary>Читает строки запроса в сущности и отслеживает их изменения.</summary>
        public List<T> Query<T>(string sql, object param) where T : new()
        {
            var result = new List<T>();
            using (var command = CreateCommand(sql, param))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var item = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Columns map to properties by exact name; a column without a writable
                        // property is skipped, and a property without a column keeps its initial
                        // value.
                        var property = typeof(T).GetProperty(reader.GetName(i));
                        if (property != null && property.CanWrite)
                        {
                            property.SetValue(item, FromDb(reader.GetValue(i), property.PropertyType), null);
                        }
                    }
                    // item as DomainObject is null for other T, which Track ignores; tracking the
                    // same object again replaces its snapshot.
                    Track(item as DomainObject);
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>Первое значение запроса.</summary>
        public object Scalar(string sql, object param)
        {
            using (var command = CreateCommand(sql, param))
            {
                var value = command.ExecuteScalar();
                // null for an SQL NULL and, as ExecuteScalar gives null then, for a query with no
                // rows.
                return value is DBNull ? null : value;
            }
        }

        /// <summary>Выполняет команду в транзакции единицы работы.</summary>
        public int Execute(string sql, object param)
        {
            // Every write joins the one transaction, so it lasts only if SaveChanges follows
            // before Dispose.
            Begin();
            return Run(sql, param);
        }

        private int Run(string sql, object param)
        {
            using (var command = CreateCommand(sql, param))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>Добавляет сущность в её таблицу и отслеживает её.</summary>
        public T Add<T>(T item) where T : DomainObject
        {
            // Id is left out so SQLite assigns it; for a RegionOption table with columns Id, Name,
            // ValueData this gives INSERT INTO RegionOption (Name, ValueData) VALUES (@Name,
            // @ValueData).
            var values = Values(item);
            values.Remove("Id");
            Execute("INSERT INTO " + item.GetType().Name + " (" + string.Join(", ", values.Keys) + ") VALUES ("
                + string.Join(", ", values.Keys.Select(x => "@" + x)) + ")", values);
            // last_insert_rowid is per connection, so it is the row just inserted; the snapshot
            // taken next includes that Id.
            item.Id = (long)Scalar("SELECT last_insert_rowid()", null);
            Track(item);
            return item;
        }

        /// <summary>Новая сущность, которая будет добавлена в таблицу в SaveChanges.</summary>
        public T Attach<T>(T item) where T : DomainObject
        {
            _added.Add(item);
            return item;
        }

        /// <summary>
        /// Отслеживает сущность, не загруженную через эту единицу работы, как изменённую строку
        /// с её Id: SaveChanges записывает в строку все её столбцы.
        /// </summary>
        public void AttachModified(DomainObject item)
        {
            _added.Remove(item);
            // Unknown equals no stored value, so every column counts as changed and SaveChanges
            // writes the whole row by Id; removing it from _added keeps it from being inserted as
            // well.
            _entities[item] = Columns(item.GetType()).ToDictionary(x => x, x => Unknown);
        }

        /// <summary>Перестаёт отслеживать сущность; её изменения не записываются.</summary>
        public void Detach(DomainObject item)
        {
            // SaveChanges then neither inserts nor updates it; DeleteAndCommit relies on this
            // after deleting the row.
            _added.Remove(item);
            _entities.Remove(item);
        }

        /// <summary>Добавляет новые и записывает изменённые сущности, фиксирует транзакцию.</summary>
        public void SaveChanges()
        {
            // Iterates a copy because each entity is removed from _added; Add tracks it with fresh
            // values, so the update pass writes nothing for it.
            foreach (var item in _added.ToList())
            {
                Add(item);
                _added.Remove(item);
            }
            foreach (var entry in _entities.ToList())
            {
                var values = Values(entry.Key);
                // Both sides went through ToDb, so boxed numbers and text dates compare by value;
                // a loaded Name changed from A to B gives UPDATE ... SET Name = @Name WHERE Id =
                // @Id.
                var changed = values.Keys.Where(x => !Equals(values[x], entry.Value[x])).ToList();
                if (changed.Count > 0)
                {
                    var param = changed.ToDictionary(x => x, x => values[x]);
                    param["Id"] = entry.Key.Id;
                    Execute("UPDATE " + entry.Key.GetType().Name + " SET "
                        + string.Join(", ", changed.Select(x => x + " = @" + x)) + " WHERE Id = @Id", param);
                }
                // The new snapshot keeps a second SaveChanges from writing the same columns again.
                _entities[entry.Key] = values;
            }
            if (_transaction != null)
            {
                _transaction.Commit();
                _transaction = null;
            }
        }

        /// <summary>
        /// Записывает изменения, как SaveChanges. Проверок перед записью единица работы не
        /// делает, так что это то же самое; имя - для вызывающих, которые пишут служебные отметки.
        /// </summary>
        public void SaveChangesWithoutCheck()
        {
            SaveChanges();
        }

        public void Dispose()
        {
            if (_transaction != null)
            {
                // Drops every write since the last SaveChanges, rows inserted by Add included.
                _transaction.Rollback();
                _transaction = null;
            }
            Connection.Dispose();
        }

        private void Begin()
        {
            if (_transaction == null)
            {
                _transaction = Connection.BeginTransaction();
            }
        }

        private void Track(DomainObject item)
        {
            // A type without a table of its name, such as a view, has no columns and is never
            // tracked.
            if (item != null && Columns(item.GetType()).Length > 0)
            {
                _entities[item] = Values(item);
            }
        }

        /// <summary>Значения свойств сущности, которые есть столбцами её таблицы.</summary>
        private Dictionary<string, object> Values(DomainObject item)
        {
            var type = item.GetType();
            // Columns without a matching property are left out; Id is kept.
            return Columns(type).Select(type.GetProperty).Where(x => x != null)
                .ToDictionary(x => x.Name, x => ToDb(x.GetValue(item, null)));
        }

        private string[] Columns(Type type)
        {
            lock (_columns)
            {
                string[] columns;
                // The key includes DatabaseFile because that static field can point later units at
                // another file and schema; a cached list is never refreshed.
                if (!_columns.TryGetValue(DatabaseFile + "|" + type.Name, out columns))
                {
                    var list = new List<string>();
                    using (var command = CreateCommand("SELECT name FROM pragma_table_info(@table) WHERE"
                        + " (SELECT type FROM sqlite_master WHERE name = @table) = 'table'", new { table = type.Name }))
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(reader.GetString(0));
                        }
                    }
                    _columns[DatabaseFile + "|" + type.Name] = columns = list.ToArray();
                }
                return columns;
            }
        }

        private SqliteCommand CreateCommand(string sql, object param)
        {
            var command = Connection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = _transaction;
            // param is a dictionary used as is, null for none, or an object whose public
            // properties become parameters; new { id = 5 } binds @id to 5L after ToDb.
            var values = param as IDictionary<string, object>
                ?? (param == null ? new Dictionary<string, object>()
                    : param.GetType().GetProperties().ToDictionary(x => x.Name, x => x.GetValue(param, null)));
            foreach (var value in values)
            {
                command.Parameters.Add(new SqliteParameter("@" + value.Key, ToDb(value.Value) ?? DBNull.Value));
            }
            return command;
        }

        private static object ToDb(object value)
        {
            // Fixed-width text with milliseconds, so dates written here compare in time order as
            // strings, as in ranges like BillBillDate >= @from.
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (value is bool)
                return (bool)value ? 1L : 0L;
            if (value is Enum || value is int || value is short || value is byte)
                return Convert.ToInt64(value);
            if (value is decimal)
                return Convert.ToDouble(value);
            return value;
        }

        private static object FromDb(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            // SQL NULL gives the default of a non-nullable value type (0 for long, false for bool)
            // and null for nullable and reference types.
            if (value == null || value is DBNull)
                return type.IsValueType && target == type ? Activator.CreateInstance(type) : null;
            if (target.IsEnum)
                return Enum.ToObject(target, Convert.ToInt64(value));
            if (target == typeof(DateTime) && value is string)
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            if (target == typeof(Guid))
                return new Guid(value.ToString());
            // Anything else is converted: an integer 1 read into a bool property becomes true, and
            // an integer too large for an int property throws OverflowException.
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
