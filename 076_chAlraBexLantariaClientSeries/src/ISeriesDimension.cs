/*
 * One dimension of a data series: its descriptor, dimension type, series link and whether its
 * values are float or DateTime. It can be updated from a new descriptor.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    public interface ISeriesDimension
    {
        #region Public Properties

        SeriesDimensionDescriptor Descriptor { get; }

        SeriesDimensionType DimensionType { get; }

        IDataSeries Series { get; }

        SeriesDimensionValuesType ValuesType { get; }

        #endregion

        #region Public Methods

        void UpdateFromDescriptor(SeriesDimensionDescriptor seriesDimensionDescriptor);

        #endregion
    }
}
