/*
 * Holds two integers as a mutable value type, copied on assignment.
 */
#nullable disable
internal struct IntPair
{
  public int First;
  public int Second;
}
