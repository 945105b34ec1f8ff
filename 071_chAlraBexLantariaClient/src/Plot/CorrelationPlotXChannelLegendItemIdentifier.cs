/*
 * Identifies the correlation plot's X-channel legend item: any two instances compare equal, since
 * equality depends on type alone.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
  public class CorrelationPlotXChannelLegendItemIdentifier : IPlotLegendItemIdentifier
  {
    public override bool Equals(object obj)
    {
      return Equals(obj as IPlotLegendItemIdentifier);
    }

    public override int GetHashCode()
    {
      // A constant hash stays consistent with the type-only equality.
      return 0;
    }

    public bool Equals(IPlotLegendItemIdentifier other)
    {
      return other is CorrelationPlotXChannelLegendItemIdentifier;
    }
  }
}
