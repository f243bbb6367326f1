using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;

namespace OpenAccessFluent
{
    public static class FluentExtensions
    {
        /// <summary>
        /// Maps the property named by the expression with the column type that its BackendDBType
        /// attribute gives for the backend.
        /// </summary>
        public static PropertyConfiguration HasColumnType<T, TProperty>(this MappingConfiguration<T> configuration, Expression<Func<T, TProperty>> expression, Backend backend)
        {
            return configuration.HasProperty(expression).HasColumnType(GetDBType(expression, backend));
        }

        /// <summary>
        /// This reads the BackendDBType attribute of the property named by a lambda such as x =&gt;
        /// x.Name, which gives "varchar(MAX)" for MsSql and "varchar2" for Oracle.
        /// </summary>
        private static string GetDBType(LambdaExpression expression, Backend backend)
        {
            string dbType = string.Empty;

            MemberExpression memExpr = expression.Body as MemberExpression;
            // Only a plain member access body is accepted; anything else, including a body wrapped
            // in a conversion, throws ArgumentException.
            if (memExpr != null && memExpr.Member != null)
            {
                // Get the member (OpenAccess property) that the expression refers to
                MemberInfo memInfo = memExpr.Member;
                // Get any custom attributes declared for this member
                var customAttrs = memInfo.GetCustomAttributes(typeof(BackendDBTypeAttribute), false);
                // We should always hit on the first custom attribute returned. This also checked.
                if (customAttrs.Count() == 1)
                {
                    // When the property has no attribute, or has more than one, this step is
                    // skipped and the empty result throws below.
                    var dbTypeAttr = customAttrs[0] as BackendDBTypeAttribute;
                    // Return the appropriate custom attribute based on the Backend specified
                    if (backend == Backend.MsSql)
                        dbType = dbTypeAttr.SQLDBType;
                    else if (backend == Backend.Oracle)
                        dbType = dbTypeAttr.OracleDBType;
                }
            }
            else // validate what kind of expression was passed in.
            {
                throw new ArgumentException("expression was not in the correct format");
            }
            // Make sure we didnt accidentally return an empty string here.
            if (string.IsNullOrEmpty(dbType))
                throw new InvalidProgramException("sql type could not be resolved");
            // return the dbtype attribute we found
            return dbType;
        }
    }
}
