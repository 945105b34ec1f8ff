using System; internal sealed class TreeNodePair { internal TreeNode First; internal TreeNode Second; }
