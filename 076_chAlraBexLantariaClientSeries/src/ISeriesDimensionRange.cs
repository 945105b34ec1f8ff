/*
 * Ties a range to the series dimension type it applies to. ISeries2Indexes takes these ranges when
 * locating minimum and maximum amplitude.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria.Common.Configuration.Range;

    //----------------------------------------------------------------------------

    public interface ISeriesDimensionRange
    {
        #region Public Properties

        SeriesDimensionType SeriesDimensionType { get; }

        #endregion
    }
}
