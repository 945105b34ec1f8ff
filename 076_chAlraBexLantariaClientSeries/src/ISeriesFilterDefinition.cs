/*
 * Filter definition that can be switched on or off, with a FilterDefinitionChanged event carrying
 * a quality filter change argument.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using ch.AlraBex.Lantaria;

    public interface ISeriesFilterDefinition
    {
        #region Events

        event EventHandler<ISeriesFilterDefinition, EventArgs<SeriesQualityFilterDefinitionChangedEventArgs>> FilterDefinitionChanged;

        #endregion

        #region Public Properties

        bool Active { get; set; }

        #endregion
    }
}
