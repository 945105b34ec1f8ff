/*
 * Identifies a legend item by its series GUID: equality and hashing both use only that GUID, so
 * identifiers for one series compare equal.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
  public class StandardPlotLegendItemIdentifier: IPlotLegendItemIdentifier
  {
    public Guid SeriesId { get; }

    public StandardPlotLegendItemIdentifier(Guid seriesId)
    {
      SeriesId = seriesId;
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as IPlotLegendItemIdentifier);
    }

    public override int GetHashCode()
    {
      return SeriesId.GetHashCode();
    }

    public bool Equals(IPlotLegendItemIdentifier other)
    {
      // Null, non-identifier objects and other identifier types never match, whatever their
      // content.
      return other is StandardPlotLegendItemIdentifier otherAsStandardItem && otherAsStandardItem.SeriesId == SeriesId;
    }
  }
}
