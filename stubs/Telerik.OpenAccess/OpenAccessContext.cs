// A stand-in for the OpenAccess library: the context, keeping its data in SQLite in place of SQL Server.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.SPI;
using Telerik.OpenAccess.SPI.dataobjects;

namespace Telerik.OpenAccess
{
    /// <summary>
    /// Saves and queries the objects of the mapped classes. The database is the SQLite file named
    /// after the connection string's initial catalog, in the current folder.
    /// </summary>
    public class OpenAccessContext : IPersistenceManager, IDisposable
    {
        private readonly string connectionString;
        private readonly Dictionary<Type, MappedTable> tables = new Dictionary<Type, MappedTable>();
        private readonly List<KeyValuePair<PersistenceCapable, ObjectState>> added = new List<KeyValuePair<PersistenceCapable, ObjectState>>();
        private SqliteConnection connection;

        /// <summary>
        /// Reads the mapping; nothing is opened until the database is needed.
        /// </summary>
        public OpenAccessContext(string connectionString, BackendConfiguration backendConfiguration, FluentMetadataSource metadataSource)
        {
            this.connectionString = connectionString;
            foreach (MappingConfiguration mapping in metadataSource.PrepareMapping())
                tables[mapping.MappedType] = new MappedTable(mapping);
        }

        internal IEnumerable<MappedTable> Tables
        {
            get { return tables.Values; }
        }

        internal string DatabaseFile
        {
            get
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder() { ConnectionString = connectionString };
                object catalog;
                if (!builder.TryGetValue("initial catalog", out catalog) || string.IsNullOrEmpty((string)catalog))
                    throw new InvalidOperationException("The connection string names no initial catalog.");
                return Path.GetFullPath(catalog + ".db");
            }
        }

        /// <summary>
        /// Opens the database on first use, which creates its file where it is missing.
        /// </summary>
        internal SqliteConnection GetConnection()
        {
            if (connection == null)
            {
                connection = new SqliteConnection(new SqliteConnectionStringBuilder() { DataSource = DatabaseFile }.ToString());
                connection.Open();
            }
            return connection;
        }

        public SchemaHandler GetSchemaHandler()
        {
            return new SchemaHandler(this);
        }

        /// <summary>
        /// Makes the object managed and queues it; nothing reaches the database until SaveChanges.
        /// </summary>
        public void Add(object entity)
        {
            PersistenceCapable pc = (PersistenceCapable)entity;
            ObjectState state = new ObjectState(this, tables[entity.GetType()], true);
            pc.OpenAccessEnhancedReplaceStateManager(state);
            pc.OpenAccessEnhancedReplaceFlags();
            added.Add(new KeyValuePair<PersistenceCapable, ObjectState>(pc, state));
        }

        public void SaveChanges()
        {
            SaveChanges(ConcurrencyConflictsProcessingMode.StopOnFirst);
        }

        /// <summary>
        /// Inserts every queued object in one transaction; a failing insert rolls it back and
        /// throws.
        /// </summary>
        public virtual void SaveChanges(ConcurrencyConflictsProcessingMode failureMode)
        {
            // Disposing the transaction without its commit rolls it back.
            using (SqliteTransaction transaction = GetConnection().BeginTransaction())
            {
                foreach (KeyValuePair<PersistenceCapable, ObjectState> entry in added)
                {
                    MappedTable table = entry.Value.Table;
                    entry.Key.OpenAccessEnhancedProvideFields(table.Slots);
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.Transaction = transaction;
                        command.CommandText = "INSERT INTO [" + table.Name + "] (" + table.ColumnList + ") VALUES ("
                            + string.Join(", ", table.Slots.Select((slot, i) => "@p" + i)) + ")";
                        for (int i = 0; i < table.Slots.Length; i++)
                            command.Parameters.AddWithValue("@p" + i, entry.Value.Values[table.Slots[i]] ?? DBNull.Value);
                        command.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
            }
            foreach (KeyValuePair<PersistenceCapable, ObjectState> entry in added)
                entry.Value.New = false;
            added.Clear();
        }

        /// <summary>
        /// A query over every row of T's table, read when it is enumerated.
        /// </summary>
        public IQueryable<T> GetAll<T>()
        {
            return Load<T>().AsQueryable();
        }

        private IEnumerable<T> Load<T>()
        {
            MappedTable table = tables[typeof(T)];
            using (SqliteCommand command = GetConnection().CreateCommand())
            {
                command.CommandText = "SELECT " + table.ColumnList + " FROM [" + table.Name + "]";
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ObjectState state = new ObjectState(this, table, false);
                        for (int i = 0; i < table.Slots.Length; i++)
                            state.Values[table.Slots[i]] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        PersistenceCapable pc = table.Prototype.OpenAccessEnhancedNewInstance(state);
                        pc.OpenAccessEnhancedReplaceFields(table.Slots);
                        yield return (T)pc;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the connection; queued objects that were not saved are dropped.
        /// </summary>
        public void Dispose()
        {
            added.Clear();
            if (connection != null)
                connection.Dispose();
        }
    }
}
