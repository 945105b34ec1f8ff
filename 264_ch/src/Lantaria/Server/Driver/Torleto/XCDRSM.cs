/*
 * Declares an internal value type with two public integer fields, copied whole on each assignment.
 */
namespace Lantaria.Server.Driver.Torleto
{
    internal struct XCDRSM
    {
        public int FS;
        public int KT;
    }
}
