/*
 * Plain holder pairing two TreeNode references, First and Second.
 */
using System;
using System.Security.Cryptography;
using System.Data.Common;

namespace Lantaria.Math.Spatial
{
	internal sealed class TreeNodePair
	{
		internal TreeNode First;

		internal TreeNode Second;
	}
}
