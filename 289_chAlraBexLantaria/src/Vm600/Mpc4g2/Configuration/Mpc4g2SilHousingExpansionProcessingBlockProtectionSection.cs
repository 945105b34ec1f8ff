/*
 * Defines the SIL-device variant of the housing expansion block's protection section, adding no
 * properties and no validation beyond the base section. It registers its own persistence identity
 * chained to the base definition and reports device involvement only for the SIL device type. The
 * SIL housing expansion block creates one in its parameterless constructor.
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
    public class Mpc4g2SilHousingExpansionProcessingBlockProtectionSection : Mpc4g2HousingExpansionProcessingBlockProtectionSection
	{
		public static readonly PersistedElementDefinition<Mpc4g2SilHousingExpansionProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilHousingExpansionProcessingBlockProtectionSection>("{8FE1A6B0-93E0-448b-9348-33A519786075}", (new IPropertyDefinition<Mpc4g2SilHousingExpansionProcessingBlockProtectionSection>[0]), id => new Mpc4g2SilHousingExpansionProcessingBlockProtectionSection(id), Mpc4g2HousingExpansionProcessingBlockProtectionSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Mpc4g2SilHousingExpansionProcessingBlockProtectionSection()
        {
        }

		/// <summary>
		/// The constructor is protected, yet the persistence factory lambda inside this class can
		/// still call it to rebuild a section from its stored id.
		/// </summary>
		protected Mpc4g2SilHousingExpansionProcessingBlockProtectionSection(Guid id) : base(id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
	}
}
