/// <summary>
/// Pairs a module id with a variable id; both fields default to zero.
/// </summary>
internal struct InnerVariableId
{
  public int ModuleId;
  public int VariableId;
}
