/*
 * Holds the ramp angle setting and validation rules for the protection section of an expansion
 * taper block that reads two proximity sensors. Activation rules require the angle and both
 * initial gaps, keep the angle in range, and bound each sensor's measured gap by X or Y limits.
 * Subclasses supply the geometry that turns an expansion range into per-axis gap limits and back.
 */
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	using System;
	using System.Collections.Generic;
	using Lantaria;
	using Lantaria.Common.Configuration;
	using Lantaria.Common.Configuration.DataEntities;
	using Lantaria.Common.Configuration.Validation;
	using Lantaria.Common.Configuration.ValidationFramework;
	using Lantaria.Common.Configuration.ValidationFramework.Rules;
	using Lantaria.Localization.Packages.Vm600;
	using Lantaria.Localization.Packages.Common;
	using Lantaria.Localization;
	using Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
	using Lantaria.Persistance;
	using Lantaria.Persistance.Definitions;
	using Base = ch.AlraBex.Lantaria.Localization.Packages.Common.Base;

	[LocalizedDisplayName(typeof(Base), nameof(Base.ProtectionSection))]
	public abstract class Mpc4g2ExpansionTaperProcessingBlockProtectionSection : Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection
	{
		#region Constants

		/// <summary>
		/// Bounds for the ramp angle range rule: an angle of 0 or 61 degrees gives an activation
		/// error.
		/// </summary>
		protected static PhysicalValue MinRampAngle { get; } = new PhysicalValue(1, SystemUnitsProvider.Units.Degree, true);
		protected static PhysicalValue MaxRampAngle { get; } = new PhysicalValue(60, SystemUnitsProvider.Units.Degree, true);

		#endregion

		#region Fields
		
		private static readonly PhysicalValue _defaultRampAngle;
		public static readonly PersistedElementDefinition<Mpc4g2ExpansionTaperProcessingBlockProtectionSection> PersistanceDefinition;

		#endregion

		#region Properties

		protected override ConfigurationNodeType NodeType
		{
			get { return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DifferentialExpansionTaperProcessingBlockProtectionSection; }
		}

		/// <summary>
		/// Stored in the base value store under its property name, so the same nameof key must be
		/// used when raising change notifications.
		/// </summary>
		[LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.RampAngle))]
		public PhysicalValue RampAngle
		{
			get { return GetValue<PhysicalValue>(nameof(RampAngle)); }
			set { SetValue(value, nameof(RampAngle)); }
		}

		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}

		#endregion

		/// <summary>
		/// Creates a section for the given processing block.
		/// </summary>
		internal Mpc4g2ExpansionTaperProcessingBlockProtectionSection(Mpc4g2ExpansionTaperProcessingBlock processingBlock)
			: base(processingBlock)
		{
		}

		/// <summary>
		/// Creates a section with an existing identity, passed to the base.
		/// </summary>
		protected Mpc4g2ExpansionTaperProcessingBlockProtectionSection(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Builds this type's rules and chains them to the base rule set, so both sets are checked.
		/// </summary>
		public override ValidationRuleSet GetValidationRules()
		{
			var baseRuleSet = base.GetValidationRules();

			List<IValidationRule> rules = new List<IValidationRule>
			{
				new IsNotNullValidationRule<Mpc4g2ExpansionTaperProcessingBlockProtectionSection, PhysicalValue>(ValidationResultLevel.ActivationError, pb => pb.InitialGap1),
				new IsNotNullValidationRule<Mpc4g2ExpansionTaperProcessingBlockProtectionSection, PhysicalValue>(ValidationResultLevel.ActivationError, pb => pb.InitialGap2),
				new IsNotNullValidationRule<Mpc4g2ExpansionTaperProcessingBlockProtectionSection, PhysicalValue>(ValidationResultLevel.ActivationError, pb => pb.RampAngle),
				new RangeValidationRule<Mpc4g2ExpansionTaperProcessingBlockProtectionSection, PhysicalValue>(ValidationResultLevel.ActivationError, pb => pb.RampAngle, MinRampAngle, MaxRampAngle, true, true, null, pb => pb.RampAngle != null),
				new RangeValidationRule<Mpc4g2ExpansionTaperProcessingBlockProtectionSection, PhysicalValue>(
					ValidationResultLevel.ActivationError, pb => pb.DcDomainParameters1.GetGapInEngineeringUnit(), 
					p => p.GetXUpperLimit().ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit), 
					p => p.GetXLowerLimit().ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit), 
					true, 
					true, 
					null, null, 
					pb => pb.InitialGap1),
				new RangeValidationRule<Mpc4g2ExpansionTaperProcessingBlockProtectionSection, PhysicalValue>(
					ValidationResultLevel.ActivationError, pb => pb.DcDomainParameters2.GetGapInEngineeringUnit(), 
					p => p.GetYUpperLimit().ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit), 
					p => p.GetYLowerLimit().ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit), 
					true, 
					true, 
					null, null, 
					pb => pb.InitialGap2),
				new EqualsValidationRule<Mpc4g2ExpansionTaperProcessingBlockProtectionSection, PhysicalQuantity>(ValidationResultLevel.ActivationError, pb => pb.DataEntity.PhysicalQuantity, p => SystemUnitsProvider.PhysicalQuantities.Expansion)
			};

			return new ValidationRuleSet(GetType(), rules, baseRuleSet);
		}

		public override void HandleParentChainChanged()
		{
			base.HandleParentChainChanged();

			// The ramp angle depends on both sensors' parameters, so a change is announced only
			// once both are present.
			if (DcDomainParameters1 != null && DcDomainParameters2 != null)
			{
				RaisePropertyChanged(nameof(RampAngle));
			}
		}
		
		protected override void Initialize()
		{
			base.Initialize();

			// Runs after base initialization so the default angle is applied on top of the base
			// defaults.
			RampAngle = _defaultRampAngle;
		}

		/// <summary>
		/// Derives upper and lower initial gap limits for the X and Y sensors from an expansion
		/// range.
		/// </summary>
		public abstract void GetInitialGapLimits(PhysicalValueRange expansionRange, out PhysicalValue xUpperInitialGapLimit, out PhysicalValue xLowerInitialGapLimit, out PhysicalValue yUpperInitialGapLimit, out PhysicalValue yLowerInitialGapLimit);

		/// <summary>
		/// The reverse step: derives the largest expansion range the two sensors can cover from the
		/// X and Y gap limits.
		/// </summary>
		public abstract PhysicalValue ComputeMaxDualProbeExpansionRange(PhysicalValue xUpperLimitValue, PhysicalValue xLowerLimitValue, PhysicalValue yUpperLimitValue, PhysicalValue yLowerLimitValue);
	}
}
