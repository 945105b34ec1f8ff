/*
 * Binary tree node with an IsLeaf flag, a ushort Value and two children.
 */
using System.Runtime.CompilerServices;

namespace Lantaria.Server.Core.HistoricalData
{
	internal sealed class TreeNode
	{
		internal bool IsLeaf;

		internal ushort Value;

		internal TreeNode Left;

		internal TreeNode Right;
	}
}
