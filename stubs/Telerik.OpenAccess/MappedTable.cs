// A stand-in for the OpenAccess library: one mapped class joined with the fields that it registered.
using System;
using System.Linq;
using System.Reflection;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.RT;
using Telerik.OpenAccess.SPI.dataobjects;

namespace Telerik.OpenAccess
{
    /// <summary>
    /// The table of a mapped class: a column for each mapped property, stored in the slot of the
    /// field named after it.
    /// </summary>
    internal class MappedTable
    {
        internal readonly string Name;
        internal readonly PropertyConfiguration[] Columns;
        internal readonly int[] Slots;
        internal readonly int IdentitySlot = -1;
        internal readonly int FieldCount;
        internal readonly PersistenceCapable Prototype;

        internal MappedTable(MappingConfiguration mapping)
        {
            FieldInfo[] fields = PersistentClassesRegistry.GetFields(mapping.MappedType, out Prototype);
            Name = mapping.MappedType.Name;
            Columns = mapping.Properties.ToArray();
            Slots = new int[Columns.Length];
            FieldCount = fields.Length;
            for (int i = 0; i < Columns.Length; i++)
            {
                // A field's name without its leading underscore is its property's name: _iD is ID.
                string property = Columns[i].Name;
                Slots[i] = Array.FindIndex(fields, f => string.Equals(f.Name.TrimStart('_'), property, StringComparison.OrdinalIgnoreCase));
                if (Slots[i] < 0)
                    throw new InvalidOperationException(property + " is not a persistent field of " + Name);
                if (Columns[i].Identity)
                    IdentitySlot = Slots[i];
            }
        }

        /// <summary>
        /// The mapped columns in order, as an SQL list.
        /// </summary>
        internal string ColumnList
        {
            get { return string.Join(", ", Columns.Select(c => "[" + c.Name + "]")); }
        }
    }
}
