/*
 * Defines the protection section that belongs to the SIL dual rotor expansion collar block. It
 * differs from its base in three ways: it forces the initial-gaps range consistency flag to false,
 * it registers its own persistence definition with no added properties, and it restricts device
 * involvement to the SIL device type. New sections are built from a block, and stored ones are
 * rebuilt from a Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualRotorExpansionCollar
{
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2SilDualRotorExpansionCollarProcessingBlockProtectionSection : Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection
	{
		/// <summary>
		/// The empty property array means all persisted values come from the parent definition. The
		/// lambda can call the protected Guid constructor because it is declared inside the class.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2SilDualRotorExpansionCollarProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDualRotorExpansionCollarProcessingBlockProtectionSection>("Mpc4g2SilDualRotorExpansionCollarProcessingBlockProtectionSection", new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2SilDualRotorExpansionCollarProcessingBlockProtectionSection>[0], (Guid id) => new Mpc4g2SilDualRotorExpansionCollarProcessingBlockProtectionSection(id), Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition, null);

		/// <summary>
		/// Fixed at false for every instance, so base logic gated on this flag never takes its
		/// enabled path for this section.
		/// </summary>
		protected override bool ApplyInitialGapsRangeConsistencyChecks => false;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// The parameter is typed as the base block, so any dual rotor expansion collar block is
		/// accepted here, not only the SIL one.
		/// </summary>
		public Mpc4g2SilDualRotorExpansionCollarProcessingBlockProtectionSection(Mpc4g2DualRotorExpansionCollarProcessingBlock processingBlock)
			: base(processingBlock)
		{
		}

		/// <summary>
		/// Protected, so outside code reaches it only through the persistence definition's factory
		/// lambda.
		/// </summary>
		protected Mpc4g2SilDualRotorExpansionCollarProcessingBlockProtectionSection(Guid id)
			: base(id)
		{
		}

		public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
		{
			// Returns true only when the SIL device type is among the arguments. No arguments
			// gives false.
			return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
	}
}
