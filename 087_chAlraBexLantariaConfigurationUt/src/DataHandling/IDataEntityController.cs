using System;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Represents a data entity controller within <see cref="IDataProviderEntityController"/>
    /// </summary>
    [PublicAPI]
    public interface IDataEntityController : IDisposable, IEntityController
    {
        /// <summary>Event raised when the required update rate has changed.</summary>
        event EventHandler<IDataEntityController, EventArgs<TimeSpan>> RequiredUpdateRateChanged;

        /// <summary>Identifier of entity controller data.</summary>
        ILantariaDataEntityIdentifier EntityIdentifier { get; }

        /// <summary> Time span between 2 updates.</summary>
        TimeSpan RequiredUpdateRate { get; set; }
    }
}
