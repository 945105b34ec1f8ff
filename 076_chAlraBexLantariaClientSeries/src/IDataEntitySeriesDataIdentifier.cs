using System;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines a series data identifier to be used for a series directly associated to a <see cref="ILantariaDataEntity"/>.
    /// </summary>
    public interface IDataEntitySeriesDataIdentifier : ch.AlraBex.Lantaria.Client.Series.IEntitySeriesDataIdentifier
    {
        /// <summary>
        /// A secondary identifier carried alongside the inherited Ids.
        /// </summary>
        Guid SubId { get; }
    }
}
