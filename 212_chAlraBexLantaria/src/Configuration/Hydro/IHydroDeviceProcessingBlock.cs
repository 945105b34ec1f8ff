using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    /// <summary>
    /// Hydro Device Processing Block Interface.
    /// </summary>
    public interface IHydroDeviceProcessingBlock : IPointProcessingBlock, ISinglePoint
    {
        /// <summary>
        /// Gets the source waveform.
        /// </summary>
        IWaveformDataEntity SourceWaveform { get; }

        /// <summary>
        /// Gets the channel.
        /// </summary>
        IChannel Channel { get; }

        /// <summary>
        /// Gets the speedreference.
        /// </summary>
        IScalarDataEntity SpeedReference { get; }

        /// <summary>
        /// Gets the source tacho input channel.
        /// </summary>
        ITachoInputChannel GetSourceTachoInputChannel();
    }
}
