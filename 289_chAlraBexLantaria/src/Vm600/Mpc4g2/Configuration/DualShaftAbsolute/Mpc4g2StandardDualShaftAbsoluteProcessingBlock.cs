/*
 * Defines standard-device variants of a dual shaft absolute processing block, plus its monitoring
 * and protection sections. Each of the three types registers a persisted element definition linked
 * to its base class's definition, along with a Guid-based factory. The block stores both sections
 * in its keyed value store, under "Protection" and "Monitoring". Its definition declares two
 * object properties with those same keys. The public block constructor creates only the protection
 * section, and Monitoring is assigned through its public setter or during loading. All three types
 * report involvement only for the standard device type.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAbsolute
{
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "MonitoringSection")]
	public class Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSection : ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualShaftAbsoluteProcessingBlockMonitoringSection
	{
		/// <summary>
		/// Assigned in the static constructor and exposed through ElementDefinition.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSection> PersistanceDefinition;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Parameterless. Nothing in this class creates a monitoring section automatically.
		/// </summary>
		public Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSection()
		{
		}

		/// <summary>
		/// Public, unlike the protected Guid constructors of the protection sections in the other
		/// blocks. The persistence factory calls it.
		/// </summary>
		public Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSection(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Builds a List from the arguments and checks it for the standard device type. An empty
		/// array gives false, and a null array throws in the List constructor.
		/// </summary>
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}

		static Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSection()
		{
			// The element is named "Monitoring" and has no properties of its own. The last
			// argument links it to the base monitoring section's definition.
			PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSection>("Monitoring", new IPropertyDefinition<Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSection>[0], (Guid id) => new Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSection(id), Mpc4g2DualShaftAbsoluteProcessingBlockMonitoringSection.PersistanceDefinition);
		}
	}
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection : ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection
	{
		/// <summary>
		/// Assigned in the static constructor and returned by ElementDefinition.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection> PersistanceDefinition;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection()
		{
		}

		/// <summary>
		/// The persistence factory in the static constructor calls this to recreate a section under
		/// a stored Guid.
		/// </summary>
		public Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Uses the same device membership test as the monitoring section.
		/// </summary>
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}

		static Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection()
		{
			// The element is named "Protection" and has no properties of its own. It chains to the
			// base protection section definition.
			PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection>("Protection", new IPropertyDefinition<Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection>[0], (Guid id) => new Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection(id), Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection.PersistanceDefinition);
		}
	}
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "DualShaftAbsoluteProcessingBlock_Name")]
	public class Mpc4g2StandardDualShaftAbsoluteProcessingBlock : ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualShaftAbsoluteProcessingBlock
	{
		/// <summary>
		/// Assigned in the static constructor and returned by ElementDefinition.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualShaftAbsoluteProcessingBlock> PersistanceDefinition;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// The key here is "Protection", not the "ProtectionSection" used by the mathematical
		/// function block. It must match the property name in this class's static constructor.
		/// </summary>
		public Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection Protection
		{
			get
			{
				return GetValue<Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection>("Protection");
			}
			// Private, so callers replace the section only through SetProtectionSection, which
			// enforces the type.
			private set
			{
				SetValue(value, "Protection");
			}
		}

		/// <summary>
		/// Its setter is public, unlike Protection's, and no constructor here assigns it.
		/// </summary>
		public Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSection Monitoring
		{
			get
			{
				return GetValue<Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSection>("Monitoring");
			}
			set
			{
				SetValue(value, "Monitoring");
			}
		}

		/// <summary>
		/// The sensor family is passed to the base constructor. Only the protection section is
		/// created afterwards.
		/// </summary>
		public Mpc4g2StandardDualShaftAbsoluteProcessingBlock(SensorFamily ySensorFamily)
			: base(ySensorFamily)
		{
			Protection = new Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection();
		}

		/// <summary>
		/// Used by the persistence factory, and neither section is assigned here.
		/// </summary>
		public Mpc4g2StandardDualShaftAbsoluteProcessingBlock(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Accepts the interface type but keeps only this block's standard protection section.
		/// </summary>
		public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
		{
			// A null argument fails the `is` test as well, so it throws ArgumentException.
			if (!(protectionSection is Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection protection))
			{
				throw new ArgumentException("Mpc4g2StandardDualShaftAbsoluteProcessingBlock.SetProtectionSection : Invalid parameter type.");
			}
			Protection = protection;
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Returns true only if the standard device type is among the arguments, the same test
			// used by both sections.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}

		static Mpc4g2StandardDualShaftAbsoluteProcessingBlock()
		{
			// The same name is passed to the persisted definition below.
			string elementName = "DualShaftAbsoluteProcessingBlock";
			// Two entries, Protection then Monitoring, each with storePersistedIdAsPrimaryKey set
			// to true. Their names match the keys used by the property accessors.
			IPropertyDefinition<Mpc4g2StandardDualShaftAbsoluteProcessingBlock>[] properties = new IPropertyDefinition<Mpc4g2StandardDualShaftAbsoluteProcessingBlock>[2]
			{
				new ObjectDefinition<Mpc4g2StandardDualShaftAbsoluteProcessingBlock, Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection>("Protection", (Mpc4g2StandardDualShaftAbsoluteProcessingBlock processingBlock) => processingBlock.Protection, delegate(Mpc4g2StandardDualShaftAbsoluteProcessingBlock processingBlock, Mpc4g2StandardDualShaftAbsoluteProcessingBlockProtectionSection protection)
				{
					// Uses the private Protection setter, which this lambda can reach because it
					// is declared inside the class.
					processingBlock.Protection = protection;
				}, storePersistedIdAsPrimaryKey: true),
				new ObjectDefinition<Mpc4g2StandardDualShaftAbsoluteProcessingBlock, Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSection>("Monitoring", (Mpc4g2StandardDualShaftAbsoluteProcessingBlock processingBlock) => processingBlock.Monitoring, delegate(Mpc4g2StandardDualShaftAbsoluteProcessingBlock processingBlock, Mpc4g2StandardDualShaftAbsoluteProcessingBlockMonitoringSection monitoring)
				{
					// Goes through the public Monitoring setter, which stores the value under
					// "Monitoring".
					processingBlock.Monitoring = monitoring;
				}, storePersistedIdAsPrimaryKey: true)
			};
			// Combines the element name, both property definitions and the Guid factory, and
			// chains to the base block's definition.
			PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualShaftAbsoluteProcessingBlock>(elementName, properties, (Guid id) => new Mpc4g2StandardDualShaftAbsoluteProcessingBlock(id), Mpc4g2DualShaftAbsoluteProcessingBlock.PersistanceDefinition);
		}
	}
}
