/*
 * Abstract base for one dimension of a data series, tying a dimension type to its owning series.
 * Subclasses supply the descriptor, the value type and the way they update from a descriptor.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Series
{
  public abstract class SeriesDimension : ISeriesDimension
  {
    // Properties --------------------------------------------------------------------------------------------

    public abstract SeriesDimensionDescriptor Descriptor { get; }
    public abstract SeriesDimensionValuesType ValuesType { get; }
    public SeriesDimensionType DimensionType { get; }
    public IDataSeries Series { get; }

    // Construction and destruction --------------------------------------------------------------------------

    protected SeriesDimension(SeriesDimensionType dimensionType
                                            , IDataSeries series)
    {
      // Both arguments are required; a null dimension type or series fails construction with
      // ArgumentNullException.
      DimensionType = dimensionType ?? throw new ArgumentNullException(nameof(dimensionType));
      Series = series ?? throw new ArgumentNullException(nameof(series));
    }

    // Public methods ----------------------------------------------------------------------------------------

    public abstract void UpdateFromDescriptor(SeriesDimensionDescriptor seriesDimensionDescriptor);
  }
}
