using System;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

#nullable enable

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Interface to handle a <see cref="ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntity"/>
    /// on both the consumer and the provider sides.
    /// </summary>
    [PublicAPI]
    public interface IEventEntityController : IDisposable, IEntityController
    {
        /// <summary>
        /// Identifier of the associated entity
        /// </summary>
        new ILantariaEventEntityIdentifier EntityIdentifier { get; }
    }
}
