/*
 * Mutable value type pairing two integers; copies are independent, default zero.
 */
namespace Lantaria.Server.Driver.Opc
{
    internal struct IntPair
    {
        public int First;

        public int Second;
    }
}
