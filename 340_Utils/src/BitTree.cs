/// <summary>
/// Holds two BitNode references, First and Second, with no behavior.
/// </summary>
internal sealed class BitTree
{
internal BitNode First;

internal BitNode Second;
}
