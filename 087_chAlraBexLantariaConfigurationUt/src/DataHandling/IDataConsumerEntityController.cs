using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Consumer-based entity controller - specific to one entity - that represents on the consumer side any link between data consumer and an entity that is provided by
    /// <see cref="IDataProvider"/>.
    /// Entity controller allocating, disconnecting, subscribing between consumer and a specific entity.
    /// </summary>
    [PublicAPI]
    public interface IDataConsumerEntityController : IDisposable, IEntityController
    {
        /// <summary>Event raised when the current values of the entity have been asked for.</summary>
        event EventHandler<IEntityController, EventArgs> CurrentValueAsked;

        /// <summary>Event raised when the <see cref="IDataConsumerEntityController"/> has been disposed.</summary>
        event EventHandler<IDataConsumerEntityController, EventArgs> Disposed;

        /// <summary>Data provider that provides data for this consumer entity controller.</summary>
        IDataProvider DataProvider { get; }

        /// <summary>Data consumer controller that subscribes for this consumer entity controller.</summary>
        IDataConsumerController DataConsumerController { get; }

        /// <summary>Checks whether this <see cref="IDataConsumerEntityController"/> answers to the consumer's identifier contains in itemNotificationInformation.</summary>
        /// <param name="dataCreationFlag">Behavioural flags.</param>
        /// <param name="item">LANTARIA item.</param>
        /// <param name="itemNotificationInformation">the item notification information containing the identifier of the consumer that asked the item to send him notifications.</param>
        /// <returns>true if the itemNotificationInformation contains the identifier of the consumer that is associated with this instance of IDataConsumerEntityController.</returns>
        bool AskedByConsumer(DataCreationFlag dataCreationFlag, ILantariaItem item, IItemNotificationInformation itemNotificationInformation = null);

        /// <summary>Send current <see cref="IEntityController.EntityIdentifier"/> to <see cref="IDataProvider"/>.</summary>
        void GetCurrentValues();
    }
}
