using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events
{
    /// <summary>
    /// Specific data provider entity controller of an <see cref="ILantariaEventEntity"/>.
    /// </summary>
    [PublicAPI]
    public interface IDataProviderEventEntityController : IDisposable, IDataProviderEntityController, IEventEntityController
    {
        /// <inheritdoc cref="IDataProviderEntityController.Entity"/>
        new ILantariaEventEntity Entity { get; }
    }
}
