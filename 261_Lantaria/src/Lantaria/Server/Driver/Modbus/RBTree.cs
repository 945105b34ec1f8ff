/*
 * Data shapes for a red-black tree over ushort keys: nodes store a colour flag, a key and child
 * links, and the tree stores its root and a Nil node.
 */
namespace Lantaria.Server.Driver.Modbus
{
    internal sealed class RedBlackNode 
    {
        internal bool     IsRed;        // 若该结点是红结点，则它的值为真;若该结点是黑结点，则它的值为假
        internal ushort   Key;          // 该结点的键
        internal RedBlackNode Left;     // 该结点左子结点的引用
        internal RedBlackNode Right;    // 该结点右子结点的引用

    }

    internal sealed class RedBlackTree
    {
        internal RedBlackNode Root;           // 该红黑树的根结点
        internal RedBlackNode Nil;            // 该红黑树的NIL结点
    }
}    
