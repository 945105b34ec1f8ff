using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    /// <summary>
    ///  Interface for DMS Vector Data Entity
    /// </summary>
    public interface IDmsVectorDataEntity : IVectorDataEntity, IDmsStaticDataEntity
    {
        /// <summary>
        /// Gets a value indicating whether the amplitude real time network broadcast is enabled
        /// </summary>
        bool AmplitudeRealTimeNetworkBroadcastEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether the phase real time network broadcast is enabled
        /// </summary>
        bool PhaseRealTimeNetworkBroadcastEnabled { get; }
    }
}
