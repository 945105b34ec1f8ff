/*
 * Combines a spectrum entity with a dual-channel entity, and adds one read-only spectrum entity
 * for each axis, X and Y.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface IFullSpectrumDataEntity : ISpectrumDataEntity, IDualChannelDataEntity
{
    ISpectrumDataEntity XSpectrum { get; }

    ISpectrumDataEntity YSpectrum { get; }
}
