/*
 * Supplies, for Mpc4g2 devices, the sets of rectifiers available to each frequency-domain
 * calculation method. IsApplicable lets a caller choose this provider by device type.
 * GetRectifiers then searches an instance-owned table, in list order, for the first entry that
 * accepts the given parameters, and GetHarmonicsRectifiers fetches the single GsiBandRmsAC entry.
 */
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	using System.Collections.Generic;
	using System.Linq;
	using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
	using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
	using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;


	public class Mpc4g2FrequencyDomainMeasurementQualifiersProvider : IFrequencyDomainMeasurementQualifiersProvider
	{
		/// <summary>
		/// This is a pure type test; a null device yields false, because the is operator rejects
		/// null.
		/// </summary>
		public bool IsApplicable(IDevice device)
		{
			return device is IMpc4g2Device;
		}

	/// <summary>
	/// Returns the first table entry, in declaration order, whose IsApplicable accepts the
	/// parameters, so when several entries would match, the earlier one wins. Returns null when no
	/// entry accepts them.
	/// </summary>
	public FrequencyDomainMeasurementQualifiers GetRectifiers(FrequencyDomainParameters parameters)
	{
		return _measurementQualifiers.FirstOrDefault(mq => mq.IsApplicable(parameters));
	}

	/// <summary>
	/// Single throws InvalidOperationException unless exactly one entry uses GsiBandRmsAC. The
	/// table holds exactly one, so adding a second GsiBandRmsAC entry would make this call throw.
	/// </summary>
	public FrequencyDomainMeasurementQualifiers GetHarmonicsRectifiers()
	{
		return _measurementQualifiers.Single(mq => mq.CalculationMethod.Equals(FrequencyDomainCalculationMethod.GsiBandRmsAC));
	}

	/// <summary>
	/// Declared after the methods, but initialized in the constructor before any instance method
	/// can run. GsiLinePeakAC appears twice: with the boolean argument false it offers Rms, Peak,
	/// PeakPeak and Average, and with true it offers Rms only. AxialAGap offers the same four for
	/// both values, AbsoluteLinePeak has only a false entry, and GsiBandRmsAC uses the BandRms
	/// rectifiers Rms, ScaledPeak and ScaledPeakPeak.
	/// </summary>
	private readonly List<FrequencyDomainMeasurementQualifiers> _measurementQualifiers = new List<FrequencyDomainMeasurementQualifiers>
												 {
													 new FrequencyDomainMeasurementQualifiers(FrequencyDomainCalculationMethod.GsiLinePeakAC, false, new List<Rectifier>
																																 {
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.Rms,
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.Peak,
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak,
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.Average
																																 }),
													 new FrequencyDomainMeasurementQualifiers(FrequencyDomainCalculationMethod.GsiLinePeakAC, true, new List<Rectifier>
																																 {
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.Rms
																																 }),
													 new FrequencyDomainMeasurementQualifiers(FrequencyDomainCalculationMethod.AxialAGap, false, new List<Rectifier>
																																 {
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.Rms,
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.Peak,
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak,
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.Average
																																 }),
													 new FrequencyDomainMeasurementQualifiers(FrequencyDomainCalculationMethod.AxialAGap, true, new List<Rectifier>
																																 {
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.Rms,
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.Peak,
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak,
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.Average
																																 }),
													 new FrequencyDomainMeasurementQualifiers(FrequencyDomainCalculationMethod.AbsoluteLinePeak, false, new List<Rectifier>
																																 {
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.Rms,
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.Peak,
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak,
																																 SystemRectifierProvider.FrequencyDomain.LinePeak.Average
																																 }),
													 new FrequencyDomainMeasurementQualifiers(FrequencyDomainCalculationMethod.GsiBandRmsAC, false, new List<Rectifier>
																																 {
																															  	  SystemRectifierProvider.FrequencyDomain.BandRms.Rms,
																																  SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak,
																																  SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak
																																 })

												 };


	}
}
