/*
 * Holds two integers together as a mutable value type with public fields.
 */
namespace Belrolor.Android.Wif.Manage
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
