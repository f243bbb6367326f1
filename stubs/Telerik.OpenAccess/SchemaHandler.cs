// A stand-in for the OpenAccess library: creates the database and brings its tables to the mapping.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;
using Telerik.OpenAccess.Metadata.Fluent;

namespace Telerik.OpenAccess
{
    /// <summary>
    /// Writes and runs the DDL of a context's mapping. Each column type stands in brackets, so
    /// that SQLite keeps the mapping's type, such as varchar(MAX), as the declared type.
    /// </summary>
    public class SchemaHandler
    {
        private readonly OpenAccessContext context;

        internal SchemaHandler(OpenAccessContext context)
        {
            this.context = context;
        }

        public bool DatabaseExists()
        {
            return File.Exists(context.DatabaseFile);
        }

        /// <summary>
        /// Opening the database creates its file, empty.
        /// </summary>
        public void CreateDatabase()
        {
            context.GetConnection();
        }

        /// <summary>
        /// One CREATE TABLE for each mapped class.
        /// </summary>
        public string CreateDDLScript()
        {
            return string.Concat(context.Tables.Select(CreateTable));
        }

        /// <summary>
        /// Only what the existing database lacks: a missing table, or a missing column of a table.
        /// </summary>
        public string CreateUpdateDDLScript(SchemaUpdateProperties properties)
        {
            StringBuilder script = new StringBuilder();
            foreach (MappedTable table in context.Tables)
            {
                HashSet<string> existing = ExistingColumns(table.Name);
                if (existing.Count == 0)
                {
                    script.Append(CreateTable(table));
                    continue;
                }
                foreach (PropertyConfiguration column in table.Columns.Where(c => !existing.Contains(c.Name)))
                    script.Append("ALTER TABLE [" + table.Name + "] ADD " + Column(column) + ";\n");
            }
            return script.ToString();
        }

        public void ExecuteDDLScript(string script)
        {
            if (string.IsNullOrEmpty(script))
                return;
            using (SqliteCommand command = context.GetConnection().CreateCommand())
            {
                command.CommandText = script;
                command.ExecuteNonQuery();
            }
        }

        private static string CreateTable(MappedTable table)
        {
            return "CREATE TABLE [" + table.Name + "] ("
                + string.Join(", ", table.Columns.Select(c => Column(c) + (c.Identity ? " PRIMARY KEY" : ""))) + ");\n";
        }

        private static string Column(PropertyConfiguration column)
        {
            return "[" + column.Name + "] [" + column.ColumnType + "]";
        }

        private HashSet<string> ExistingColumns(string table)
        {
            HashSet<string> columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (SqliteCommand command = context.GetConnection().CreateCommand())
            {
                command.CommandText = "SELECT name FROM pragma_table_info(@table)";
                command.Parameters.AddWithValue("@table", table);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        columns.Add(reader.GetString(0));
                }
            }
            return columns;
        }
    }
}
