using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// Defines the members of a VM600 Xmx waveform data entity.
    /// </summary>
    public interface IXmxWaveformDataEntity : IXmxDynamicDataEntity, IWaveformDataEntity
    {
        #region Properties

        /// <summary>
        /// Sensor orientation of the waveform's source.
        /// </summary>
        SensorOrientationValue SensorOrientation { get;}

        #endregion Properties
    }
}
