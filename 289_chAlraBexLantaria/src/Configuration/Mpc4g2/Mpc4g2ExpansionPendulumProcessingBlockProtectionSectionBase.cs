/*
 * Defines the protection section shared by pendulum processing blocks, which holds two length
 * settings, Length1 and Length2. They are stored through the base GetValue/SetValue keys and
 * persisted through matching ObjectDefinition entries. A section created with the parameterless
 * constructor gets scalar domain data for the Expansion quantity with a zero gap, plus lengths of
 * 120 mm and 40 mm. GetValidationRules extends the quasi-static rule set with activation errors
 * when the quantity, the gap or either length is null, or when the quantity is not Expansion.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase : Mpc4g2QuasiStaticProcessingBlockProtectionSection
	{
		#region Constants and Fields

		/// <summary>
		/// Each entry pairs a persisted name with a getter and setter lambda; the names match the
		/// keys used by the Length1 and Length2 accessors.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase> PersistanceDefinition =
			new PersistedElementDefinition<Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase>("PendulumProcessingBlockProtectionSection",
				new List<ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase>>
				{
					new ObjectDefinition<Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase, PhysicalValue>("Length1", section => section.Length1, (section, length1) => section.Length1 = length1),
					new ObjectDefinition<Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase, PhysicalValue>("Length2", section => section.Length2, (section, length2) => section.Length2 = length2)
				}, Mpc4g2QuasiStaticProcessingBlockProtectionSection.PersistanceDefinition);

		private static readonly PhysicalValue _length1DefaultValue = new PhysicalValue(120, SystemUnitsProvider.Units.Millimeter);
		private static readonly PhysicalValue _length2DefaultValue = new PhysicalValue(40, SystemUnitsProvider.Units.Millimeter);

		#endregion Constants and Fields

		#region Construction and Initialization

		static Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase()
		{
		}

		/// <summary>
		/// Only this constructor calls Initialize; the Guid constructor does not apply the domain
		/// data or the default lengths.
		/// </summary>
		protected Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase()
		{
			Initialize();
		}

		protected Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase(Guid id) : base(id)
		{
		}
		#endregion

		#region Public Properties

		public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

		#region Length1

		[LocalizedDisplayName(typeof(ProcessingBlocks), "Length1Abbreviation")]
		public PhysicalValue Length1
		{
			get { return GetValue<PhysicalValue>("Length1"); }
			set { SetValue(value, "Length1"); }
		}
		#endregion

		#region Length2

		[LocalizedDisplayName(typeof(ProcessingBlocks), "Length2Abbreviation")]
		public PhysicalValue Length2
		{
			get { return GetValue<PhysicalValue>("Length2"); }
			set { SetValue(value, "Length2"); }
		}

		#endregion

		#endregion Public Properties
		public override ValidationRuleSet GetValidationRules()
		{
			// Starts from the quasi-static section's rules, which become the parent set of the
			// returned rule set.
			var ownRules = base.GetValidationRules();

			// All five rules are activation errors. Three selectors cast DomainParameters to
			// DcDomainParameters, the type Initialize installs, and any other parameter type makes
			// that cast throw when the selector runs. With the defaults, PhysicalQuantity is
			// Expansion and Gap is 0, a non-null value, so all five rules pass.
			var rules = new List<IValidationRule>
			{
				new IsNotNullValidationRule<Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase, PhysicalQuantity>
				(
					ValidationResultLevel.ActivationError,
					obj => ((DcDomainParameters)obj.DataEntity.DomainParameters).PhysicalQuantity
				),
				new IsNotNullValidationRule<Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase, PhysicalValue>
				(
					ValidationResultLevel.ActivationError,
					obj => ((DcDomainParameters)obj.DataEntity.DomainParameters).Gap
					),
				new IsNotNullValidationRule<Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase, PhysicalValue>
				(
					ValidationResultLevel.ActivationError,
					obj => obj.Length1
				),
				new IsNotNullValidationRule<Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase, PhysicalValue>
				(
					ValidationResultLevel.ActivationError,
					obj => obj.Length2
				),
				new EqualsValidationRule<Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase, PhysicalQuantity>
				(
					ValidationResultLevel.ActivationError,
					obj => ((DcDomainParameters)obj.DataEntity.DomainParameters).PhysicalQuantity,
					obj => (PhysicalQuantities.Expansion)
				)
			};

			// GetType() records the runtime subclass, not this base type, as the type the rule set
			// is built for.
			var ruleSet = new ValidationRuleSet(GetType(), rules, ownRules);

			return ruleSet;
		}

		#region Methods

		private void Initialize()
		{
			// The gap starts at 0 in the Gap quantity's default unit, so the Gap not-null rule
			// holds from creation.
			var dcDomainParameters = new DcDomainParameters(PhysicalQuantities.Expansion, new PhysicalValue(0, PhysicalQuantities.Gap.DefaultUnit));
			DataEntity = new Mpc4g2ScalarDomainDataEntity(dcDomainParameters) { IsAutoNaming = true };
			Length1 = _length1DefaultValue;
			Length2 = _length2DefaultValue;
		}

		#endregion Methods
	}
}
