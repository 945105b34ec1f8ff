/*
 * Checks that a property value is not shared by any other item in a scope that the validable
 * itself supplies, optionally narrowed by a filter. Both the public IsValid and
 * GetSpecificMessageArguments run the private overload, which also reports the duplicated value so
 * the message can name it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class UniqueValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, TProperty>
    {
        private readonly Func<TValidable, IEnumerable<TValidable>> m_scopeValidableGetter;
        /// <summary>
        /// When null, every item takes part; otherwise items the filter rejects are neither checked
        /// nor compared against.
        /// </summary>
        private readonly Predicate<TValidable> m_filter;

        public override Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.DefaultNotUnique;

        public UniqueValidator(Func<TValidable, IEnumerable<TValidable>> scopeValidableGetter, Predicate<TValidable> filter)
        {
            m_scopeValidableGetter = scopeValidableGetter;
            m_filter = filter;
        }

        public UniqueValidator(Func<TValidable, IEnumerable<TValidable>> scopeValidableGetter)
            : this(scopeValidableGetter, null)
        { }

        public override bool IsValid(TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            TProperty notUnique;
            return IsValid(validable, propertyGetter, out notUnique);
        }

        protected override IEnumerable<object> GetSpecificMessageArguments(TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            TProperty notUnique;
            // The check is run again only to recover the duplicated value; if it passes, the
            // argument is the default of TProperty.
            IsValid(validable, propertyGetter, out notUnique);
            return new object[] { notUnique };
        }

        private bool IsValid(TValidable validable, Func<TValidable, TProperty> propertyGetter, out TProperty notUnique)
        {
            // A validable that the filter rejects passes without looking at the scope.
            if (m_filter == null || m_filter(validable))
            {
                var scopeValidables = m_scopeValidableGetter(validable).ToList();
                // The validable is removed so it is not matched against itself; List.Remove drops
                // only the first item equal to it.
                scopeValidables.Remove(validable);
                if (m_filter != null)
                {
                    scopeValidables.RemoveAll(o => !m_filter(o));
                }
                var val = propertyGetter(validable);
                foreach (var scopeValidable in scopeValidables)
                {

                    // Static Equals treats two nulls as equal, so two items with null values count
                    // as duplicates.
                    if (Equals(val, propertyGetter(scopeValidable)))
                    {
                        notUnique = val;
                        return false;
                    }
                }
            }
            notUnique = default;
            return true;
        }
    }
}
