namespace Algorithm
{
    internal sealed class AVLNode
    {
        /// <summary>
        /// isVisit = false 代表未被访问，可以被递归到
        /// 若isVisit = true 代表已被访问，进行下一次递归时，进入该子树，直接绕过此节点
        /// 避免出现重复递归
        /// 该属性的设置类似于 图的深度遍历
        /// </summary>
        internal bool isVisit;          //代表是否被访问过
        /// <summary>
        /// Value is a ushort, so it holds only 0 to 65535.
        /// </summary>
        internal ushort node;             //节点的值
        internal AVLNode LeftChild;       //左子树
        internal AVLNode RightChild;       //右子树
    }
}
