namespace Calrito.Opc.Ua.Server.Types
{
    /// <summary>
    /// A emulated domain class to use the Opc CompactFramework.
    /// </summary>
    public class Domain
    {
    }
}
