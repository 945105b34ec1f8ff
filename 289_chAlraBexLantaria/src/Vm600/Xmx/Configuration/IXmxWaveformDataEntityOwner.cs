namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// Defines the members of an owner of a <see cref="IXmxWaveformDataEntity"/>.
    /// </summary>
    public interface IXmxWaveformDataEntityOwner : IXmxDataEntityDomainOwner
    {
        #region Properties

        /// <summary>
        /// Unit quantity of the waveform samples in the time domain.
        /// </summary>
        PhysicalQuantity TimeDomainPhysicalQuantity { get; }

        /// <summary>
        /// Number of samples in the waveform.
        /// </summary>
        int PointCount { get; }

        /// <summary>
        /// Typed as the concrete class, not an interface, unlike the spectrum owner.
        /// </summary>
        XmxWaveformDataEntity Waveform { get; }

        XmxMeasurementMode MeasurementMode { get; }

        #endregion
    }
}
