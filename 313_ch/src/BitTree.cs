/*
 * Holds a BitTreeNode tree's root and a separate Current node reference.
 */
using System.Runtime.CompilerServices;

internal sealed class BitTree
{
	internal BitTreeNode Root;

	internal BitTreeNode Current;
}
