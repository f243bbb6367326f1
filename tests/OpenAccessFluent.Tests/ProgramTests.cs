/*
 * Runs the program's entry point by reflection, then reopens FluentTest.db through FluentContext
 * to check what it saved. The constructor makes a fresh temporary folder current and Dispose
 * restores the old one and deletes it. Because the current folder is process-wide, parallel test
 * runs are turned off. The tests cover a first run, a run against an existing database without the
 * table, queued inserts, and the DDL text for two backends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OpenAccessFluent.Tests
{
    /// <summary>
    /// Each test works in a fresh temporary folder made the current one, where the program keeps
    /// FluentTest.db.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// Read at field initialization, before the constructor changes the current folder, so
        /// Dispose can go back to it.
        /// </summary>
        private readonly string previousFolder = Directory.GetCurrentDirectory();
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;

        public ProgramTests()
        {
            // The context resolves its initial catalog plus ".db" against the current folder, so
            // each test's database lands inside folder.
            Directory.SetCurrentDirectory(folder);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previousFolder);
            Directory.Delete(folder, true);
        }

        private static void RunProgram()
        {
            // Null target because the entry point is static; the empty array stands for no
            // command-line arguments.
            typeof(FluentContext).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        }

        private static void AssertSavedRow()
        {
            using (var ctx = new FluentContext(Backend.MsSql))
            {
                MyClass saved = ctx.MyClasses.Single();
                Assert.Equal(1, saved.ID);
                Assert.Equal("name", saved.Name);
                Assert.Equal("fullName", saved.FullName);
                // A loaded object's state manager reports it as persistent.
                Assert.True(saved.OpenAccessEnhancedIsPersistent());
            }
        }

        [Fact]
        public void MainCreatesTheDatabaseAndSavesTheObject()
        {
            RunProgram();
            AssertSavedRow();
        }

        [Fact]
        public void MainAddsTheMissingTableToAnExistingDatabase()
        {
            using (var ctx = new FluentContext(Backend.MsSql))
            {
                // Opening the database only creates an empty file, so the program meets a database
                // that lacks the MyClass table.
                ctx.GetSchemaHandler().CreateDatabase();
            }
            RunProgram();
            AssertSavedRow();
        }

        [Fact]
        public void SaveChangesInsertsEveryAddedObject()
        {
            using (var ctx = new FluentContext(Backend.MsSql))
            {
                ctx.GetSchemaHandler().CreateDatabase();
                ctx.GetSchemaHandler().ExecuteDDLScript(ctx.GetSchemaHandler().CreateDDLScript());
                var first = new MyClass() { ID = 1, Name = "a", FullName = "A" };
                var second = new MyClass() { ID = 2, Name = "b", FullName = "B" };
                ctx.Add(first);
                ctx.Add(second);
                // New stays true until SaveChanges commits, then turns false.
                Assert.True(first.OpenAccessEnhancedIsNew());
                ctx.SaveChanges();
                Assert.False(first.OpenAccessEnhancedIsNew());
                // The object id is the identity slot's value, ID here, read from the object.
                Assert.Equal(2, second.OpenAccessEnhancedGetObjectId());
                Assert.Equal(new[] { "a", "b" }, ctx.MyClasses.Select(x => x.Name).OrderBy(x => x));
            }
        }

        /// <summary>
        /// Maps MyClass with the Oracle column types.
        /// </summary>
        private class OracleMetadataSource : FluentMetadataSource
        {
            protected override IList<MappingConfiguration> PrepareMapping()
            {
                var configuration = new MappingConfiguration<MyClass>();
                // FullName is left unmapped, so the Oracle script below has two columns.
                configuration.HasColumnType(x => x.ID, Backend.Oracle).IsIdentity();
                configuration.HasColumnType(x => x.Name, Backend.Oracle);
                return new List<MappingConfiguration>() { configuration };
            }
        }

        [Fact]
        public void ColumnTypesComeFromTheBackendDBTypeAttribute()
        {
            using (var ctx = new FluentContext(Backend.MsSql))
            {
                Assert.Equal("CREATE TABLE [MyClass] ([ID] [int] PRIMARY KEY, [Name] [varchar(MAX)], [FullName] [varchar(MAX)]);\n",
                    ctx.GetSchemaHandler().CreateDDLScript());
            }
            // CreateDDLScript reads only the mapping and opens no connection, so no Oracle.db is
            // made.
            using (var ctx = new OpenAccessContext("initial catalog=Oracle", new BackendConfiguration(), new OracleMetadataSource()))
            {
                Assert.Equal("CREATE TABLE [MyClass] ([ID] [number] PRIMARY KEY, [Name] [varchar2]);\n",
                    ctx.GetSchemaHandler().CreateDDLScript());
            }
            var mapping = new MappingConfiguration<MyClass>();
            // A body that is not a plain property access is rejected, with a different exception
            // for a nested member than for arithmetic.
            Assert.Throws<InvalidProgramException>(() => mapping.HasColumnType(x => x.Name.Length, Backend.MsSql));
            Assert.Throws<ArgumentException>(() => mapping.HasColumnType(x => x.ID + 1, Backend.MsSql));
        }
    }
}
