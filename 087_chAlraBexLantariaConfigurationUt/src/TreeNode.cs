using System; internal sealed class TreeNode { internal bool IsLeaf; internal ushort Symbol; internal TreeNode Zero; internal TreeNode One; }
