using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// Defines the members of an owner of a <see cref="IXmxSpectrumDataEntity"/>.
    /// </summary>
    public interface IXmxSpectrumDataEntityOwner : ISpectrumDataEntityOwner, IXmxDataEntityDomainOwner
    {
        #region Properties

        /// <summary>
        /// Unit quantity of the spectrum amplitudes, as distinct from the time-domain quantity on
        /// the waveform owner.
        /// </summary>
        PhysicalQuantity FrequencyDomainPhysicalQuantity { get; }

        /// <summary>
        /// The only settable member of this owner, so the window choice can be changed after
        /// creation.
        /// </summary>
        XmxWindowType WindowType { get; set; }

        IXmxSpectrumDataEntity Spectrum { get; }

        /// <summary>
        /// Number of acquisitions combined into one spectrum.
        /// </summary>
        int IntegrationCount { get; }

        XmxMeasurementMode MeasurementMode { get; }

        #endregion Properties
    }
}
