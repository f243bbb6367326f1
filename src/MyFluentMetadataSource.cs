/*
 * Supplies the fluent mapping for MyClass. PrepareMapping maps each of its three properties with
 * the column type its BackendDBType attribute gives for BackendType, and returns that single
 * configuration.
 */
using System.Collections.Generic;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;

namespace OpenAccessFluent
{
    /// <summary>
    /// The constructor is empty; PrepareMapping maps MyClass with the column types of BackendType.
    /// </summary>
    public class MyFluentMetadataSource : FluentMetadataSource
    {
        public MyFluentMetadataSource()
        {
        }

        /// <summary>
        /// Static and fixed at MsSql, so the SQL Server types are picked, for example varchar(MAX)
        /// for Name.
        /// </summary>
        private static Backend BackendType = Backend.MsSql;

        protected override IList<MappingConfiguration> PrepareMapping()
        {
            MappingConfiguration<MyClass> configuration = new MappingConfiguration<MyClass>();
            configuration.HasColumnType(x => x.ID, BackendType).IsIdentity();
            configuration.HasColumnType(x => x.Name, BackendType);
            configuration.HasColumnType(x => x.FullName, BackendType);
            return new List<MappingConfiguration>() { configuration };
        }
    }
}
