/*
 * A mutable value-type pair of two integers, copied whenever assigned.
 */
namespace LantariaConfigurator.BasicMath.BMS.Definitions
{
    internal struct IntegerPair
    {
        public int First;

        public int Second;
    }
}
