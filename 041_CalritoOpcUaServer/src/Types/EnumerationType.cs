using Opc.Ua;

namespace Calrito.Opc.Ua.Server.Types
{
    /// <summary>
    /// The types of Enumerations that can exist.
    /// </summary>
    public enum EnumerationType
    {
        /// <summary>
        /// An enumeration that can only have one value at a time.
        /// </summary>
        Enumeration = 0,
        /// <summary>
        /// An enumeration that can only have one value at a time but integer values need not be contiguous.
        /// </summary>
        EnumerationOptionSet = 1,
        /// <summary>
        /// An option set value supporting multiple value where each value corresponds to a field in a bit mask.
        /// </summary>
        OptionSet = 2
    }
}
