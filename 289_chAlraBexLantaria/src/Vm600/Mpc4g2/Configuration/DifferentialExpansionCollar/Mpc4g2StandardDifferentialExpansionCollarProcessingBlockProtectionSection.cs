/*
 * Provides the protection section for the standard differential expansion collar block and adds no
 * persisted properties. The PersistanceDefinition chains to the base section's definition and
 * rebuilds instances from a Guid. IsInvolvedInDevice restricts it to the standard device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionCollar
{
	[LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2StandardDifferentialExpansionCollarProcessingBlockProtectionSection : Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection
	{
		/// <summary>
		/// The factory lambda may call the private Guid constructor because it is declared inside
		/// this class.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionCollarProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionCollarProcessingBlockProtectionSection>(nameof(Mpc4g2StandardDifferentialExpansionCollarProcessingBlockProtectionSection), new IPropertyDefinition<Mpc4g2StandardDifferentialExpansionCollarProcessingBlockProtectionSection>[0], (Guid id) => new Mpc4g2StandardDifferentialExpansionCollarProcessingBlockProtectionSection(id), Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => Mpc4g2StandardDifferentialExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition;

		/// <summary>
		/// The standard collar block calls this when it creates its default section.
		/// </summary>
		public Mpc4g2StandardDifferentialExpansionCollarProcessingBlockProtectionSection()
		{
		}

		/// <summary>
		/// Private, so outside code gets an id-based instance only through PersistanceDefinition's
		/// factory.
		/// </summary>
		private Mpc4g2StandardDifferentialExpansionCollarProcessingBlockProtectionSection(Guid id)
			: base(id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Returns true only if the standard device type is among devices, and false when none
			// are passed.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
