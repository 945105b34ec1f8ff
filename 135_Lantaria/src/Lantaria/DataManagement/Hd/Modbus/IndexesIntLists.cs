/*
 * Holds two links into a ShapesIntTree: its root node and a current node.
 */
namespace Lantaria.DataManagement.Hd.Modbus
{
    sealed class IndexesIntLists
 
    {
        internal ShapesIntTree rootNode;
        internal ShapesIntTree currentNode;

        public IndexesIntLists() : base()
        {
        }
    }
}
