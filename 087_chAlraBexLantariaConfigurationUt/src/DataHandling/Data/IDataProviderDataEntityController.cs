using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using JetBrains.Annotations;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data
{
    /// <summary>
    /// Specific data provider entity controller (aka <see cref="IDataProviderEntityController"/> for a data entity.
    /// </summary>
    [PublicAPI]
    public interface IDataProviderDataEntityController : IDisposable, IDataProviderEntityController, IDataEntityController
    {
        /// <inheritdoc cref="IDataProviderEntityController.Entity"/>
        new IDataEntity Entity { get; }

        /// <summary>
        /// Validate if the timestamp is matching with <see cref="IDataEntityController.RequiredUpdateRate"/>
        /// </summary>
        /// <param name="timeStamp">Timestamp</param>
        /// <returns>If <see cref="IDataEntityController.RequiredUpdateRate"/> is matching with provided
        /// timestamp</returns>
        Boolean MatchRequiredUpdateRate(DateTime timeStamp);
    }
}
