using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using JetBrains.Annotations;

#nullable enable

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status
{
    /// <summary>
    /// Specific data provider entity controller of an <see cref="ILantariaStatusEntity"/>.
    /// </summary>
    [PublicAPI]
    public interface IDataProviderStatusEntityController : IDisposable, IDataProviderEntityController,
        IStatusEntityController
    {
        /// <inheritdoc cref="IDataProviderEntityController.Entity"/>
        new ILantariaStatusEntity Entity { get; }
    }
}
