using ch.AlraBex.Lantaria.Common.Configuration.Protection;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	/// <summary>
	/// An MPC4g2 owner of a protection spectrum, after its monitoring sibling: its spectrum, sampling
	/// and protection frequency span.
	/// </summary>
	public interface IMpc4g2ProtectionSpectrumDataEntityOwner : IMpc4g2SpectrumDataEntityOwner, IProtectionSpectrumDataEntityOwner
	{
		IMpc4g2SpectrumDataEntity Spectrum { get; }
	}
}
