/*
 * Holds two integers as a mutable value type with public fields.
 */
namespace ch.AlraBex.Lantaria.Client.Vision;

internal struct IntPair
{
    public int First;

    public int Second;
}
