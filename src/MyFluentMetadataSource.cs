using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;
using Telerik.OpenAccess.Metadata;

namespace OpenAccessFluent
{
    /// <summary>
    /// The constructor is empty and the class defines no mappings.
    /// </summary>
    public class MyFluentMetadataSource : FluentMetadataSource
    {
        public MyFluentMetadataSource()
        {
        }

        /// <summary>
        /// This defaults to SQL Server and is independent of the backend passed to FluentContext.
        /// </summary>
        private static Backend BackendType = Backend.MsSql;
    }
}
