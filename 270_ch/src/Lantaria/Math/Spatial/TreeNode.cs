/*
 * Binary tree node with a flag, a 16-bit value and two children.
 */
using System;
using System.Security.Cryptography;
using System.Data.Common;

namespace Lantaria.Math.Spatial
{
	internal sealed class TreeNode
	{
		internal bool Flag;

		internal ushort Value;

		internal TreeNode Left;

		internal TreeNode Right;
	}
}
