using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Provider-based entity controller - specific to one entity - that represents on the provider side any link between a consumer and an entity that is provided by
    /// <see cref="IDataProvider"/>.
    /// Entity controller allocating, disconnecting, subscribing between provider and a specific entity.
    /// </summary>
    [PublicAPI]
    public interface IDataProviderEntityController : IDisposable, IEntityController
    {
        /// <summary>Event raised when a specific property changed in <see cref="IDataProviderEntityController"/>,
        /// e.g. within StateProviderEntityController RequiredNotificationTypes.
        /// </summary>
        event EventHandler<IDataProviderEntityController, EntityControllersPropertiesChangedEventArgs> PropertiesChanged;

        /// <summary>Entity that's provided by this controller.</summary>
        ILantariaEntity Entity { get; }

        /// <summary>Collection of data consumer entity controllers that subscribes to this provider entity controller.</summary>
        /// <remarks> This collection order garantie the order of allocating <see cref="IDataConsumer">consumers</see> which obviously is updated via <see cref="AddController(IDataConsumerEntityController)"/> and <see cref="RemoveController(IDataConsumerEntityController)"/></remarks>
        IEnumerable<IDataConsumerEntityController> DataConsumerSourceControllers { get; }

        /// <summary>Collection of data consumer controllers that subscribes to this provider entity controller.</summary>
        IEnumerable<IDataConsumerController> DataConsumerControllers { get; }

        /// <summary>Subscribe a data consumer entity controller for this provider.</summary>
        /// <param name="entityController">Data consumer entity controller to add.</param>
        void AddController(IDataConsumerEntityController entityController);

        /// <summary>Unsubscribe a data consumer entity controller for this provider.</summary>
        /// <param name="entityController">Data consumer entity controller to remove.</param>
        void RemoveController(IDataConsumerEntityController entityController);

        /// <summary>Allow to remove consumer data entity controller by <see cref="IDataConsumerController"/> namely <see cref="IDataConsumer"/>.</summary>
        /// <param name="dataConsumerController">Instance of <see cref="IDataConsumerController"/> of which entity controller need to unsubscribe.</param>
        void RemoveConsumerController(IDataConsumerController dataConsumerController);
    }
}
