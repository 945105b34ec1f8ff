/*
 * A binary tree node that is followed one bit at a time through Zero or One, and carries a Value
 * when HasValue is set.
 */
namespace Lantaria.Server.Client.Panel.Common
{
    internal sealed class CodeTreeNode
    {
        internal bool HasValue;//指示byte是一个字符，byte还是一个长度;指示后面的数值，即byte或编码
        internal ushort Value;//存储字符的值吗或用于占位的值
        internal CodeTreeNode Zero;//二叉树右叶节点（编码为0的叶结点）
        internal CodeTreeNode One;//二叉树左叶节点（编码为1的叶结点）
    }
}
