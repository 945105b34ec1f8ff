/*
 * Holds two tree node references, First and Second, in one object.
 */
namespace Lantaria.DataRepository.Hd.Cm
{
	internal sealed class TreePair
	{
		internal TreeNode First;
		internal TreeNode Second;
	}
}
