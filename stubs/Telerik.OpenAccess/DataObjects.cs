// A stand-in for the OpenAccess library: the contract between a persistent class and its state manager.
using Telerik.OpenAccess.SPI;

namespace Telerik.OpenAccess.SPI.dataobjects
{
    /// <summary>
    /// A class whose fields the context reads and writes by slot number.
    /// </summary>
    public interface PersistenceCapable
    {
        void OpenAccessEnhancedReplaceStateManager(StateManager sm);

        void OpenAccessEnhancedReplaceFlags();

        void OpenAccessEnhancedReplaceField(int no);

        void OpenAccessEnhancedProvideField(int no);

        void OpenAccessEnhancedReplaceFields(int[] no);

        void OpenAccessEnhancedProvideFields(int[] no);

        PersistenceCapable OpenAccessEnhancedNewInstance(StateManager sm);
    }

    /// <summary>
    /// Keeps the state and the values of one managed object.
    /// </summary>
    public interface StateManager
    {
        StateManager replacingStateManager(PersistenceCapable pc, StateManager sm);

        short replacingFlags(PersistenceCapable pc);

        bool isLoaded(PersistenceCapable pc, int field);

        string getStringField(PersistenceCapable pc, int field, string currentValue);

        int getIntField(PersistenceCapable pc, int field, int currentValue);

        void setStringField(PersistenceCapable pc, int field, string currentValue, string newValue);

        void setIntField(PersistenceCapable pc, int field, int currentValue, int newValue);

        string replacingStringField(PersistenceCapable pc, int field);

        int replacingIntField(PersistenceCapable pc, int field);

        void providedStringField(PersistenceCapable pc, int field, string currentValue);

        void providedIntField(PersistenceCapable pc, int field, int currentValue);

        bool isPersistent(PersistenceCapable pc);

        bool isTransactional(PersistenceCapable pc);

        bool isNew(PersistenceCapable pc);

        bool isDirty(PersistenceCapable pc, string fieldName);

        bool isDeleted(PersistenceCapable pc);

        void makeDirty(PersistenceCapable pc, string fieldName);

        IPersistenceManager GetPersistenceManager(PersistenceCapable pc);

        object getObjectId(PersistenceCapable pc);

        object getTransactionalObjectId(PersistenceCapable pc);

        void preSerialize(PersistenceCapable pc);
    }

    /// <summary>
    /// Named by persistent classes as a parameter type only.
    /// </summary>
    public interface ObjectIdFieldSupplier
    {
    }

    /// <summary>
    /// Named by persistent classes as a parameter type only.
    /// </summary>
    public interface ObjectIdFieldConsumer
    {
    }
}
