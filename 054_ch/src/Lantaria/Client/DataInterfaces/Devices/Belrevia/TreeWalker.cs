/*
 * Pairs a tree's Root node with a separate Current node reference.
 */
namespace Lantaria.Client.DataInterfaces.Devices.Belrevia
{
 internal sealed class TreeWalker
 {
  internal TreeNode Root;
  internal TreeNode Current;
 }
}
