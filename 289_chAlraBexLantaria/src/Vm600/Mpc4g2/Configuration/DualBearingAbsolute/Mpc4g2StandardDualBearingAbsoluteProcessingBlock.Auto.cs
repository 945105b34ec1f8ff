/*
 * Defines the standard-device variant of the dual bearing-absolute processing block, which owns a
 * protection section and a monitoring section. Both sections are stored through GetValue and
 * SetValue under the keys "Protection" and "Monitoring". The persistence definition lists them as
 * object properties whose getter and setter lambdas reach those same properties, so saving and
 * restoring a block carries both sections. The sensor-family constructor creates only the
 * protection section, and SetProtectionSection lets callers swap it for another section of the
 * standard type.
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
	[LocalizedDisplayName(typeof(global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "DualBearingAbsoluteProcessingBlock_Name")]
	public class Mpc4g2StandardDualBearingAbsoluteProcessingBlock : global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualBearingAbsoluteProcessingBlock
	{			
		/// <summary>
		/// Each ObjectDefinition pairs a key with a getter and a setter lambda, and the keys match
		/// the strings used by the properties below. The Protection setter lambda can reach the
		/// private setter because it is written inside this class.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2StandardDualBearingAbsoluteProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDualBearingAbsoluteProcessingBlock>(
			"Mpc4g2StandardDualBearingAbsoluteProcessingBlock",
			new IPropertyDefinition<Mpc4g2StandardDualBearingAbsoluteProcessingBlock>[]{
				new ObjectDefinition<
					Mpc4g2StandardDualBearingAbsoluteProcessingBlock, 
					Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection
				>(
					"Protection",
					processingBlock => processingBlock.Protection,
					(processingBlock, protection) => processingBlock.Protection = protection,
					true),
				new ObjectDefinition<
					Mpc4g2StandardDualBearingAbsoluteProcessingBlock, 
					Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection
				>(
					"Monitoring",
					processingBlock => processingBlock.Monitoring,
					(processingBlock, monitoring) => processingBlock.Monitoring = monitoring,
					true)
			},
			id => new Mpc4g2StandardDualBearingAbsoluteProcessingBlock(id),
			global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2DualBearingAbsoluteProcessingBlock.PersistanceDefinition);

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}

		public Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection Protection
		{
			get 
			{
				return GetValue<Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection>("Protection");
			}
			private set
			{
				SetValue<Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection>(value, "Protection");
			}
		}

		public Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection Monitoring
		{
			get 
			{
				return GetValue<Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection>("Monitoring");
			}
			// Unlike Protection, this setter is public, so any caller can replace the monitoring
			// section.
			set
			{
				SetValue<Mpc4g2StandardDualBearingAbsoluteProcessingBlockMonitoringSection>(value, "Monitoring");
			}
		}

		public Mpc4g2StandardDualBearingAbsoluteProcessingBlock(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.SensorFamily sensorFamily)
			: base(sensorFamily)
		{
			// Only the protection section is created here; Monitoring is left for a caller or for
			// restored data to set.
			Protection = new Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection();
		}

		public Mpc4g2StandardDualBearingAbsoluteProcessingBlock (System.Guid id) : base (id)
		{
		}

		public override void SetProtectionSection (global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.IMpc4g2ProtectionConfigurationSection protectionSection)
		{
			// The as cast turns both a null argument and a section of any other type into null, so
			// either case ends in the ArgumentException below. A subclass of the standard section
			// passes the check.
			Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection standardProtectionSection = protectionSection as Mpc4g2StandardDualBearingAbsoluteProcessingBlockProtectionSection;

			if (standardProtectionSection == null)
			{
				throw new ArgumentException("type not valid");
			}

			Protection = standardProtectionSection;
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}
}
