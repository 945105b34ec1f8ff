/*
 * Describes a dynamic data entity for spectra, with a line count, a full-spectrum flag, amplitude
 * and frequency display ranges, and a window description.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface ISpectrumDataEntity : IDynamicDataEntity
{
    int LineCount { get; }

    bool IsFullSpectrum { get; }

    PhysicalValue MaxFullDisplayValue { get; }

    PhysicalValue MinFullDisplayValue { get; }

    PhysicalValue DefaultMaxFullDisplayValue { get; }

    PhysicalValue DefaultMinFullDisplayValue { get; }

    PhysicalValue FrequencyMaxFullDisplayValue { get; }

    PhysicalValue FrequencyMinFullDisplayValue { get; }

    /// <summary>
    /// The frequency quantity depends on the sampling mode passed in.
    /// </summary>
    PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode);

    /// <summary>
    /// These five members are declared with new, so any same-named members of the base interfaces
    /// are hidden when the entity is accessed through this interface.
    /// </summary>
    new Rectifier PhasePreferredRectifier { get; }

    new Rectifier PhaseMeasuredDataRectifier { get; }

    new PhysicalValue PhaseMaxFullDisplayValue { get; }

    new PhysicalValue PhaseMinFullDisplayValue { get; }

    new bool HasPhase { get; }

    string WindowTypeInfo { get; }
}
