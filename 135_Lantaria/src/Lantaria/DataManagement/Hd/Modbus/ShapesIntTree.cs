/*
 * Node of a binary tree that holds a flag, a ushort size, and left and right children.
 */
namespace Lantaria.DataManagement.Hd.Modbus
{
    sealed class ShapesIntTree
 
    {
        internal bool colorCode;
        internal ushort nodeSize;
        internal ShapesIntTree left;
        internal ShapesIntTree right;

        public ShapesIntTree() : base()
        {
        }
    }
}
