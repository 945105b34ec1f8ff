using System.Collections.Generic;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Consumer-based controller of a data consumer namely <see cref="IDataConsumer"/>.
    /// Control allocating, disconnecting, subscribing data providers etc. of <see cref="IDataConsumer"/> along the data flow on the consumer side.
    /// </summary>
    [PublicAPI]
    public interface IDataConsumerController
    {
        /// <summary>Event raised when an entity controller has been created by this data consumer.</summary>
        event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

        /// <summary>Event raised when an entity controller has been removed by this data consumer.</summary>
        event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        /// <summary>Get a collection of consumed entity by this data consumer controller.</summary>
        IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers { get; }

        /// <summary>Name of this controller.</summary>
        string Name { get; }

        /// <summary>Register a <see cref="IDataProvider"/> that provides data to this <see cref="IDataConsumerController"/>.</summary>
        /// <param name="dataProvider">Instance of <see cref="IDataProvider"/> whom data are subscribed.</param>
        void RegisterDataProvider(IDataProvider dataProvider);

        /// <summary>Unregister a <see cref="IDataProvider"/> that provides data to this <see cref="IDataConsumerController"/>.</summary>
        /// <param name="dataProvider">Instance of <see cref="IDataProvider"/> who won't receive data anymore.</param>
        void UnregisterDataProvider(IDataProvider dataProvider);
    }
}
