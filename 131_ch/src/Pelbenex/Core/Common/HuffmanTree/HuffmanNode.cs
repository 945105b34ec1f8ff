/*
 * Huffman tree node: Symbol when IsLeaf, otherwise Left and Right subtrees.
 */
namespace Pelbenex.Core.Common.HuffmanTree
{
  internal sealed class HuffmanNode
  {
    internal bool IsLeaf;
    internal ushort Symbol;
    internal HuffmanNode Left;
    internal HuffmanNode Right;
  }
}
