// A stand-in for the OpenAccess library: the state manager that a context gives each object it adds or loads.
using System;
using System.Collections.Generic;
using Telerik.OpenAccess.SPI;
using Telerik.OpenAccess.SPI.dataobjects;

namespace Telerik.OpenAccess
{
    /// <summary>
    /// Holds one managed object's values by slot. Whole rows are loaded, so the object reads and
    /// writes its own fields, and the values here pass between it and the database.
    /// </summary>
    internal class ObjectState : StateManager
    {
        private readonly OpenAccessContext context;
        private readonly HashSet<string> dirtyFields = new HashSet<string>();
        internal readonly MappedTable Table;
        internal readonly object[] Values;

        /// <summary>
        /// True until SaveChanges has inserted the object.
        /// </summary>
        internal bool New;

        internal ObjectState(OpenAccessContext context, MappedTable table, bool isNew)
        {
            this.context = context;
            Table = table;
            Values = new object[table.FieldCount];
            New = isNew;
        }

        public StateManager replacingStateManager(PersistenceCapable pc, StateManager sm)
        {
            return sm;
        }

        public short replacingFlags(PersistenceCapable pc)
        {
            return 0;
        }

        public bool isLoaded(PersistenceCapable pc, int field)
        {
            return true;
        }

        public string getStringField(PersistenceCapable pc, int field, string currentValue)
        {
            return currentValue;
        }

        public int getIntField(PersistenceCapable pc, int field, int currentValue)
        {
            return currentValue;
        }

        public void setStringField(PersistenceCapable pc, int field, string currentValue, string newValue)
        {
            Values[field] = newValue;
            pc.OpenAccessEnhancedReplaceField(field);
        }

        public void setIntField(PersistenceCapable pc, int field, int currentValue, int newValue)
        {
            Values[field] = newValue;
            pc.OpenAccessEnhancedReplaceField(field);
        }

        public string replacingStringField(PersistenceCapable pc, int field)
        {
            return (string)Values[field];
        }

        public int replacingIntField(PersistenceCapable pc, int field)
        {
            return Convert.ToInt32(Values[field]);
        }

        public void providedStringField(PersistenceCapable pc, int field, string currentValue)
        {
            Values[field] = currentValue;
        }

        public void providedIntField(PersistenceCapable pc, int field, int currentValue)
        {
            Values[field] = currentValue;
        }

        public bool isPersistent(PersistenceCapable pc)
        {
            return true;
        }

        public bool isTransactional(PersistenceCapable pc)
        {
            return true;
        }

        public bool isNew(PersistenceCapable pc)
        {
            return New;
        }

        public bool isDirty(PersistenceCapable pc, string fieldName)
        {
            return dirtyFields.Contains(fieldName);
        }

        /// <summary>
        /// Nothing here deletes an object.
        /// </summary>
        public bool isDeleted(PersistenceCapable pc)
        {
            return false;
        }

        public void makeDirty(PersistenceCapable pc, string fieldName)
        {
            dirtyFields.Add(fieldName);
        }

        public IPersistenceManager GetPersistenceManager(PersistenceCapable pc)
        {
            return context;
        }

        /// <summary>
        /// The identity property's current value.
        /// </summary>
        public object getObjectId(PersistenceCapable pc)
        {
            pc.OpenAccessEnhancedProvideField(Table.IdentitySlot);
            return Values[Table.IdentitySlot];
        }

        public object getTransactionalObjectId(PersistenceCapable pc)
        {
            return getObjectId(pc);
        }

        /// <summary>
        /// Whole rows are loaded, so there is nothing left to load before serializing.
        /// </summary>
        public void preSerialize(PersistenceCapable pc)
        {
        }
    }
}
