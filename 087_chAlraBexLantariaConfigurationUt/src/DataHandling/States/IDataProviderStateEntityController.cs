using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using JetBrains.Annotations;

#nullable enable
namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States
{
    /// <summary>
    /// Specific data provider entity controller of an <see cref="ILantariaStateEntity"/>.
    /// </summary>
    [PublicAPI]
    public interface IDataProviderStateEntityController : IDisposable, IDataProviderEntityController, IStateEntityController
    {
        /// <inheritdoc cref="IDataProviderEntityController.Entity"/>
        new ILantariaStateEntity Entity { get; }
    }
    
    
}
