/*
 * Defines the SIL-device variant of the position block's protection section, with no extra
 * properties or rules, persisted under its own identity chained to the base definition. The SIL
 * position block assigns it as its protection on creation, and it reports involvement only for the
 * SIL device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using GlobalProvider = ch.AlraBex.Lantaria.Standard.Vm600.GlobalProvider;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
	[LocalizedDisplayName(typeof (Localization.Packages.Common.Base), "ProtectionSection")]
    public class Mpc4g2SilPositionProcessingBlockProtectionSection : Mpc4g2PositionProcessingBlockProtectionSection
	{
		public static readonly PersistedElementDefinition<Mpc4g2SilPositionProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilPositionProcessingBlockProtectionSection>("{8E862A85-72D8-4f89-AB6F-1CF64C52EBC4}", (new IPropertyDefinition<Mpc4g2SilPositionProcessingBlockProtectionSection>[0]), id => new Mpc4g2SilPositionProcessingBlockProtectionSection(id), Mpc4g2PositionProcessingBlockProtectionSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Mpc4g2SilPositionProcessingBlockProtectionSection()
		{
		}

		protected Mpc4g2SilPositionProcessingBlockProtectionSection(Guid id) : base(id)
		{
		}

		/// <summary>
		/// An empty argument list yields false. The check tests membership, so other device types
		/// passed alongside the SIL type still give true.
		/// </summary>
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
	}
}
