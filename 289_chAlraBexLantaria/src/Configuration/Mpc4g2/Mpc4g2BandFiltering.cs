/*
 * Holds fixed band-filtering values as static PhysicalValue fields: a default slope, lists of
 * allowed choices, and inclusive minimum and maximum limits, none of which change at run time.
 */
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public static class Mpc4g2BandFiltering
	{
		#region Default values - Constant

		/// <summary>
		/// Equals MinInclusiveTransitionBandwidthSlope (24 dB/octave), so the default sits at the
		/// lowest end of the allowed slope range.
		/// </summary>
		internal static readonly PhysicalValue DefaultFilterSlope = new PhysicalValue(24, SystemUnitsProvider.Units.DecibelPerOctave);

		#endregion

		#region Possible values - ReadOnly

		public new static readonly PhysicalValue[] PossibleCutOffFrequencyAttenuation = { new PhysicalValue(0.1F, SystemUnitsProvider.Units.Decibel), new PhysicalValue(3.0F, SystemUnitsProvider.Units.Decibel) };
		
		/// <summary>
		/// The first entry is null, so code that reads this array must handle a null choice next to
		/// 50 and 60 Hz.
		/// </summary>
		public new static readonly PhysicalValue[] PossibleNotchFrequencies = { null, new PhysicalValue(50, SystemUnitsProvider.Units.Hertz), new PhysicalValue(60, SystemUnitsProvider.Units.Hertz) };
		
		/// <summary>
		/// Ordered from highest to lowest, each entry is half the previous one: halving 20 kHz
		/// seven times gives 156.25 Hz; units switch from kilohertz to hertz at 625 Hz.
		/// </summary>
		public static readonly PhysicalValue[] MonitoringBandwidthPossibleFrequencies = new[]
			{
				new PhysicalValue(20F, SystemUnitsProvider.Units.Kilohertz),
				new PhysicalValue(10F, SystemUnitsProvider.Units.Kilohertz),
				new PhysicalValue(5F, SystemUnitsProvider.Units.Kilohertz),
				new PhysicalValue(2.5F, SystemUnitsProvider.Units.Kilohertz),
				new PhysicalValue(1.25F, SystemUnitsProvider.Units.Kilohertz),
				new PhysicalValue(625.0F, SystemUnitsProvider.Units.Hertz),
				new PhysicalValue(312.5F, SystemUnitsProvider.Units.Hertz),
				new PhysicalValue(156.25F, SystemUnitsProvider.Units.Hertz)
			};

		#endregion

		#region Limits - ReadOnly

		public static readonly PhysicalValue MaxInclusiveLowPassCutOffFrequency = new PhysicalValue(20F, SystemUnitsProvider.Units.Kilohertz);
		public static readonly PhysicalValue MinInclusiveLowPassCutOffFrequency = new PhysicalValue(10, SystemUnitsProvider.Units.Hertz);
		/// <summary>
		/// This inclusive 5 to 15 Hz range reaches below MinInclusiveLowPassCutOffFrequency, whose
		/// lower end is 10 Hz.
		/// </summary>
		public static readonly PhysicalValue MaxInclusiveEccentricityLowPassCutOffFrequency = new PhysicalValue(15, SystemUnitsProvider.Units.Hertz);
		public static readonly PhysicalValue MinInclusiveEccentricityLowPassCutOffFrequency = new PhysicalValue(5, SystemUnitsProvider.Units.Hertz);

		/// <summary>
		/// Both ends are inclusive, so 0.25 Hz and 15000 Hz are themselves allowed.
		/// </summary>
		public static readonly PhysicalValue MaxInclusiveHighPassCutOffFrequency = new PhysicalValue(15000, SystemUnitsProvider.Units.Hertz);
		public static readonly PhysicalValue MinInclusiveHighPassCutOffFrequency = new PhysicalValue(0.25F, SystemUnitsProvider.Units.Hertz);

		public static readonly PhysicalValue MaxInclusiveTransitionBandwidthSlope = new PhysicalValue(120, SystemUnitsProvider.Units.DecibelPerOctave);
		public static readonly PhysicalValue MinInclusiveTransitionBandwidthSlope = new PhysicalValue(24, SystemUnitsProvider.Units.DecibelPerOctave);

		#endregion
	}
}
