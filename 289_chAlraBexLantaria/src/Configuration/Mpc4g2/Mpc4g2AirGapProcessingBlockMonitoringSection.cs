/*
 * Defines the monitoring section of an air-gap processing block, storing a HydroProbe as its one
 * added persisted property. Point count and bandwidth come from that probe. Every data entity's
 * default quantity is Airgap. Full-scale display values come from the input channel when it is
 * dynamic, with a fixed integration count of 0 and a 0 high-pass cut-off. Validation adds one
 * activation-error rule requiring the speed reference to be active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2AirGapProcessingBlockMonitoringSection : Mpc4g2HydroDeviceProcessingBlockMonitoringSection
{
	/// <summary>
	/// Probe is the only property added here; all other persisted values come from the hydro device
	/// monitoring definition passed as parent.
	/// </summary>
	public static readonly PersistedElementDefinition<Mpc4g2AirGapProcessingBlockMonitoringSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2AirGapProcessingBlockMonitoringSection>("Mpc4g2AirGapProcessingBlockMonitoringSection", new IPropertyDefinition<Mpc4g2AirGapProcessingBlockMonitoringSection>[1]
	{
		new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<Mpc4g2AirGapProcessingBlockMonitoringSection, HydroProbe>("Probe", (Mpc4g2AirGapProcessingBlockMonitoringSection pb) => pb.Probe, delegate(Mpc4g2AirGapProcessingBlockMonitoringSection pb, HydroProbe hydroProbe)
		{
			pb.Probe = hydroProbe;
		}, false)
	}, Mpc4g2HydroDeviceProcessingBlockMonitoringSection.PersistanceDefinition);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public HydroProbe Probe
	{
		get
		{
			return GetValue<HydroProbe>("Probe");
		}
		set
		{
			SetValue(value, "Probe");
		}
	}

	/// <summary>
	/// Follows probe, hydro layer, then that layer's processing block with no null checks, so each
	/// link must be set.
	/// </summary>
	public PhysicalValue Bandwidth => Probe.HydroLayer.ProcessingBlock.Bandwidth;

	/// <summary>
	/// Fixed at 0 and passed as the integration count to both display-range calculations below.
	/// </summary>
	public int IntegrationCount => 0;

	/// <summary>
	/// Null when StaticDataEntities is null; otherwise keeps only the Mpc4g2 static data entities.
	/// </summary>
	public override IEnumerable<IMpc4g2StaticDataEntity> Mpc4g2StaticDataEntities => StaticDataEntities?.OfType<IMpc4g2StaticDataEntity>();

	/// <summary>
	/// Needs Probe to be set, since it is read without a null check.
	/// </summary>
	public override int PointCount => Probe.PointCount;

	public override PhysicalQuantity PhysicalQuantity => ProcessingBlock?.InputChannel?.PhysicalQuantity;

	/// <summary>
	/// A new zero value in the Airgap default unit is built on each read and passed as the cut-off
	/// to the display-range calls.
	/// </summary>
	public override PhysicalValue HighPassCutOffFrequency => new PhysicalValue(0f, PhysicalQuantities.Airgap.DefaultUnit, true);

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AirGapProcessingBlockMonitoringSection;

	protected Mpc4g2AirGapProcessingBlockMonitoringSection()
	{
	}

	protected Mpc4g2AirGapProcessingBlockMonitoringSection(Guid id)
		: base(id)
	{
	}

	public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity)
	{
		// Ignores both arguments, so every dimension and data entity defaults to Airgap.
		return PhysicalQuantities.Airgap;
	}

	/// <summary>
	/// Intentionally adds nothing, so callers get back the list they passed in, unchanged.
	/// </summary>
	public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
	{
	}

	public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		// Returns null when the input channel is missing or not dynamic; dataEntity is not used in
		// either case.
		if (!(InputChannel is IDynamicInputChannel inputChannel))
		{
			return null;
		}
		return inputChannel.GetMaxFullDisplayValue(IntegrationCount, HighPassCutOffFrequency, useAcMeasurementRange, convertToEngineeringUnit);
	}

	public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		// Same null rule as the maximum; only the rectifier is passed on in addition.
		if (!(InputChannel is IDynamicInputChannel inputChannel))
		{
			return null;
		}
		return inputChannel.GetMinFullDisplayValue(IntegrationCount, HighPassCutOffFrequency, rectifier, useAcMeasurementRange, convertToEngineeringUnit);
	}

	public override ValidationRuleSet GetValidationRules()
	{
		ValidationRuleSet validationRules = base.GetValidationRules();
		// The last lambda applies the rule only when a speed reference exists, so the activity
		// check never sees null. An inactive reference gives an activation error with the
		// localized message.
		return new ValidationRuleSet(GetType(), new List<IValidationRule>
		{
			new PredicateValidationRule<Mpc4g2AirGapProcessingBlockMonitoringSection, IMpc4g2ScalarDataEntity>(ValidationResultLevel.ActivationError, (Mpc4g2AirGapProcessingBlockMonitoringSection pbms) => pbms.SpeedReference, (Mpc4g2AirGapProcessingBlockMonitoringSection _, IMpc4g2ScalarDataEntity speedReference) => speedReference.IsActive, (Mpc4g2AirGapProcessingBlockMonitoringSection _) => global::ch.AlraBex.Lantaria.Localization.Packages.Hydro.HydroProcessingBlock.SpeedReferenceMustBeEnable, (Mpc4g2AirGapProcessingBlockMonitoringSection pbms) => pbms.SpeedReference != null)
		}, validationRules);
	}
}
