/*
 * Groups two integer indices into one mutable value, visible only within its assembly.
 */
namespace Lantaria.DataManagement.Hd.BasicMath.Extention
{
    internal struct EntityIndexPair
    {
        public int FirstIndex;
        public int SecondIndex;
    }
}
