/*
 * Models the standard-device variant of the delta quasi-static temperature processing block, which
 * holds one Protection section under the key "Protection". The static PersistanceDefinition lists
 * that section as its only property, supplies a factory that builds a block from a Guid, and
 * chains to the base block's definition; ElementDefinition returns it for each instance.
 * SetProtectionSection accepts only the matching standard section type, and IsInvolvedInDevice
 * ties the block to the standard device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DeltaQuasiStaticTemperature
{
	[LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), "DeltaQuasiStaticTemperatureProcessingBlock_Name")]
	public class Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock : Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock
	{
		/// <summary>
		/// Declares one property, "Protection", read and written through the two delegates and
		/// marked readOnly. The Guid lambda and the base PersistanceDefinition follow the property
		/// array.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock>(nameof(Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock), new IPropertyDefinition<Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock>[1]
		{
		new ObjectDefinition<Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock, Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection>("Protection", (Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock processingBlock) => processingBlock.Protection, delegate(Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock processingBlock, Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection protection)
		{
			processingBlock.Protection = protection;
		}, readOnly: true)
	}, (Guid id) => new Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock(id), Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock.PersistanceDefinition;

		public Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection Protection
		{
			get
			{
				// Reads with the same "Protection" key that the setter writes and that
				// PersistanceDefinition names.
				return GetValue<Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection>("Protection");
			}
			private set
			{
				SetValue(value, "Protection");
			}
		}

		public Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock()
		{
			// Only this constructor creates a section. The Guid constructor, which the persistence
			// factory calls, assigns none itself.
			Protection = new Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection();
		}

		public Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
		{
			// The type pattern fails for null as well as for any other section type, so both cases
			// throw ArgumentException.
			if (!(protectionSection is Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlockProtectionSection protection))
			{
				throw new ArgumentException("protectionSection");
			}
			Protection = protection;
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Copies devices into a list and tests membership, so a call with no arguments returns
			// false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
