using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements;

    /// <summary>
    /// Each provider states through IsApplicable which devices it serves and supplies the
    /// rectifiers for them.
    /// </summary>
    public interface IFrequencyDomainMeasurementQualifiersProvider
    {
        /// <summary>
        /// Indicates if the implementation can be applied to the given input.
        /// </summary>
        bool IsApplicable(IDevice device);

        /// <summary>
        /// Return rectifiers to be applied for which kind of <see cref="FrequencyDomainParameters"/>
        /// </summary>
        FrequencyDomainMeasurementQualifiers GetRectifiers(FrequencyDomainParameters parameters);

        /// <summary>
        /// Return rectifiers to be applied for harmonics calculations.
        /// </summary>
        FrequencyDomainMeasurementQualifiers GetHarmonicsRectifiers();
    }
