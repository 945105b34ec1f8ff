using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors.Chains
{
    /// <summary>
    ///     Extends the <see cref="ISensorChain"/> interface with tracking of changes.
    /// </summary>
    internal interface ITrackableSensorChain : ISensorChain, ITrackable
    {
        /// <summary>
        /// Changes to the chain are tracked only while tracking is on.
        /// </summary>
        void EnableTracking();

        void DisableTracking();
    }
}
