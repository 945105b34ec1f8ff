/*
 * Checks that a physical value, unit or physical quantity belongs to an expected units group. The
 * abstract base holds a getter that extracts the units group from the property, plus the group to
 * compare with. Each of the three subclasses only supplies that getter, and each can be built from
 * a units group or from a physical quantity whose units group is used.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public abstract class UnitsGroupValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, TProperty>
    {
        private readonly Func<TProperty, UnitsGroup> m_unitsGroupGetter;
        private readonly UnitsGroup m_unitsGroup;

        public override Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.DefaultUnitsGroupValidator;

        protected UnitsGroupValidator(Func<TProperty, UnitsGroup> unitsGroupGetter, UnitsGroup unitsGroup)
        {
            m_unitsGroupGetter = unitsGroupGetter;
            m_unitsGroup = unitsGroup;
        }

        public override bool IsValid(TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            var property = propertyGetter(validable);
            // A missing property passes; static Equals is used because TProperty is unconstrained.
            if (Equals(property, null))
            {
                return true;
            }
            // Groups are compared with static Equals, so the result depends on how UnitsGroup
            // defines equality.
            return Equals(m_unitsGroupGetter(property), m_unitsGroup);
        }

        protected override IEnumerable<object> GetSpecificMessageArguments(TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationNode configurationNode, System.Reflection.PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            // The arguments are the actual group name followed by the expected one.
            return new[] { m_unitsGroupGetter(propertyGetter(validable)).Name, m_unitsGroup.Name };
        }
    }

    public class PhysicalValueUnitsGroupValidator<TValidable> : UnitsGroupValidator<TValidable, PhysicalValue>
    {
        public PhysicalValueUnitsGroupValidator(UnitsGroup unitsGroup) : base(pv => pv.Unit.UnitsGroup, unitsGroup)
        {
        }

        /// <summary>
        /// The quantity's UnitsGroup is read once here and stored, so later changes to the quantity
        /// do not affect this validator.
        /// </summary>
        public PhysicalValueUnitsGroupValidator(PhysicalQuantity quantity) : this(quantity.UnitsGroup)
        {
        }
    }

    public class UnitUnitsGroupValidator<TValidable> : UnitsGroupValidator<TValidable, Unit>
    {
        public UnitUnitsGroupValidator(UnitsGroup unitsGroup) : base(u => u.UnitsGroup, unitsGroup)
        {
        }

        public UnitUnitsGroupValidator(PhysicalQuantity quantity) : this(quantity.UnitsGroup)
        {
        }
    }

    public class PhysicalQuantityUnitsGroupValidator<TValidable> : UnitsGroupValidator<TValidable, PhysicalQuantity>
    {
        public PhysicalQuantityUnitsGroupValidator(UnitsGroup unitsGroup) : base(pq => pq.UnitsGroup, unitsGroup)
        {
        }

        public PhysicalQuantityUnitsGroupValidator(PhysicalQuantity quantity) : this(quantity.UnitsGroup)
        {
        }
    }
}
