using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    /// <summary>
    /// Covariant (out) in the controller type, so a reader of a derived controller also serves as a
    /// reader of its base.
    /// </summary>
    public interface IXnpReader<out TEntityController> : IDisposable
        where TEntityController : IEntityController
    {
        /// <summary>
        /// Raised with the reader and its new IsUsed value.
        /// </summary>
        event Action<IXnpReader<TEntityController>, bool> IsUsedChanged;

        event Action<IXnpReader<TEntityController>> NextUpdateTimeChanged;

        IEnumerable<TEntityController> AvailableEntityControllers { get; }

        /// <summary>
        /// Gets a value indicating if the data reader is used.
        /// </summary>
        bool IsUsed { get; }

        /// <summary>
        /// The Name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets or sets the update time.
        /// </summary>
        DateTime UpdateTime { get; set; }

        /// <summary>
        /// Gets the data rate.
        /// </summary>
        TimeSpan DataRate { get; }

        /// <summary>
        /// Gets the data timestamp setter.
        /// </summary>
        XnpDataTimestampSetter DataTimestampSetter { get; }

        XnpReaderType ReaderType { get; }

        /// <summary>
        /// Get the data rate that corresponds to the time remaining until the next update of the reader.
        /// </summary>
        TimeSpan LastComputedTimeUntilNextUpdate { get; }

        /// <summary>
        /// Result relates to LastComputedTimeUntilNextUpdate.
        /// </summary>
        TimeSpan UpdateTimeUntilNextUpdate(DateTime now);

        /// <summary>
        /// Try pattern: a bool reports whether initialisation succeeded.
        /// </summary>
        bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter);
    }
}
