/*
 * Holds the settings for a harmonics-based frequency-domain calculation: main frequency, side-band
 * spacing, side-band count and harmonic count. Each setting is read and written through the base
 * class's GetValue and SetValue, keyed by property name. The public constructor fills in defaults.
 * The persistence factory instead uses the private constructor, then restores the four listed
 * properties.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters
{
	public class FrequencyDomainHarmonicsParameters : FrequencyDomainParameters
	{
		public override IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}
		public PhysicalValue MainFrequency
		{
			get => GetValue<PhysicalValue>(nameof(MainFrequency));
			set => SetValue<PhysicalValue>(value, nameof(MainFrequency));
		}
		public PhysicalValue SideBandsAt
		{
			get => GetValue<PhysicalValue>(nameof(SideBandsAt));
			set => SetValue<PhysicalValue>(value, nameof(SideBandsAt));
		}
		public int SideBands
		{
			get => GetValue<int>(nameof(SideBands));
			set => SetValue<int>(value, nameof(SideBands));
		}
		public int Harmonics
		{
			get => GetValue<int>(nameof(Harmonics));
			set => SetValue<int>(value, nameof(Harmonics));
		}
		/// <summary>
		/// Builds a new array on every access, so a caller that changes it does not affect other
		/// callers.
		/// </summary>
		public static Unit[] SupportedFrequencyUnit => new[]
		{
			SystemUnitsProvider.Units.Hertz,
			SystemUnitsProvider.Units.Orders
		};
		/// <summary>
		/// Leaves all values unset because the persistence factory creates instances through it and
		/// then assigns the stored values.
		/// </summary>
		private FrequencyDomainHarmonicsParameters()
		{
		}
		/// <summary>
		/// The base receives the Harmonics calculation method and the given rectifier before the
		/// defaults are applied.
		/// </summary>
		public FrequencyDomainHarmonicsParameters(Rectifier rectifier)
			: base(FrequencyDomainCalculationMethod.Harmonics, rectifier)
		{
			SetDefaultValues();
		}
		/// <summary>
		/// Defaults are a main frequency and side-band spacing of 1 order, 3 harmonics, 0 side
		/// bands and the band RMS rectifier.
		/// </summary>
		private void SetDefaultValues()
		{
			MainFrequency = new PhysicalValue(1f, SystemUnitsProvider.Units.Orders, true);
			SideBandsAt = new PhysicalValue(1f, SystemUnitsProvider.Units.Orders, true);
			Rectifier = SystemRectifierProvider.FrequencyDomain.BandRms.Rms;
			Harmonics = 3;
			SideBands = 0;
		}
		/// <summary>
		/// Persists the four settings by name and chains to the FrequencyDomainParameters
		/// definition for the inherited state.
		/// </summary>
		public static readonly PersistedElementDefinition<FrequencyDomainHarmonicsParameters> PersistanceDefinition = new PersistedElementDefinition<FrequencyDomainHarmonicsParameters>("FrequencyDomainHarmonicsParameters", new IPropertyDefinition<FrequencyDomainHarmonicsParameters>[]
		{
			new ObjectDefinition<FrequencyDomainHarmonicsParameters, PhysicalValue>("MainFrequency", n => n.MainFrequency, (n, v) => n.MainFrequency = v, true),
			new ObjectDefinition<FrequencyDomainHarmonicsParameters, PhysicalValue>("SideBandsAt", n => n.SideBandsAt, (n, v) => n.SideBandsAt = v, true),
			new ObjectDefinition<FrequencyDomainHarmonicsParameters, int>("Harmonics", n => n.Harmonics, (n, v) => n.Harmonics = v, true),
			new ObjectDefinition<FrequencyDomainHarmonicsParameters, int>("SideBands", n => n.SideBands, (n, v) => n.SideBands = v, true)
		}, () => new FrequencyDomainHarmonicsParameters(), FrequencyDomainParameters.PersistanceDefinition, null);
	}
}
