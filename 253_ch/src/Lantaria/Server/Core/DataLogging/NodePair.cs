/*
 * Holds two tree nodes together as one object.
 */
namespace Lantaria.Server.Core.DataLogging
{
	internal sealed class NodePair
	{
		internal TreeNode First;
		internal TreeNode Second;
	}
}
