// A stand-in for the OpenAccess library: the settings handed to a context and its schema handler.
namespace Telerik.OpenAccess
{
    /// <summary>
    /// Names the backend of a context.
    /// </summary>
    public class BackendConfiguration
    {
        public string Backend { get; set; }
    }

    /// <summary>
    /// How SaveChanges meets a failing insert: it stops, rolls back and throws.
    /// </summary>
    public enum ConcurrencyConflictsProcessingMode
    {
        StopOnFirst
    }

    /// <summary>
    /// Handed to CreateUpdateDDLScript; the update script needs no setting.
    /// </summary>
    public class SchemaUpdateProperties
    {
    }
}
