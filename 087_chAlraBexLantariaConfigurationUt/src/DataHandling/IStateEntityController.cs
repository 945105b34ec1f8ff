using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

#nullable enable

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Interface to handle a <see cref="ILantariaStateEntity"/> on both the consumer and the producer sides.
    /// </summary>
    [PublicAPI]
    public interface IStateEntityController : IDisposable, IEntityController
    {
        /// <summary>Event raised whenever the required notification types changed.</summary>
        event EventHandler<IStateEntityController, EventArgs<IEnumerable<LantariaItemNotificationType>>>
            RequiredNotificationTypesChanged;

        /// <summary>Entity of this controller.</summary>
        new ILantariaStateEntityIdentifier EntityIdentifier { get; }

        /// <summary> Collection of notification type required for that entity</summary>
        IEnumerable<LantariaItemNotificationType> RequiredNotificationTypes { get; set; }
    }
}
