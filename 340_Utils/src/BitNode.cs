/// <summary>
/// Holds a leaf flag, a ushort value and two child links.
/// </summary>
internal sealed class BitNode
{
internal bool IsLeaf;

internal ushort Value;

internal BitNode Zero;

internal BitNode One;
}
