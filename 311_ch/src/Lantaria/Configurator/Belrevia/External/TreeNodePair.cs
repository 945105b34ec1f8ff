/*
 * Holds two tree node references together as one object.
 */
namespace Lantaria.Configurator.Belrevia.External
{
	internal sealed class TreeNodePair
	{
		internal TreeNode First;

		internal TreeNode Second;
	}
}
