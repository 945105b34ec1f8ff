/*
 * Defines the protection section that belongs to the Standard dual rotor expansion collar block.
 * It disables the initial-gaps range consistency flag and adds no persisted properties to the
 * parent definition. It reports involvement only for the Standard device type. Unlike the SIL
 * section, its public constructor accepts only the Standard block type, so it cannot be attached
 * to another variant through that constructor.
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
	public class Mpc4g2StandardDualRotorExpansionCollarProcessingBlockProtectionSection : Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection
	{
		/// <summary>
		/// Adds no properties beyond the parent definition. Stored instances are rebuilt through
		/// the protected Guid constructor, which is reachable from this lambda.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualRotorExpansionCollarProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualRotorExpansionCollarProcessingBlockProtectionSection>("Mpc4g2StandardDualRotorExpansionCollarProcessingBlockProtectionSection", new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StandardDualRotorExpansionCollarProcessingBlockProtectionSection>[0], (Guid id) => new Mpc4g2StandardDualRotorExpansionCollarProcessingBlockProtectionSection(id), Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition, null);

		/// <summary>
		/// Always false here, so base behaviour controlled by this flag is switched off for the
		/// section.
		/// </summary>
		protected override bool ApplyInitialGapsRangeConsistencyChecks => false;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Narrower than the base parameter type: only a Standard dual rotor expansion collar block
		/// compiles here.
		/// </summary>
		public Mpc4g2StandardDualRotorExpansionCollarProcessingBlockProtectionSection(Mpc4g2StandardDualRotorExpansionCollarProcessingBlock processingBlock)
			: base(processingBlock)
		{
		}

		/// <summary>
		/// Protected, so reconstruction from an id goes through the persistence definition.
		/// </summary>
		protected Mpc4g2StandardDualRotorExpansionCollarProcessingBlockProtectionSection(Guid id)
			: base(id)
		{
		}

		public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
		{
			// True only if the Standard device type is among the given devices.
			return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
