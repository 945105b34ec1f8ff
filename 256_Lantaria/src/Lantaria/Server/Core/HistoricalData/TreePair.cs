/*
 * Holds two TreeNode references, First and Second, as one object.
 */
using System.Runtime.CompilerServices;

namespace Lantaria.Server.Core.HistoricalData
{
	internal sealed class TreePair
	{
		internal TreeNode First;

		internal TreeNode Second;
	}
}
