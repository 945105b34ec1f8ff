/*
 * Holds two integers as public, mutable fields with no behaviour.
 */
namespace ML.Ipac.Serial.Services
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
