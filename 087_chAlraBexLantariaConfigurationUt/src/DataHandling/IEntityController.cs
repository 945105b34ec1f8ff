using ch.AlraBex.Lantaria.Common.Configuration.Items;
using JetBrains.Annotations;
using System;

#nullable enable

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Generic interface in charge to handle any entity of an <see cref="IDataProvider"/> within a data consumer.
    /// Entities controller allow:
    ///     - subscribing
    ///     - notification type selection
    ///     - handling detachment from the consumer
    /// E.g.: if a consumer <see cref="IDataConsumer"/> wants to address an <see cref="ILantariaDataItem"/> of 
    /// an <see cref="ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntity"/> of one of its available provider, it will query the consumer
    /// to have access to its underlying <see cref="IDataConsumerEntityController"/> of the selected entity (i.e. the provider will return a
    /// <see cref="ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States.IDataConsumerStateEntityController"/> in that case).
    /// </summary>
    [PublicAPI]
    public interface IEntityController : IDisposable
    {
        /// <summary>
        /// Event raised whenever the <see cref="IsUsed"/> state changes
        /// </summary>
        event EventHandler<IEntityController> IsUsedChanged;

        /// <summary>
        /// Identifier of the associated entity
        /// </summary>
        ILantariaEntityIdentifier EntityIdentifier { get; }

        /// <summary>
        /// State to mark specific entities as used/unused. On cosumer side its settings should be propagated to the
        /// provider as well.
        /// </summary>
        /// <remarks>
        /// This state may be used to trigger a standard behavior on the provider side, e.g.: ask the provider to send
        /// the entity's notifications at its default rate when no specific consumer entity uses it. I.e. (we configure the consumer <see cref="ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States.IDataProviderStateEntityController.RequiredNotificationTypes"/> as follows:
        ///  - IsUsed = true: configure the required notification types from this consumer to provider side.
        /// - IsUsed = false: configure the required notification types of that entity on the provider side as it was before, i.e. before this consumer requested it.
        /// </remarks>
        bool IsUsed { get; set; }
    }
}
