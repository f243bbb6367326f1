// A stand-in for the OpenAccess library: the fluent API through which a program maps its classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Telerik.OpenAccess.Metadata.Fluent
{
    /// <summary>
    /// Gives a context the mapping of every persistent class.
    /// </summary>
    public abstract class FluentMetadataSource
    {
        protected internal abstract IList<MappingConfiguration> PrepareMapping();
    }

    /// <summary>
    /// The mapping of one class to the table named after it.
    /// </summary>
    public abstract class MappingConfiguration
    {
        internal abstract Type MappedType { get; }

        internal readonly List<PropertyConfiguration> Properties = new List<PropertyConfiguration>();
    }

    public class MappingConfiguration<T> : MappingConfiguration
    {
        internal override Type MappedType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Maps the property that the expression names, once, and returns its configuration. The
        /// name is checked against the class's fields when a context reads the mapping.
        /// </summary>
        public PropertyConfiguration HasProperty<TProperty>(Expression<Func<T, TProperty>> property)
        {
            MemberExpression member = property.Body as MemberExpression;
            string name = (member != null) ? member.Member.Name : property.Body.ToString();
            PropertyConfiguration configuration = Properties.FirstOrDefault(p => p.Name == name);
            if (configuration == null)
            {
                configuration = new PropertyConfiguration(name);
                Properties.Add(configuration);
            }
            return configuration;
        }
    }

    /// <summary>
    /// The column that one property is stored in.
    /// </summary>
    public class PropertyConfiguration
    {
        internal readonly string Name;
        internal string ColumnType;
        internal bool Identity;

        internal PropertyConfiguration(string name)
        {
            Name = name;
        }

        public PropertyConfiguration HasColumnType(string columnType)
        {
            ColumnType = columnType;
            return this;
        }

        public PropertyConfiguration IsIdentity()
        {
            Identity = true;
            return this;
        }
    }
}
