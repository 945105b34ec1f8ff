/*
 * Extends the standard waveform entity with a pole count and a rotation direction, both read-only.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface IRotorDataEntity : IStandardWaveformDataEntity
{
    int PoleCount { get; }

    RotationDirection NumerotationDirection { get; }
}
