/*
 * Defines a persistent entity with ID, Name and FullName, whose public properties go through
 * static accessors instead of touching the backing fields. While no state manager is attached, or
 * the flags allow it, those accessors read and write the private fields, so a new object behaves
 * like a plain class. Once the runtime attaches a state manager and sets the flags, reads of
 * unloaded values and all writes are routed through it by slot number. The runtime moves values in
 * and out through the replace and provide methods. The static constructor registers the slot
 * layout, so the slot numbers in the accessors, the switches and the fieldInfos array must stay in
 * step.
 */
using System;
using System.ComponentModel;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.SPI.dataobjects;
using Telerik.OpenAccess.RT;
using Telerik.OpenAccess.SPI;
#pragma warning disable 1591

namespace OpenAccessFluent
{
    /// <summary>
    /// Implementing PersistenceCapable lets the OpenAccess runtime manage instances through the
    /// members in the Enhanced Code region.
    /// </summary>
    public class MyClass : global::Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable
    {
        /// <summary>
        /// These backing fields hold the values whenever no state manager mediates, and
        /// OpenAccessEnhancedReplaceField also writes them directly.
        /// </summary>
        private int _iD;
        private string _name;
        private string _fullName;

        /// <summary>
        /// The first argument is the SQL Server type and the second the Oracle one, matching the
        /// attribute constructor, so ID maps to int on MsSql and number on Oracle.
        /// </summary>
        [BackendDBType("int", "number")]
        public int ID
        {
            // Reading through the static accessor lets the state manager fetch a value that is not
            // loaded yet.
            get 
            {
                return MyClass.OpenAccessEnhancedGetID(this);
            }
            // When a state manager is attached, the write goes to it so the change is tracked,
            // instead of landing only in _iD.
            set
            {
                MyClass.OpenAccessEnhancedSetID(this, value);
            }
        }
        
        /// <summary>
        /// Name and FullName use the same pair: varchar(MAX) for SQL Server and varchar2 for
        /// Oracle.
        /// </summary>
        [BackendDBType("varchar(MAX)", "varchar2")]
        public string Name
        {
            get 
            {
                return MyClass.OpenAccessEnhancedGetName(this);
            }
            set
            {
                MyClass.OpenAccessEnhancedSetName(this, value);
            }
        }

        [BackendDBType("varchar(MAX)", "varchar2")]
        public string FullName
        {
            get 
            {
                return MyClass.OpenAccessEnhancedGetFullName(this);
            }
            set
            {
                MyClass.OpenAccessEnhancedSetFullName(this, value);
            }
        }
	
    #region Enhanced Code
    	
	

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsPersistent() {
            // A null state manager means the object is detached, so every state query here answers
            // false and the id and manager accessors below answer null.
            if (this.OpenAccessEnhancedStateManager == null)
                return false;
			return this.OpenAccessEnhancedStateManager.isPersistent(this);
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsTransactional() {
            if (this.OpenAccessEnhancedStateManager == null)
                return false;
			return this.OpenAccessEnhancedStateManager.isTransactional(this);
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsNew() {
            if (this.OpenAccessEnhancedStateManager == null)
                return false;
			return this.OpenAccessEnhancedStateManager.isNew(this);
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsDirty(string fieldName) {
            if (this.OpenAccessEnhancedStateManager == null)
                return false;
			// fieldName is passed to the state manager as given, with no mapping to a slot number
			// in this class.
			return this.OpenAccessEnhancedStateManager.isDirty(this, fieldName);
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool OpenAccessEnhancedIsDeleted() {
            if (this.OpenAccessEnhancedStateManager == null)
                return false;
			return this.OpenAccessEnhancedStateManager.isDeleted(this);
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void OpenAccessEnhancedMakeDirty(string fieldName) {
            // With no state manager there is nothing to track, so the call is ignored.
            if (this.OpenAccessEnhancedStateManager == null)
                return;
			this.OpenAccessEnhancedStateManager.makeDirty(this, fieldName);
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public global::Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager() {
            if (this.OpenAccessEnhancedStateManager == null)
                return null;
			return this.OpenAccessEnhancedStateManager.GetPersistenceManager(this);
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public object OpenAccessEnhancedGetObjectId() {
            if (this.OpenAccessEnhancedStateManager == null)
                return null;
			return this.OpenAccessEnhancedStateManager.getObjectId(this);
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public object OpenAccessEnhancedGetTransactionalObjectId() {
            if (this.OpenAccessEnhancedStateManager == null)
                return null;
			return this.OpenAccessEnhancedStateManager.getTransactionalObjectId(this);
		}
		
		/// <summary>
		/// NonSerialized keeps the state manager reference out of serialized copies, so a
		/// deserialized instance starts with it null.
		/// </summary>
		[System.NonSerialized()]
		protected global::Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;
		
		/// <summary>
		/// Set only by OpenAccessEnhancedReplaceFlags from the state manager. At its default of 0
		/// the accessors bypass the state manager entirely.
		/// </summary>
		[System.NonSerialized()]
		protected short OpenAccessEnhancedFlags;
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static string OpenAccessEnhancedGetFullName(MyClass instance) {
			// Reads consult the state manager only when the flags are positive, so a zero or
			// negative value falls through to the backing field.
			if ((instance.OpenAccessEnhancedFlags) > 0) {
				global::Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = instance.OpenAccessEnhancedStateManager;
				if (stateManager != null) {
					// Slot numbers follow the fieldInfos order in the static constructor:
					// FullName 0, ID 1, Name 2, each offset by the inherited field count.
					int fieldNo = 0 + OpenAccessEnhancedInheritedFieldCount;
					// A loaded slot is served from _fullName. Only an unloaded one asks the state
					// manager, which is handed the current field value as well.
					if (!stateManager.isLoaded(instance, fieldNo))
						return stateManager.getStringField(instance, fieldNo, instance._fullName);
				}
			}
			return instance._fullName;
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetFullName(MyClass instance, string val) {
			// Unlike the getter, any nonzero flag value routes the write to the state manager. It
			// receives both the old and the new value, and the early return leaves _fullName
			// unassigned here.
			if (instance.OpenAccessEnhancedFlags != 0) {
				global::Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = instance.OpenAccessEnhancedStateManager;
                if (stateManager != null) {
				    stateManager.setStringField(instance, 0 + OpenAccessEnhancedInheritedFieldCount, instance._fullName, val);
				    return;
                }
			}
			// Reached for a detached object or zero flags, so the value is stored directly and
			// nothing is tracked.
			instance._fullName = val;
		}
	
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static int OpenAccessEnhancedGetID(MyClass instance) {
			if ((instance.OpenAccessEnhancedFlags) > 0) {
				global::Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = instance.OpenAccessEnhancedStateManager;
				if (stateManager != null) {
					// Worked example: the inherited count is 0, so ID uses slot 1 + 0 = 1,
					// matching fieldInfos[1] and case 1 in both switches.
					int fieldNo = 1 + OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.isLoaded(instance, fieldNo))
						return stateManager.getIntField(instance, fieldNo, instance._iD);
				}
			}
			return instance._iD;
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetID(MyClass instance, int val) {
			if (instance.OpenAccessEnhancedFlags != 0) {
				global::Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = instance.OpenAccessEnhancedStateManager;
                if (stateManager != null) {
				    // Same routing as the FullName setter, on slot 1.
				    stateManager.setIntField(instance, 1 + OpenAccessEnhancedInheritedFieldCount, instance._iD, val);
				    return;
                }
			}
			instance._iD = val;
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static string OpenAccessEnhancedGetName(MyClass instance) {
			if ((instance.OpenAccessEnhancedFlags) > 0) {
				global::Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = instance.OpenAccessEnhancedStateManager;
				if (stateManager != null) {
					// Name is slot 2, so with no inherited fields this is 2 + 0 = 2.
					int fieldNo = 2 + OpenAccessEnhancedInheritedFieldCount;
					if (!stateManager.isLoaded(instance, fieldNo))
						return stateManager.getStringField(instance, fieldNo, instance._name);
				}
			}
			return instance._name;
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void OpenAccessEnhancedSetName(MyClass instance, string val) {
			if (instance.OpenAccessEnhancedFlags != 0) {
				global::Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager = instance.OpenAccessEnhancedStateManager;
                if (stateManager != null) {
				    stateManager.setStringField(instance, 2 + OpenAccessEnhancedInheritedFieldCount, instance._name, val);
				    return;
                }
			}
			instance._name = val;
		}
			
	/// <summary>
	/// Never assigned in this class, so it keeps its default of 0 and the slot numbers equal the
	/// local indexes 0 to 2. The switches subtract it again to get back the local index.
	/// </summary>
	private static readonly int OpenAccessEnhancedInheritedFieldCount;

	/// <summary>
	/// Set to 3 in the static constructor, one slot per persistent field declared here.
	/// </summary>
	private static readonly int OpenAccessEnhancedSlotCount;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceStateManager(global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm) {
            // If a manager is already attached, it is asked through replacingStateManager and its
            // answer is stored. Only a detached object takes sm directly.
            if (this.OpenAccessEnhancedStateManager != null)
                this.OpenAccessEnhancedStateManager = this.OpenAccessEnhancedStateManager.replacingStateManager(this, sm);
            else
                this.OpenAccessEnhancedStateManager = sm;
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceField(int no) {
			// Subtracting the inherited count turns a global slot into a local index, so no = 2
			// reaches case 2 and loads _name from the state manager. Any other result throws
			// MemberAccessException, and a null state manager throws NullReferenceException.
			switch (no - OpenAccessEnhancedInheritedFieldCount) {
				case 0: {
						this._fullName = this.OpenAccessEnhancedStateManager.replacingStringField(this, no);
						break;
					}
				case 1: {
						this._iD = this.OpenAccessEnhancedStateManager.replacingIntField(this, no);
						break;
					}
				case 2: {
						this._name = this.OpenAccessEnhancedStateManager.replacingStringField(this, no);
						break;
					}
				default: throw new global::System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
			}
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedProvideField(int no) {
			// Mirrors OpenAccessEnhancedReplaceField with the same slot mapping and the same
			// exception, but hands the current backing field value to the state manager instead of
			// pulling one in.
			switch (no - OpenAccessEnhancedInheritedFieldCount) {
				case 0: {
						this.OpenAccessEnhancedStateManager.providedStringField(this, no, this._fullName);
						break;
					}
				case 1: {
						this.OpenAccessEnhancedStateManager.providedIntField(this, no, this._iD);
						break;
					}
				case 2: {
						this.OpenAccessEnhancedStateManager.providedStringField(this, no, this._name);
						break;
					}
				default: throw new global::System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
			}
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedCopyField(int no) {
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedPreSerialize() {
            // Forwards to preSerialize on the state manager; a detached object skips it.
            if (this.OpenAccessEnhancedStateManager == null)
                return;
			this.OpenAccessEnhancedStateManager.preSerialize(this);
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceFlags() {
            if (this.OpenAccessEnhancedStateManager == null)
                return;
			// Copies the flags from the state manager, which is what switches the accessors from
			// direct field access to state-manager routing.
			this.OpenAccessEnhancedFlags = this.OpenAccessEnhancedStateManager.replacingFlags(this);
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedReplaceFields(int[] no) {
			// Slots are replaced in array order, so an invalid number throws only after the
			// earlier slots were replaced. A null array throws at no.Length.
			for (int i = 0; i < no.Length; i++) {
				this.OpenAccessEnhancedReplaceField(no[i]);
			}
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedProvideFields(int[] no) {
			// Same order and failure behaviour as OpenAccessEnhancedReplaceFields, providing
			// values instead of replacing them.
			for (int i = 0; i < no.Length; i++) {
				this.OpenAccessEnhancedProvideField(no[i]);
			}
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedCopyFields(object o, int[] no) {
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		static MyClass() {
		    // Runs once before MyClass is first used, and fixes the slot count before the array is
		    // sized from it.
		    OpenAccessEnhancedSlotCount = 3;
			// The array index is the local slot number, so the order of these entries must match
			// the accessors and both switches.
			System.Reflection.FieldInfo[] fieldInfos = new System.Reflection.FieldInfo[OpenAccessEnhancedSlotCount];
			// GetField returns null when the name matches no field, so renaming a backing field
			// means updating this string too.
			fieldInfos[0] = typeof(MyClass).GetField("_fullName", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance);
			fieldInfos[1] = typeof(MyClass).GetField("_iD", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance);
			fieldInfos[2] = typeof(MyClass).GetField("_name", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance);
			// Registers the type, its slot layout and a new MyClass instance with the OpenAccess
			// registry.
			global::Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(MyClass), fieldInfos, null, new MyClass());
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static int OpenAccessEnhancedGetManagedFieldCount() {
			// The total number of managed slots including inherited ones, which with the values
			// here is 3 + 0 = 3.
			return OpenAccessEnhancedSlotCount + OpenAccessEnhancedInheritedFieldCount;
		}

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(object toOid) {
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(global::Telerik.OpenAccess.SPI.dataobjects.ObjectIdFieldSupplier fieldSupplier, object oid) {
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(object oid) {
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(global::Telerik.OpenAccess.SPI.dataobjects.ObjectIdFieldConsumer fc, object oid) {
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual object OpenAccessEnhancedNewObjectIdInstance() {
			// No object id instance is created, and both overloads return null.
			return null;
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual object OpenAccessEnhancedNewObjectIdInstance(string str) {
			return null;
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual global::Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm, object oid) {
			// Builds a fresh instance bound to sm. The manager must be attached before
			// OpenAccessEnhancedReplaceFlags, because that call returns early without one and
			// would leave the flags at 0.
			MyClass pc = new MyClass();
			pc.OpenAccessEnhancedReplaceStateManager(sm);
			pc.OpenAccessEnhancedReplaceFlags();
			return pc;
		}
		
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual global::Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(global::Telerik.OpenAccess.SPI.dataobjects.StateManager sm) {
			// Same construction as the overload above, without the object id argument.
			MyClass pc = new MyClass();
			pc.OpenAccessEnhancedReplaceStateManager(sm);
			pc.OpenAccessEnhancedReplaceFlags();
			return pc;
		}
    #endregion

    }
}
#pragma warning restore 1591
