// A stand-in for the OpenAccess library: the registry that persistent classes join from their static constructors.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Telerik.OpenAccess.SPI.dataobjects;

namespace Telerik.OpenAccess.RT
{
    /// <summary>
    /// Records each persistent class's fields, whose array index is the slot number, and a
    /// prototype from which loaded objects are made.
    /// </summary>
    public static class PersistentClassesRegistry
    {
        private static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<Type, PersistenceCapable> prototypes = new Dictionary<Type, PersistenceCapable>();

        public static void RegisterType(Type type, FieldInfo[] fieldInfos, Type extensionType, PersistenceCapable prototype)
        {
            fields[type] = fieldInfos;
            prototypes[type] = prototype;
        }

        /// <summary>
        /// Runs the class's static constructor first, since a query may come before any object of
        /// the class is made.
        /// </summary>
        internal static FieldInfo[] GetFields(Type type, out PersistenceCapable prototype)
        {
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            prototype = prototypes[type];
            return fields[type];
        }
    }
}
