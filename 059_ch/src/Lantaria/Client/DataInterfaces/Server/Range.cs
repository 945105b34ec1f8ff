/*
 * Holds two integer bounds, Begin and End; a default instance has both zero.
 */
namespace Lantaria.Client.DataInterfaces.Server
{
    internal struct Range
    {
        public int Begin;
        public int End;
    }
}
