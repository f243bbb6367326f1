/*
 * Opens an OpenAccess context for SQL Server or Oracle, as chosen by the constructor argument.
 * Every instance uses one shared mapping source, and MyClass objects are exposed as a LINQ query.
 */
using System.Linq;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata;


namespace OpenAccessFluent
{
    public class FluentContext : OpenAccessContext
    {
        /* SQL Server Connection */
        private const string SQLDbConnection = "data source=localhost\\sqlexpress;initial catalog=FluentTest;integrated security=True";

        /* Oracle Connection */
        private const string OracleDbConnection = "";

        /// <summary>
        /// Static, so every context is built from this single mapping source.
        /// </summary>
        private static MyFluentMetadataSource metadata = new MyFluentMetadataSource();

        public override void SaveChanges(ConcurrencyConflictsProcessingMode failureMode)
        {
            base.SaveChanges(failureMode);
        }

        /// <summary>
        /// Any backend other than Oracle gets the SQL Server connection string and the "mssql"
        /// backend name.
        /// </summary>
        public FluentContext(Backend type) : base((type == Backend.Oracle) ? OracleDbConnection : SQLDbConnection,
                                         new BackendConfiguration()
                                         {
                                             Backend = ((type == Backend.Oracle) ? "oracle" : "mssql")
                                         },
                                         metadata)
        {
        }

        public IQueryable<MyClass> MyClasses
        {
            // Each access returns a deferred query over all MyClass objects rather than a loaded
            // list.
            get { return this.GetAll<MyClass>(); }
        }
    }
}
