/*
 * Holds two tree node references, First and Second, together as one object.
 */
namespace Lantaria.Ogs
{
	internal sealed class TreeNodePair
	{
		internal TreeNode First;

		internal TreeNode Second;
	}
}
