/*
 * Holds two integers together as a single mutable value.
 */
namespace Lantaria.DataManagement.Opc.Internal
{
    /// <summary>
    /// As a struct, each assignment copies both fields, so changing a copy leaves the original
    /// unchanged.
    /// </summary>
    internal struct IntegerPair
    {
        public int First;

        public int Second;
    }
}
