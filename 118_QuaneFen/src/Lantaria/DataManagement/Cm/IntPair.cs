/*
 * A mutable value type pairing two integers; assignment copies both fields.
 */
namespace Lantaria.DataManagement.Cm
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
