/*
 * Binary node with Zero and One child links, a leaf flag and a ushort Value.
 */
using System.Runtime.CompilerServices;

internal sealed class BitTreeNode
{
	internal bool IsLeaf;

	internal ushort Value;

	internal BitTreeNode Zero;

	internal BitTreeNode One;
}
