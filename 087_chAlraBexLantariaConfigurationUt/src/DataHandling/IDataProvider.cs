using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Interface to handle data coming from the device coming from the network
    /// (Used for entities on F2/F3 based producers and Consumers within a CMC)
    /// </summary>
    [PublicAPI]
    public interface IDataProvider : IDataHandler
    {
        /// <summary>Event raised when the minimum update rate has changed.</summary>
        event EventHandler MinimumUpdateRateChanged;

        /// <summary>Entities that are provided by this provider.</summary>
        IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get; }

        /// <summary>Minimum update rate of entities that are provided by this provider.</summary>
        TimeSpan MinimumUpdateRate { get; }

        /// <summary>A user explicit name of this provider.</summary>
        string ProviderName { get; }

        /// <summary>Register a data consumer for this provider.</summary>
        /// <param name="dataConsumer">Data consumer to add.</param>
        void RegisterDataConsumer(IDataConsumer dataConsumer);

        /// <summary>Unregister a data consumer for this provider.</summary>
        /// <param name="dataConsumer">Data consumer to remove.</param>
        void UnregisterDataConsumer(IDataConsumer dataConsumer);
    }
}
