// A stand-in for the OpenAccess library: the backends that the mapping knows.
namespace Telerik.OpenAccess.Metadata
{
    /// <summary>
    /// The database backends that a mapping can target.
    /// </summary>
    public enum Backend
    {
        MsSql,
        Oracle
    }
}
