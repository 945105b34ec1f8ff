/*
 * Binary tree node with a leaf flag, a symbol value and two child links.
 */
namespace Lantaria.Client.DataInterfaces.Devices.Belrevia
{
 internal sealed class TreeNode
 {
  internal bool IsLeaf;
  internal ushort Symbol;
  internal TreeNode Left;
  internal TreeNode Right;
 }
}
