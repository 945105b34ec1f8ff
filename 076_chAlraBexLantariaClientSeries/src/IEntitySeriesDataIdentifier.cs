using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines a series data identifier directly associated to a <see cref="ILantariaEntity"/>.
    /// </summary>
    public interface IEntitySeriesDataIdentifier : ch.AlraBex.Lantaria.Client.Series.ISeriesDataIdentifier
    {
        /// <summary>
        /// Every entity id the series depends on. GetNewEntitySeriesDataIdentifier replaces one of
        /// them.
        /// </summary>
        IEnumerable<Guid> Ids { get; }

        /// <summary>
        /// Gets the new entity series data identifier.
        /// </summary>
        /// <param name="oldId">The old id.</param>
        /// <param name="newId">The new id.</param>
        /// <returns>A new entity series data identifier.</returns>
        IEntitySeriesDataIdentifier GetNewEntitySeriesDataIdentifier(Guid oldId, Guid newId);

        /// <summary>
        /// Gets a collections of <see cref="UpdateEntityIdInfo"/>.
        /// </summary>
        /// <param name="newEntitySeriesDataIdentifier">The new entity series data identifier.</param>
        /// <returns>An enumerable.</returns>
        IEnumerable<UpdateEntityIdInfo> GetUpdateEntityIdInfos(IEntitySeriesDataIdentifier newEntitySeriesDataIdentifier);
    }
}
