/*
 * Holds two separate code-tree roots, one for bytes and one for lengths.
 */
namespace Lantaria.Server.Client.Panel.Common
{
    internal sealed class CodeTrees
    {
        internal CodeTreeNode ByteTree; //存储byte和byte编码的二叉树
        internal CodeTreeNode LengthTree; //存储长度和长度编码的二叉树
    }

}
