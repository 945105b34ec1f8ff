/*
 * Defines standard-device variants of a dual mathematical function processing block and its
 * protection section. The block keeps its protection section in a keyed value store through
 * GetValue and SetValue under "ProtectionSection". Its persisted definition declares one object
 * property under the same key, so saving and loading go through the Protection getter and setter.
 * The public block constructor creates a fresh section, while the Guid constructor leaves it for
 * the persistence setter or SetProtectionSection to supply. SetProtectionSection accepts only this
 * standard section type.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualMathematicalFunction
{
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection : ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection
	{
		/// <summary>
		/// Set once in the static constructor and returned by ElementDefinition.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection> PersistanceDefinition;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Parameterless, unlike the collar section, because this section is created without a
		/// reference to its block.
		/// </summary>
		public Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection()
		{
		}

		/// <summary>
		/// Only the factory lambda in the static constructor calls this, to restore a section under
		/// a stored Guid.
		/// </summary>
		protected Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Returns true only when the standard device type appears in the arguments. An empty array
		/// gives false, and a null array makes the List constructor throw.
		/// </summary>
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}

		static Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection()
		{
			// The element is named "Protection" and has no properties of its own. The last
			// argument links it to the base section definition.
			PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection>("Protection", new IPropertyDefinition<Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection>[0], (Guid id) => new Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection(id), Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection.PersistanceDefinition);
		}
	}
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "DualMathematicalFunctionProcessingBlock_Name")]
	public class Mpc4g2StandardDualMathematicalFunctionProcessingBlock : ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualMathematicalFunctionProcessingBlock
	{
		/// <summary>
		/// Assigned in the static constructor and returned by ElementDefinition.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualMathematicalFunctionProcessingBlock> PersistanceDefinition;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Backed by the keyed store rather than a field. The key "ProtectionSection" must match
		/// the property name in the static constructor for persistence to read and write the same
		/// slot.
		/// </summary>
		public Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection Protection
		{
			get
			{
				return GetValue<Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection>("ProtectionSection");
			}
			// Private, so outside code changes the section only through SetProtectionSection,
			// which checks the type first.
			private set
			{
				SetValue(value, "ProtectionSection");
			}
		}

		/// <summary>
		/// Creates a default protection section for a newly configured block.
		/// </summary>
		public Mpc4g2StandardDualMathematicalFunctionProcessingBlock()
		{
			Protection = new Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection();
		}

		/// <summary>
		/// Used by the persistence factory. Protection is not assigned here.
		/// </summary>
		public Mpc4g2StandardDualMathematicalFunctionProcessingBlock(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Overrides the base setter that takes the interface type, and narrows it to this block's
		/// own section type.
		/// </summary>
		public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
		{
			// A null argument also fails the `is` pattern, so null throws the same
			// ArgumentException as a wrong type.
			if (!(protectionSection is Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection protection))
			{
				throw new ArgumentException("Mpc4g2StandardDualMathematicalFunctionProcessingBlock.SetProtectionSection : Invalid parameter type.");
			}
			Protection = protection;
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}

		static Mpc4g2StandardDualMathematicalFunctionProcessingBlock()
		{
			// The same name is passed to the persisted definition below.
			string elementName = "DualMathematicalFunctionProcessingBlock";
			// One entry, for the protection section. storePersistedIdAsPrimaryKey is set to true
			// for it.
			IPropertyDefinition<Mpc4g2StandardDualMathematicalFunctionProcessingBlock>[] properties = new IPropertyDefinition<Mpc4g2StandardDualMathematicalFunctionProcessingBlock>[1]
			{
				new ObjectDefinition<Mpc4g2StandardDualMathematicalFunctionProcessingBlock, Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection>("ProtectionSection", (Mpc4g2StandardDualMathematicalFunctionProcessingBlock processingBlock) => processingBlock.Protection, delegate(Mpc4g2StandardDualMathematicalFunctionProcessingBlock processingBlock, Mpc4g2StandardDualMathematicalFunctionProcessingBlockProtectionSection protection)
				{
					// Writes through the private setter, which the lambda can reach because it is
					// declared inside the class.
					processingBlock.Protection = protection;
				}, storePersistedIdAsPrimaryKey: true)
			};
			// The last argument chains to the base block's definition, so this subtype's
			// definition is linked to it.
			PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualMathematicalFunctionProcessingBlock>(elementName, properties, (Guid id) => new Mpc4g2StandardDualMathematicalFunctionProcessingBlock(id), Mpc4g2DualMathematicalFunctionProcessingBlock.PersistanceDefinition);
		}
	}
}
