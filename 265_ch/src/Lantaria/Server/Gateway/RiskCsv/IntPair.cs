/*
 * Holds two public integer fields as a mutable value type, copied on assignment.
 */
namespace Lantaria.Server.Gateway.RiskCsv
{
    internal struct IntPair
    {
        public int First;

        public int Second;
    }
}
