using System;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data
{
    /// <summary>
    /// Specific data consumer entity controller (aka <see cref="IDataConsumerEntityController"/>) for a data entity.
    /// </summary>
    [PublicAPI]
    public interface IDataConsumerDataEntityController : IDisposable, IDataConsumerEntityController, IDataEntityController
    {
        /// <summary>
        /// Identifier data type that has been set on the provider side
        /// </summary>
        DataCreationFlag ConsumedDataType { get; }
    }
}
