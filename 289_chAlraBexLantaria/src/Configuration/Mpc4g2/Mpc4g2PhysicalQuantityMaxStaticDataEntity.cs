/*
 * Base for static data entities in the velocity dimension that carry a persisted decay time and a
 * single amplitude component. Subclasses pass their display name to the constructor and supply the
 * rectifier for measured data. Validation builds on the base rule set and blocks activation
 * without a rectifier, or with a decay time outside 100 ms to 90 s or not a multiple of 100 ms.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Packages = ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2PhysicalQuantityMaxStaticDataEntity : Mpc4g2StaticDataEntity
	{
		/// <summary>
		/// Returned as is by GetDefaultName and set once by either constructor.
		/// </summary>
		private readonly string _defaultName;

		public static readonly PersistedElementDefinition<Mpc4g2PhysicalQuantityMaxStaticDataEntity> PersistanceDefinition;

		public abstract override Rectifier MeasuredDataRectifier { get; }

		[LocalizedDisplayName(typeof(Packages.Common.Measurements), "DecayTime")]
		public TimeSpan DecayTime
		{
			get
			{
				return GetValue<TimeSpan>("DecayTime");
			}
			set
			{
				SetValue(value, "DecayTime");
			}
		}

		protected override ScalarComponentDimension PrimaryScalarComponentDimension => ScalarComponentDimension.Velocity;

		public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents => new Mpc4g2ScalarComponent[1] { AmplitudeScalarComponent };

		/// <summary>
		/// The X and Y pairs return the same min/max values, so both axes of a display share one
		/// scale.
		/// </summary>
		public PhysicalValue XMaxFullDisplayValue => MaxFullDisplayValue;

		public PhysicalValue XMinFullDisplayValue => MinFullDisplayValue;

		public PhysicalValue YMaxFullDisplayValue => MaxFullDisplayValue;

		public PhysicalValue YMinFullDisplayValue => MinFullDisplayValue;

		/// <summary>
		/// Null when there is no entity owner; otherwise the owner picks its default quantity for
		/// the velocity dimension, with this entity passed along.
		/// </summary>
		public override PhysicalQuantity PhysicalQuantity => base.EntityOwner?.GetDefaultPhysicalQuantity(PrimaryScalarComponentDimension, this);

		/// <summary>
		/// The subclass's measured-data rectifier also serves as the preferred one.
		/// </summary>
		public override Rectifier PreferredRectifier => MeasuredDataRectifier;

		/// <summary>
		/// The owner is cast directly, so an owner of another type throws; a null owner, or a block
		/// that is not a T, yields null.
		/// </summary>
		protected override T GetProcessingBlock<T>() => ((IMpc4g2DataEntityOwner)base.EntityOwner)?.ProcessingBlock as T;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected Mpc4g2PhysicalQuantityMaxStaticDataEntity(string defaultName)
		{
			_defaultName = defaultName;
			// The 400 ms default lies inside the validated range and is a multiple of 100 ms, so a
			// new entity passes both decay-time rules.
			DecayTime = new TimeSpan(0, 0, 0, 0, 400);
			InitializeBooleanEntities();
		}

		/// <summary>
		/// Unlike the name-only constructor, this one sets neither DecayTime nor the
		/// bad-data-quality flag; only the id goes to the base.
		/// </summary>
		protected Mpc4g2PhysicalQuantityMaxStaticDataEntity(Guid id, string defaultName)
			: base(id)
		{
			_defaultName = defaultName;
		}

		public override string GetDefaultName()
		{
			return _defaultName;
		}

		public override ValidationRuleSet GetValidationRules()
		{
			ValidationRuleSet validationRules = base.GetValidationRules();
			// Example: 400 ms passes both decay-time rules; 450 ms is in range but leaves a
			// remainder of 50, and 50 ms falls below the range; each failure is an activation
			// error.
			List<IValidationRule> item = new List<IValidationRule>
			{
				new IsNotNullValidationRule<Mpc4g2PhysicalQuantityMaxStaticDataEntity, Rectifier>(ValidationResultLevel.ActivationError, (Mpc4g2PhysicalQuantityMaxStaticDataEntity x) => x.MeasuredDataRectifier),
				new RangeValidationRule<Mpc4g2PhysicalQuantityMaxStaticDataEntity, TimeSpan>(ValidationResultLevel.ActivationError, (Mpc4g2PhysicalQuantityMaxStaticDataEntity x) => x.DecayTime, TimeSpan.FromMilliseconds(100.0), TimeSpan.FromSeconds(90.0), true, true),
				new PredicateValidationRule<Mpc4g2PhysicalQuantityMaxStaticDataEntity, TimeSpan>(ValidationResultLevel.ActivationError, (Mpc4g2PhysicalQuantityMaxStaticDataEntity x) => x.DecayTime, (Mpc4g2PhysicalQuantityMaxStaticDataEntity x, TimeSpan decayTime) => (decayTime.TotalMilliseconds % 100.0).AlmostEquals(0.0), (Mpc4g2PhysicalQuantityMaxStaticDataEntity _) => Packages.Vm600.DataEntities.DecayTimeShouldBeMultipleOf100Ms)
			};
			// GetType() keys the set by the runtime subclass, and the base rule set is passed in
			// together with the three new rules.
			return new ValidationRuleSet(GetType(), item, validationRules);
		}

		private void InitializeBooleanEntities()
		{
			BooleanEntities.Add(new Mpc4g2BadDataQualityFlagBooleanEntity());
		}

		
        static Mpc4g2PhysicalQuantityMaxStaticDataEntity()
        {
            // Persists only DecayTime under this type's name and builds on the base static entity
            // definition for everything else; no factory is given because the class is abstract.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2PhysicalQuantityMaxStaticDataEntity>("Mpc4g2PhysicalQuantityMaxStaticDataEntity", new IPropertyDefinition<Mpc4g2PhysicalQuantityMaxStaticDataEntity>[1]
            {
                new ObjectDefinition<Mpc4g2PhysicalQuantityMaxStaticDataEntity, TimeSpan>("DecayTime", dataEntity => dataEntity.DecayTime, delegate (Mpc4g2PhysicalQuantityMaxStaticDataEntity dataEntity, TimeSpan responseTime)
                {
                    dataEntity.DecayTime = responseTime;
                }, true)
            }, Mpc4g2StaticDataEntity.PersistanceDefinition);
        }
    }
}
