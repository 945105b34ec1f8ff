/*
 * Holds two Huffman tree roots, First and Second, together.
 */
namespace Pelbenex.Core.Common.HuffmanTree
{
  internal sealed class HuffmanTreePair
  {
    internal HuffmanNode First;
    internal HuffmanNode Second;
  }
}
