/*
 * Plain mutable value type holding two ints; assignment copies both fields.
 */
namespace Lantaria.Opc.Common
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
