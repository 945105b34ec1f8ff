/// <summary>
/// Holds two integers as public mutable fields with no behavior.
/// </summary>
internal struct IntPair
{
  public int First;
  public int Second;
}
