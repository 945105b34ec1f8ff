/*
 * Abstract base for entities with a single amplitude component, whose X and Y display ranges both
 * come directly from the minimum and maximum full display values. Derived classes must supply
 * MeasuredDataRectifier, which also serves as the preferred rectifier and is checked for null
 * during validation. The default name is fixed at construction and returned unchanged. The
 * persistence definition adds no properties and has no factory; it only links to the base
 * definition.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// Base class for measurement entity data with a maximum and minimum full scale value.
    /// </summary>
    public abstract class XmxPhysicalQuantityMaxStaticDataEntity : XmxStaticDataEntityWithAmplitude
    {
        /// <summary>
        /// The default name.
        /// </summary>
        private readonly string _defaultName;
		#region Persistance

		/// <summary>
		/// No factory is passed because the class is abstract, and derived definitions chain onto
		/// this one.
		/// </summary>
		public static readonly PersistedElementDefinition<XmxPhysicalQuantityMaxStaticDataEntity> PersistanceDefinition;

		#endregion

		protected override ScalarComponentDimension PrimaryScalarComponentDimension => ScalarComponentDimension.Amplitude;
        /// <summary>
        /// Only the amplitude component, returned in a new array on each call.
        /// </summary>
        public override IEnumerable<XmxScalarComponent> ScalarComponents => new[] { AmplitudeScalarComponent };

        public PhysicalValue XMaxFullDisplayValue => MaxFullDisplayValue;

        /// <summary>
        /// Unlike the phasor entity, the minimum is the configured minimum rather than the negated
        /// maximum.
        /// </summary>
        public PhysicalValue XMinFullDisplayValue => MinFullDisplayValue;

        public PhysicalValue YMaxFullDisplayValue => MaxFullDisplayValue;

        public PhysicalValue YMinFullDisplayValue => MinFullDisplayValue;

        /// <summary>
        /// Redeclared abstract so each concrete subclass must choose its own rectifier.
        /// </summary>
        public override abstract Rectifier MeasuredDataRectifier { get; }

        /// <summary>
        /// Null when there is no owner; otherwise the owner picks the default quantity for the
        /// amplitude dimension.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => EntityOwner?.GetDefaultPhysicalQuantity(PrimaryScalarComponentDimension, this);

        public override Rectifier PreferredRectifier => MeasuredDataRectifier;

        protected override T GetProcessingBlock<T>()
        {
            // A null owner gives null, and a block that is not T also gives null through as. An
            // owner that is not IXmxDataEntityOwner makes the cast throw InvalidCastException.
            return ((IXmxDataEntityOwner)EntityOwner)?.ProcessingBlock as T;
        }

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmxPhysicalQuantityMaxStaticDataEntity"/> class.
		/// </summary>
		/// <param name="defaultName"> The default name. </param>
		protected XmxPhysicalQuantityMaxStaticDataEntity( string defaultName )
        {
            _defaultName = defaultName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmxPhysicalQuantityMaxStaticDataEntity"/> class.
        /// </summary>
        /// <param name="id"> The id. </param>
        /// <param name="defaultName"> The default name. </param>
        protected XmxPhysicalQuantityMaxStaticDataEntity( Guid id, string defaultName ) : base( id )
        {
            _defaultName = defaultName;
        }

        /// <summary>
        /// Gets the default name without the counter.
        /// </summary>
        ///
        /// <returns> The default name. </returns>
        public override string GetDefaultName()
        {
            return _defaultName;
        }

        /// <summary>
        /// Returns the base rules plus one rule that marks a missing MeasuredDataRectifier as an
        /// activation error.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
		{
			var baseValidationRules = base.GetValidationRules();

			var measuredDataRectifierValidationRulesForPhysicalQuantitiesWithEU = new List<IValidationRule>
			{
				new IsNotNullValidationRule<XmxPhysicalQuantityMaxStaticDataEntity, Rectifier>
				(
					ValidationResultLevel.ActivationError,
					entity => entity.MeasuredDataRectifier
				)
			};

			// Keyed by the runtime type, so each subclass gets its own set that still includes the
			// base rules.
			return new ValidationRuleSet
			(
				GetType(),
				measuredDataRectifierValidationRulesForPhysicalQuantitiesWithEU,
				baseValidationRules
			);
		}

		static XmxPhysicalQuantityMaxStaticDataEntity()
		{
			const string persistanceDefinitionName = nameof(XmxPhysicalQuantityMaxStaticDataEntity);

			// Empty because this level persists nothing of its own, and the default name comes
			// from the constructor.
			IPropertyDefinition<XmxPhysicalQuantityMaxStaticDataEntity>[] properties = Array.Empty<IPropertyDefinition<XmxPhysicalQuantityMaxStaticDataEntity>>();

			PersistanceDefinition = new PersistedElementDefinition<XmxPhysicalQuantityMaxStaticDataEntity>(
				persistanceDefinitionName,
				properties,
			     XmxStaticDataEntityWithAmplitude.PersistanceDefinition
            );
		}

	}
}
