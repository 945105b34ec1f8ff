/*
 * Holds two tree node references together as First and Second.
 */
namespace HDAPluginNet4.Selsafen.Ssl
{
    internal sealed class TreeNodePair
	{
		internal TreeNode First;

		internal TreeNode Second;
	}
}
