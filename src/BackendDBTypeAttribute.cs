/*
 * Attribute holding one SQL Server and one Oracle column type name for a property, and more than
 * one may be applied to a single property.
 */
using System;

namespace OpenAccessFluent
{
     [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class BackendDBTypeAttribute : Attribute
    {
         public string OracleDBType;
         public string SQLDBType;

         public BackendDBTypeAttribute(string sqlDBType, string oracleDBType)
         {
             SQLDBType = sqlDBType;
             OracleDBType = oracleDBType;
         }
    }
}
