/// <summary>
/// Holds two public integer fields that are copied whenever the struct is assigned or passed.
/// </summary>
internal struct ValuePair {
  public int First;
  public int Second;
}
