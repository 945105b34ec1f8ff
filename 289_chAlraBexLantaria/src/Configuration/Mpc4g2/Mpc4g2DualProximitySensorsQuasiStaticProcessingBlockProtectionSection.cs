using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection : Mpc4g2DualQuasiStaticProcessingBlockProtectionSection
{
	public new static readonly PersistedElementDefinition<Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection>(nameof(Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection), new IPropertyDefinition<Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection>[]
	{
		new ObjectDefinition<Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection, PhysicalValue>(nameof(InitialGap1), s => s.InitialGap1, (s, v) => s.InitialGap1 = v),
		new ObjectDefinition<Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection, PhysicalValue>(nameof(InitialGap2), s => s.InitialGap2, (s, v) => s.InitialGap2 = v),
		new ObjectDefinition<Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection, bool>(nameof(RangeInverted), s => s.RangeInverted, (s, v) => s.RangeInverted = v)
	}, Mpc4g2DualQuasiStaticProcessingBlockProtectionSection.PersistanceDefinition);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection;

	[LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.InitialGap1))]
	public PhysicalValue InitialGap1
	{
		get => GetValue<PhysicalValue>(nameof(InitialGap1));
		set => SetValue(value, nameof(InitialGap1));
	}

	[LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.InitialGap2))]
	public PhysicalValue InitialGap2
	{
		get => GetValue<PhysicalValue>(nameof(InitialGap2));
		set => SetValue(value, nameof(InitialGap2));
	}

	[LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.RangeInverted))]
	public bool RangeInverted
	{
		get => GetValue<bool>(nameof(RangeInverted));
		set => SetValue(value, nameof(RangeInverted));
	}

	public abstract PhysicalValueRange ExpansionRange { get; }

	public DcDomainParameters DcDomainParameters1 => XProcessingBlock?.Protection?.DataEntity?.DomainParameters as DcDomainParameters;

	public DcDomainParameters DcDomainParameters2 => YProcessingBlock?.Protection?.DataEntity?.DomainParameters as DcDomainParameters;

	protected virtual bool ApplyInitialGapsRangeConsistencyChecks => true;

	protected Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection(Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock processingBlock)
	{
		Parent = processingBlock;
		Initialize();
	}

	protected Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection(Guid id)
		: base(id)
	{
	}

	protected virtual void Initialize()
	{
		RangeInverted = false;
	}

	public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		return XProcessingBlock?.Protection?.GetMaxFullDisplayValue(dataEntity, useAcMeasurementRange, convertToEngineeringUnit);
	}

	public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		return XProcessingBlock?.Protection?.GetMinFullDisplayValue(dataEntity, rectifier, useAcMeasurementRange, convertToEngineeringUnit);
	}

	public override ValidationRuleSet GetValidationRules()
	{
		ValidationRuleSet baseRuleSet = base.GetValidationRules();
		List<IValidationRule> rules = new List<IValidationRule>();
		if (ApplyInitialGapsRangeConsistencyChecks)
		{
			rules.Add(new RangeValidationRule<Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection, PhysicalValue>(ValidationResultLevel.ActivationError, s => s.InitialGap1, s => s.GetXUpperLimit().ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit), s => s.GetXLowerLimit().ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit), true, true, null, s => s.InitialGap1 != null, s => s.InitialGap1));
			rules.Add(new RangeValidationRule<Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection, PhysicalValue>(ValidationResultLevel.ActivationError, s => s.InitialGap2, s => s.GetYUpperLimit().ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit), s => s.GetYLowerLimit().ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit), true, true, null, s => s.InitialGap2 != null, s => s.InitialGap2));
		}
		return new ValidationRuleSet(GetType(), rules, baseRuleSet);
	}
}
