using System;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Interface to handle a <see cref="ILantariaStatusEntity"/> on both the consumer and the producer sides.
    /// </summary>
    [PublicAPI]
    public interface IStatusEntityController : IDisposable, IEntityController
    {
        /// <summary>
        /// Identifier of the associated entity
        /// </summary>
        new ILantariaStatusEntityIdentifier EntityIdentifier { get; }
    }
}
