/*
 * Defines the protection section that belongs to a standard dual bearing-absolute processing
 * block. Its persistence definition lists no properties, rebuilds the section from a Guid and
 * chains to the base protection section's definition. The block's sensor-family constructor
 * creates one through the parameterless constructor, and its SetProtectionSection accepts only an
 * instance of this type or a subclass.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Demodulation;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualBearingAbsolute
{
	/// <summary>
	/// GENERATED CODE
	/// </summary>
	[LocalizedDisplayName(typeof(global::ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection : global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection
	{
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection>(
			"Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection",
			new IPropertyDefinition<Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection>[]{
			},
			id => new Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection(id),
			global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}

		public Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection()
		{
		}

		/// <summary>
		/// Used by the factory lambda when a section is restored from its id; the body adds nothing
		/// to what the base Guid constructor does.
		/// </summary>
		public Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection (System.Guid id) : base (id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Returns true when the standard device type is among the arguments and false
			// otherwise, including for an empty call.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
