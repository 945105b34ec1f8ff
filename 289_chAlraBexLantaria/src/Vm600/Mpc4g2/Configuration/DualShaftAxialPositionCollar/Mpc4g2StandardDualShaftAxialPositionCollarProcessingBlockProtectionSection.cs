/*
 * Defines the protection section that belongs to the Standard dual shaft axial position collar
 * block. It adds no persisted properties and no behaviour beyond restricting device involvement to
 * the Standard device type. Its parameterless constructor is the one the owning block calls. The
 * Guid constructor serves rebuilding from storage through the persistence definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionCollar
{
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlockProtectionSection : Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection
	{
		/// <summary>
		/// Parent definition supplies every persisted property. The lambda recreates sections
		/// through the public Guid constructor.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlockProtectionSection>("Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlockProtectionSection", new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlockProtectionSection>[0], (Guid id) => new Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlockProtectionSection(id), Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection.PersistanceDefinition, null);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Takes no owner reference, so nothing here links the section back to its block.
		/// </summary>
		public Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlockProtectionSection()
		{
		}

		/// <summary>
		/// Public here, unlike the expansion collar sections, whose Guid constructors are
		/// protected.
		/// </summary>
		public Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlockProtectionSection(Guid id)
			: base(id)
		{
		}

		public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
		{
			// True only when the Standard device type appears in the arguments.
			return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
