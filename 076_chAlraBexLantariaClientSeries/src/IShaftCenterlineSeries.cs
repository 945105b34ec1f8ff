/*
 * Static data series with a shaft centerline configuration and a ZeroGap flag. Unlike the
 * read-only configuration, ZeroGap can be set.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria.Client.Series.Interfaces;

    public interface IShaftCenterlineSeries : IStaticDataSeries
    {
        #region Public Properties

        ShaftCenterlineSeriesConfiguration ShaftCenterlineSeriesConfiguration { get; }

        bool ZeroGap { get; set; }

        #endregion
    }
}
