/*
 * Groups two integers into one mutable value type; assigning it copies both fields.
 */
#pragma warning disable 1591

namespace Lantaria.Client.DataInterfaces.Server.Winform
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
