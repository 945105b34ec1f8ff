/*
 * A correlation series for the X dimension whose displayed colour stays black, while any colour
 * assigned to it is kept in the base series and used in its descriptor.
 */
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Series;

public class XChannelCorrelationSeries : SingleChannelCorrelationSeries
{
    #region Fields

    readonly Color m_seriesColor = Color.Black;

    #endregion

    #region Properties

    /// <summary>
    /// Reads always return the fixed black colour, but writes go to the base series, so an assigned
    /// colour is stored without changing what is shown.
    /// </summary>
    public override Color Color
    {
        get => m_seriesColor;
        set => base.Color = value;
    }

    public Color OriginalColor => base.Color;
    public override bool IsColorChangeSupported => false;

    public override SeriesDescriptor Descriptor
    {
        // The descriptor carries OriginalColor rather than Color, so it records the assigned base
        // colour instead of the fixed black.
        get { return new SeriesDescriptor(Id, OriginalColor, DataIdentifier, Visible, Selected, Rank, SeriesDimensions.Values.Select(d => d.Descriptor)); }
    }

    #endregion

    #region Construction Functions

    public XChannelCorrelationSeries(IStaticDataEntity dataEntity, XCorrelationSeriesDataIdentifier identifier, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection, CorrelationSeriesDataManager
        seriesDataManager, StateItemCollection stateItemCollection)
        : base(SeriesDimensionType.X, dataEntity, identifier, dataProvider, dataItemCollection, seriesDataManager, stateItemCollection)
    {
        SetDefaultDecimalPlaces();
    }

    #endregion
}
