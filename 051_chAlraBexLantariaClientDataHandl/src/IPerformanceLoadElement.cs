using System;

namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Provides access to the <c>PerformanceLoadData</c> object.
    /// </summary>
    /// <remarks>The main application holds an instance of the <c>PerformanceLoadData</c> class which
    /// has to be made available to all Lantaria apps and BriletroConnect. To prevent cycling module references,
    /// this small intefrafce object has been created.</remarks>
    public interface IPerformanceLoadElement
    {
        /// <summary>
        /// Occurs, when the load has been changed.
        /// </summary>
        event EventHandler<IPerformanceLoadElement, PerformanceLoadChangeEvent> LoadChanging;

        /// <summary>
        /// Gets the currently active load.
        /// </summary>
        PerformanceLoadData CurrentPerformanceLoad { get; }
    }
}
