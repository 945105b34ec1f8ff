namespace I_HDAPlugin;

///  <summary>OPC HDA aggregate identifiers.</summary>
public static class OPCHDA_AGGREGATE
{
  ///  <summary>No aggregate: the raw values.</summary>
  public const int OPCHDA_NOAGGREGATE = 0;
}
