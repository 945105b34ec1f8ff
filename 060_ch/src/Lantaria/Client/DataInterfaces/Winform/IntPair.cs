/*
 * A value type that holds two integers, First and Second.
 */
namespace Lantaria.Client.DataInterfaces.Winform
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
