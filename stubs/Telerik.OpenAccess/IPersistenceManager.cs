// A stand-in for the OpenAccess library: what a state manager names as the owner of an object.
namespace Telerik.OpenAccess.SPI
{
    /// <summary>
    /// The context that manages a persistent object.
    /// </summary>
    public interface IPersistenceManager
    {
    }
}
