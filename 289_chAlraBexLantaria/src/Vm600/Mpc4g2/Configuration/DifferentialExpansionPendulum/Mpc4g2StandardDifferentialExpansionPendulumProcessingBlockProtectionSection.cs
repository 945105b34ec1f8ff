/*
 * Provides the protection section for the standard differential expansion pendulum variant and
 * adds no persisted properties beyond the base section's. Its PersistanceDefinition chains to the
 * base definition and rebuilds instances from a Guid. Instances can also be created with no
 * arguments, and IsInvolvedInDevice ties them to the standard device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionPendulum
{
	[LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2StandardDifferentialExpansionPendulumProcessingBlockProtectionSection : Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection
	{
		/// <summary>
		/// The empty property array adds nothing to persist. The lambda calls the public Guid
		/// constructor.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlockProtectionSection>(nameof(Mpc4g2StandardDifferentialExpansionPendulumProcessingBlockProtectionSection), new IPropertyDefinition<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlockProtectionSection>[0], (Guid id) => new Mpc4g2StandardDifferentialExpansionPendulumProcessingBlockProtectionSection(id), Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => Mpc4g2StandardDifferentialExpansionPendulumProcessingBlockProtectionSection.PersistanceDefinition;

		/// <summary>
		/// Creates a section with no id passed in.
		/// </summary>
		public Mpc4g2StandardDifferentialExpansionPendulumProcessingBlockProtectionSection()
		{
		}

		/// <summary>
		/// Forwards the id to the base constructor. This is the path the persistence factory uses.
		/// </summary>
		public Mpc4g2StandardDifferentialExpansionPendulumProcessingBlockProtectionSection(Guid id)
			: base(id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Checks whether the standard device type is among devices, so a call with no
			// arguments returns false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
