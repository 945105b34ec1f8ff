using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Base interface for an adapter between the lantaria and the charting library <see cref="Axis"/>. 
    /// Can be overridden for custom axis types.
    /// </summary>
    public interface IAxisAdapter : IDisposable
    {
        /// <summary>
        /// Returns the <see cref="Axis"/> coresponding to this adapter.
        /// </summary>
        Axis Axis { get; }

        /// <inheritdoc cref="Axis.Orientation"/>
        LantariaAxisOrientation Orientation { get; }

        /// <summary>
        /// Should set or update every parameters and property for the underlying axis.
        /// Will be called by the <see cref="IChartAdapter"/> when needed.
        /// </summary>
        void Initialize();
    }
}
