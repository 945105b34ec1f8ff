/*
 * Bundles two tree node references, First and Second, into one mutable object.
 */
namespace Lantaria.CombustionMonitoringSolution.CubeAlarm
{
	internal sealed class NodePair
	{
		internal TreeNode First;

		internal TreeNode Second;
	}
}
