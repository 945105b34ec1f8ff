/*
 * Provides the protection section for the standard delta quasi-static temperature block and adds
 * no settings of its own. Its PersistanceDefinition lists zero properties, builds instances from a
 * Guid, and chains to the base section's definition. IsInvolvedInDevice counts it as relevant only
 * for the standard device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DeltaQuasiStaticTemperature
{
	[LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection : Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection
	{
		/// <summary>
		/// The empty property array means this type adds no persisted properties. The lambda
		/// rebuilds an instance from its Guid.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection>(nameof(Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection), new IPropertyDefinition<Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection>[0], (Guid id) => new Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection(id), Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection.PersistanceDefinition;

		/// <summary>
		/// The standard block's parameterless constructor uses this to create a fresh section.
		/// </summary>
		public Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection()
		{
		}

		public Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection(Guid id)
			: base(id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// True only when the standard device type is among devices, and false for an empty
			// argument list.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
