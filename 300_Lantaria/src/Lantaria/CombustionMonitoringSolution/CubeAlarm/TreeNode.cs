/*
 * A tree node holding a flag, a 16-bit value, and left and right child links.
 */
namespace Lantaria.CombustionMonitoringSolution.CubeAlarm
{
	internal sealed class TreeNode
	{
		internal bool Flag;

		internal ushort Value;

		internal TreeNode Left;

		internal TreeNode Right;
	}
}
