/*
 * Holds two integers as a mutable value type with public fields.
 */
namespace Lantaria.DataManagement.Database.Dms
{
    internal struct IntPair
    {
        public int First;

        public int Second;
    } 
}
