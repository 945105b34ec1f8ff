/*
 * Defines the Standard-device variant of the dual shaft axial position collar block. Its
 * protection section is stored through the GetValue and SetValue property store under the key
 * "Protection" rather than in a field. The parameterless constructor creates a fresh section. The
 * Guid constructor leaves the value for persistence to supply. Device involvement is limited to
 * the Standard device type.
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
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "DualShaftAxialPositionCollarProcessingBlock_Name")]
	public class Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock : Mpc4g2DualShaftAxialPositionCollarProcessingBlock
	{
		/// <summary>
		/// The empty property array adds nothing to the parent definition. The Protection value
		/// stored under its key must therefore be covered there to survive save and load.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock>("Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock", new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock>[0], (Guid id) => new Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock(id), Mpc4g2DualShaftAxialPositionCollarProcessingBlock.PersistanceDefinition, null);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Typed access to the protection section. Getter and setter must keep using the same key,
		/// or reads would not find what was written.
		/// </summary>
		public Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlockProtectionSection Protection
		{
			get
			{
				return GetValue<Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlockProtectionSection>("Protection");
			}
			// Private setter, so only this class can replace the section after construction.
			private set
			{
				SetValue(value, "Protection");
			}
		}

		public Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock()
		{
			// The section is created without a reference to this block, unlike the expansion
			// collar blocks, whose sections receive their owner.
			Protection = new Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlockProtectionSection();
		}

		/// <summary>
		/// Sets no protection section itself.
		/// </summary>
		public Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
		{
			// Returns false for an empty argument list. A null array throws when the list is
			// built.
			return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
