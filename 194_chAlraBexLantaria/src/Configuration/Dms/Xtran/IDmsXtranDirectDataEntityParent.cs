using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Interface for direct data entity parent
    /// </summary>
    public interface IDmsXtranDirectDataEntityParent : IConfigurationNode
    {
        /// <summary>
        /// Gets the point
        /// </summary>
        IPoint Point { get; }

        /// <summary>
        /// Gets the physical quantity
        /// </summary>
        PhysicalQuantity PhysicalQuantity { get; }

        /// <summary>
        /// Gets the sampling settings
        /// </summary>
        DmsSamplingSettings Sampling { get; }

        /// <summary>
        /// Gets the point count
        /// </summary>
        int PointCount { get; }

        /// <summary>
        /// Gets the default maximum full display value
        /// </summary>
        PhysicalValue DefaultMaxFullDisplayValue { get; }

        /// <summary>
        /// Gets the default minimum full display value
        /// </summary>
        PhysicalValue DefaultMinFullDisplayValue { get; }

        ///<Summary>
        ///Gets the Waveform Data Entity for the SecondaryPath
        ///</Summary>
        IWaveformDataEntity SecondaryPathWaveform { get; }

        /// <summary>
        /// Returns the processing block of the requested type; the type must derive from
        /// ProcessingBlock.
        /// </summary>
        T GetProcessingBlock<T>() where T : ProcessingBlock;
        /// <summary>
        /// Returns the scalar data entity used as speed reference for this parent.
        /// </summary>
        IDmsScalarDataEntity GetSpeedReference();
    }
}
