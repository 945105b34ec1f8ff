/*
 * Defines the SIL-device variant of the dynamic custom processing block's monitoring section. It
 * reuses the base section's persisted data and behaviour, registers its own persistence identity,
 * and reports involvement only for the SIL device type.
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
	[LocalizedDisplayName(typeof (Localization.Packages.Common.Base), "MonitoringSection")]
	public class Mpc4g2SilDynamicCustomProcessingBlockMonitoringSection : Mpc4g2DynamicCustomProcessingBlockMonitoringSection
	{
		/// <summary>
		/// Adds no properties of its own. The base definition is passed last so inherited
		/// properties still persist, and the factory rebuilds an instance from its stored id.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2SilDynamicCustomProcessingBlockMonitoringSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDynamicCustomProcessingBlockMonitoringSection>("{2D18A471-E2C4-44c8-AD7E-E7A2B37ECBD2}", (new IPropertyDefinition<Mpc4g2SilDynamicCustomProcessingBlockMonitoringSection>[0]), id => new Mpc4g2SilDynamicCustomProcessingBlockMonitoringSection(id), Mpc4g2DynamicCustomProcessingBlockMonitoringSection.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Mpc4g2SilDynamicCustomProcessingBlockMonitoringSection(Mpc4g2DynamicCustomProcessingBlockProtectionSection protectionSection) : base(protectionSection)
		{
		}
		
		public Mpc4g2SilDynamicCustomProcessingBlockMonitoringSection(Guid id) : base(id)
		{
		}

		/// <summary>
		/// Returns true only when the SIL device type is among the arguments, and an empty argument
		/// list gives false. An explicit null array makes the List constructor throw.
		/// </summary>
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
	}
}
