/*
 * Defines the SIL-device variant of the quasi-static custom block's protection section, keeping
 * every property and rule of the base section. It carries its own persistence identity linked to
 * the base definition, so the factory recreates stored sections as this type, and it limits device
 * involvement to the SIL device type. The SIL quasi-static block creates one in its parameterless
 * constructor.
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
    public class Mpc4g2SilQuasiStaticCustomProcessingBlockProtectionSection : Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection
	{
        public static readonly PersistedElementDefinition<Mpc4g2SilQuasiStaticCustomProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilQuasiStaticCustomProcessingBlockProtectionSection>("{4E1FC0FC-15B5-4e12-8976-F9D272AC6223}", (new IPropertyDefinition<Mpc4g2SilQuasiStaticCustomProcessingBlockProtectionSection>[0]), id => new Mpc4g2SilQuasiStaticCustomProcessingBlockProtectionSection(id), Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Mpc4g2SilQuasiStaticCustomProcessingBlockProtectionSection()
        {
        }

        /// <summary>
        /// Called by the persistence factory to recreate a stored section under its saved id.
        /// </summary>
        public Mpc4g2SilQuasiStaticCustomProcessingBlockProtectionSection(Guid id) : base(id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
	}
}
