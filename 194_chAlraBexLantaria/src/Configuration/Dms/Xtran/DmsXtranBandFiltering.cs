/*
 * Holds the fixed band-filter settings as PhysicalValue constants: defaults, the allowed choices
 * for notch frequency and cut-off attenuation, and inclusive limits for the low-pass and high-pass
 * cut-offs, attenuation and slope. There are no methods, and every field is static and readonly,
 * so each value is built once, before the class is first used. The three string-parsed defaults
 * rely on PhysicalValue.Parse accepting those unit texts.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	public static class DmsXtranBandFiltering
	{
		#region Default values
		/// <summary>
		/// 16 kHz lies inside the inclusive low-pass range declared below, 10 Hz to 19 kHz.
		/// </summary>
		internal static readonly PhysicalValue DefaultLowPassFrequency = PhysicalValue.Parse("16 kHz");
		/// <summary>
		/// 2 Hz lies inside the inclusive high-pass range, 0.25 Hz to 10 kHz.
		/// </summary>
		internal static readonly PhysicalValue DefaultHighPassFrequency = PhysicalValue.Parse("2 Hz");
		/// <summary>
		/// 24 dB/Oct equals MinInclusiveTransitionBandwidthSlope, so the default slope sits exactly
		/// on the lower limit.
		/// </summary>
		internal static readonly PhysicalValue DefaultFilterSlope = PhysicalValue.Parse("24 dB/Oct");
		/// <summary>
		/// Matches the first entry of PossibleNotchFrequencies.
		/// </summary>
		internal static readonly PhysicalValue DefaultNotchFrequency = new PhysicalValue(50.0f, SystemUnitsProvider.Units.Hertz, true);
		/// <summary>
		/// Zero is given in the frequency quantity's default unit rather than a fixed unit such as
		/// Hertz.
		/// </summary>
		internal static readonly PhysicalValue DefaultFrequency = new PhysicalValue(0.0f, SystemUnitsProvider.PhysicalQuantities.Frequency.DefaultUnit, true);
		#endregion

		#region Possible values
		/// <summary>
		/// Both choices fall within the inclusive attenuation range of 0.1 to 6 dB, and the 0.1 dB
		/// choice equals its minimum.
		/// </summary>
		public static readonly PhysicalValue[] PossibleCutOffFrequencyAttenuation = new[] { new PhysicalValue(0.1f, SystemUnitsProvider.Units.Decibel, true), new PhysicalValue(3.0f, SystemUnitsProvider.Units.Decibel, true) };
		public static readonly PhysicalValue[] PossibleNotchFrequencies = new[] { new PhysicalValue(50f, SystemUnitsProvider.Units.Hertz, true), new PhysicalValue(60f, SystemUnitsProvider.Units.Hertz, true) };
		#endregion

		#region Limit values

		public static readonly PhysicalValue MaxInclusiveLowPassCutOffFrequency = new PhysicalValue(19.0f, SystemUnitsProvider.Units.Kilohertz, true);
		/// <summary>
		/// Allows 1 kHz more than the primary low-pass maximum of 19 kHz.
		/// </summary>
		public static readonly PhysicalValue MaxInclusiveSecondaryLowPassCutOffFrequency = new PhysicalValue(20.0f, SystemUnitsProvider.Units.Kilohertz, true);
		public static readonly PhysicalValue MinInclusiveLowPassCutOffFrequency = new PhysicalValue(10.0f, SystemUnitsProvider.Units.Hertz, true);

		/// <summary>
		/// The high-pass and low-pass ranges overlap between 10 Hz and 10 kHz, so these limits
		/// alone do not keep the high-pass cut-off below the low-pass one.
		/// </summary>
		public static readonly PhysicalValue MaxInclusiveHighPassCutOffFrequency = new PhysicalValue(10.0f, SystemUnitsProvider.Units.Kilohertz, true);
		public static readonly PhysicalValue MinInclusiveHighPassCutOffFrequency = new PhysicalValue(0.25f, SystemUnitsProvider.Units.Hertz, true);

		public static readonly PhysicalValue MaxInclusiveCutOffFrequencyAttenuation = new PhysicalValue(6.0f, SystemUnitsProvider.Units.Decibel, true);
		public static readonly PhysicalValue MinInclusiveCutOffFrequencyAttenuation = new PhysicalValue(0.1f, SystemUnitsProvider.Units.Decibel, true);


		/// <summary>
		/// Together with the minimum below, the slope is bounded to 24 to 60 dB/Oct inclusive.
		/// </summary>
		public static readonly PhysicalValue MaxInclusiveTransitionBandwidthSlope = new PhysicalValue(60.0f, SystemUnitsProvider.Units.DecibelPerOctave, true);
		public static readonly PhysicalValue MinInclusiveTransitionBandwidthSlope = new PhysicalValue(24.0f, SystemUnitsProvider.Units.DecibelPerOctave, true);

		#endregion
	}
}
