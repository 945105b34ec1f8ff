/*
 * Supplies reusable validators for configuration properties. Most derive from
 * ConfigurationValidatorBase and answer IsValid for one validable object plus a getter that reads
 * the checked property from it. Several validators reach beyond that object: a scope getter
 * supplies the objects to inspect, a validable filter narrows them, and a property filter narrows
 * the items counted. Validators that carry a message override DefaultResultMessageId and
 * GetSpecificMessageArguments to fill that message, for example with the reference value, the
 * allowed choices or a display name. Null handling differs per validator: several pass a null
 * value and leave absence to a not-null check, while others reject it.
 * FullDisplayRangeValidationAttribute hands out a FullDisplayRangeValidator, which checks a whole
 * configuration node rather than a getter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    /// <summary>
    /// Checks whether a string property contains a fixed substring, or, with notContains set,
    /// whether it lacks it.
    /// </summary>
    public class ContainsStringValidator<TValidable> : ConfigurationValidatorBase<TValidable, string>
    {
        private readonly string m_reference;
        private readonly bool m_notContains;

        public ContainsStringValidator(string reference, bool notContains = false)
        {
            m_reference = reference;
            m_notContains = notContains;
        }

        public override bool IsValid(
            TValidable validable,
            System.Func<TValidable, string> propertyGetter,
            IConfigurationValidationSession validationSession)
        {
            // string.Contains(string) compares ordinally and case-sensitively, so "Abc" does not
            // contain "abc". Contains is called directly on the value read by the getter, so that
            // value must not be null.
            bool validationResult =
                propertyGetter(validable).Contains(m_reference);

            // With notContains the result is inverted, so a value that holds the reference then
            // fails.
            return m_notContains
                ? !validationResult
                : validationResult;
        }
    }

    /// <summary>
    /// Passes when at least one object in scope has a property collection that contains the
    /// reference. The chained constructors all end in the four-argument one, passing null for every
    /// omitted delegate and false for an omitted notContains.
    /// </summary>
    public class ContainsValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, System.Collections.Generic.IEnumerable<TProperty>>
    {
        private readonly System.Func<TValidable, System.Collections.Generic.IEnumerable<TValidable>> m_scopeValidableGetter;
        private readonly System.Predicate<TValidable> m_validableFilter;
        private readonly TProperty m_reference;
        private readonly bool m_notContains;

        public ContainsValidator(
            TProperty reference,
            System.Func<TValidable, System.Collections.Generic.IEnumerable<TValidable>> scopeValidableGetter,
            System.Predicate<TValidable> validableFilter,
            bool notContains)
        {
            m_scopeValidableGetter = scopeValidableGetter;
            m_validableFilter = validableFilter;
            m_reference = reference;
            m_notContains = notContains;
        }

        public ContainsValidator(
            TProperty reference,
            System.Func<TValidable, System.Collections.Generic.IEnumerable<TValidable>> scopeValidableGetter,
            bool notContains)
            : this(reference, scopeValidableGetter, null, notContains)
        {
        }

        public ContainsValidator(TProperty reference, System.Predicate<TValidable> validableFilter, bool notContains)
            : this(reference, null, validableFilter, notContains)
        {
        }

        public ContainsValidator(TProperty reference, bool notContains)
            : this(reference, null, null, notContains)
        {
        }

        public ContainsValidator(
            TProperty reference,
            System.Func<TValidable, System.Collections.Generic.IEnumerable<TValidable>> scopeValidableGetter,
            System.Predicate<TValidable> validableFilter)
            : this(reference, scopeValidableGetter, validableFilter, false)
        {
        }

        public ContainsValidator(
            TProperty reference,
            System.Func<TValidable, System.Collections.Generic.IEnumerable<TValidable>> scopeValidableGetter)
            : this(reference, scopeValidableGetter, null, false)
        {
        }

        public ContainsValidator(TProperty reference, System.Predicate<TValidable> validableFilter)
            : this(reference, null, validableFilter, false)
        {
        }

        public ContainsValidator(TProperty reference)
            : this(reference, null, null, false)
        {
        }

        public override bool IsValid(
            TValidable validable,
            System.Func<TValidable, System.Collections.Generic.IEnumerable<TProperty>> propertyGetter,
            IConfigurationValidationSession validationSession)
        {
            System.Collections.Generic.List<TValidable> source;
            // Without a scope getter, only the validated object itself is inspected.
            if (m_scopeValidableGetter == null)
            {
                source = new System.Collections.Generic.List<TValidable> { validable };
            }
            else
            {
                // ToList builds a new list, so the RemoveAll below edits that copy and not the
                // sequence the getter returned.
                source = m_scopeValidableGetter(validable).ToList();
            }

            if (m_validableFilter != null)
            {
                // Objects the filter rejects are dropped. If all of them are dropped, the loop
                // finds nothing and the result is false, or true with notContains.
                source.RemoveAll(o => !m_validableFilter(o));
            }

            bool flag = false;
            // The loop stops at the first object whose collection contains the reference.
            foreach (TValidable validableEntry in source)
                if (propertyGetter(validableEntry).Contains(m_reference))
                {
                    flag = true;
                    break;
                }

            // Inversion happens after the whole search, so with notContains the check passes only
            // when no object in scope holds the reference.
            if (m_notContains)
            {
                flag = !flag;
            }

            return flag;
        }
    }

    /// <summary>
    /// Counts property items across a scope of objects and compares the total with a reference
    /// count using a ComparisonOperator. For example, Equal with reference 0 passes only when no
    /// counted item exists.
    /// </summary>
    public class CountValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable,System.Collections.Generic.IEnumerable<TProperty>>
    {
        private readonly System.Func<TValidable, System.Collections.Generic.IEnumerable<TValidable>> m_scopeValidableGetter;
        private readonly System.Predicate<TValidable> m_validableFilter;
        private readonly System.Predicate<TProperty> m_propertyFilter;
        private readonly ComparisonOperator m_operator;
        private readonly int m_reference;

        public override System.Guid DefaultResultMessageId => new System.Guid("{BB4AD290-D65D-434A-8AFA-C2BAF447061F}");
        public CountValidator(
            ComparisonOperator comparisonOperator,
            int reference,
            System.Func<TValidable, System.Collections.Generic.IEnumerable<TValidable>> scopeValidableGetter,
            System.Predicate<TValidable> validableFilter,
            System.Predicate<TProperty> propertyFilter)
        {
            m_scopeValidableGetter = scopeValidableGetter;
            m_validableFilter = validableFilter;
            m_propertyFilter = propertyFilter;
            m_operator = comparisonOperator;
            m_reference = reference;
        }

        public CountValidator(
            ComparisonOperator comparisonOperator,
            int reference,
            System.Func<TValidable, System.Collections.Generic.IEnumerable<TValidable>> scopeValidableGetter,
            System.Predicate<TValidable> validableFilter)
            : this(comparisonOperator, reference, scopeValidableGetter, validableFilter, null)
        {
        }

        public CountValidator(
            ComparisonOperator comparisonOperator,
            int reference,
            System.Func<TValidable, System.Collections.Generic.IEnumerable<TValidable>> scopeValidableGetter,
            System.Predicate<TProperty> propertyFilter)
            : this(comparisonOperator, reference, scopeValidableGetter, null, propertyFilter)
        {
        }

        public CountValidator(
            ComparisonOperator comparisonOperator,
            int reference,
            System.Func<TValidable, System.Collections.Generic.IEnumerable<TValidable>> scopeValidableGetter)
            : this(comparisonOperator, reference, scopeValidableGetter, null, null)
        {
        }

        public CountValidator(
            ComparisonOperator comparisonOperator,
            int reference,
            System.Predicate<TValidable> validableFilter,
            System.Predicate<TProperty> propertyFilter)
            : this(comparisonOperator, reference, null, validableFilter, propertyFilter)
        {
        }

        public CountValidator(ComparisonOperator comparisonOperator, int reference, System.Predicate<TValidable> validableFilter)
            : this(comparisonOperator, reference, null, validableFilter, null)
        {
        }

        /// <summary>
        /// The priority attribute makes the compiler prefer this overload when an argument, such as
        /// a lambda or method group, converts to both Predicate&lt;TProperty&gt; and
        /// Predicate&lt;TValidable&gt;. Such an argument is then used as a property filter.
        /// </summary>
        [System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
        public CountValidator(ComparisonOperator comparisonOperator, int reference, System.Predicate<TProperty> propertyFilter)
            : this(comparisonOperator, reference, null, null, propertyFilter)
        {
        }

        public CountValidator(ComparisonOperator comparisonOperator, int reference)
            : this(comparisonOperator, reference, null, null, null)
        {
        }

        public override bool IsValid(TValidable validable, System.Func<TValidable, System.Collections.Generic.IEnumerable<TProperty>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            List<TValidable> list;
            // The scope getter's result is copied with ToList, so the filter below leaves the
            // getter's sequence untouched. Without a scope getter, only the validated object
            // counts.
            if (m_scopeValidableGetter != null)
            {
                list = m_scopeValidableGetter(validable).ToList();
            }
            else
            {
                list = new List<TValidable>();
                list.Add(validable);
            }

            // list2 refers to the same list, not a copy.
            List<TValidable> list2 = list;
            if (m_validableFilter != null)
            {
                list2.RemoveAll(o => !m_validableFilter(o));
            }

            int count = 0;
            // With a property filter only matching items count, otherwise every item counts;
            // totals add up over all objects in scope. Example: two objects with three and two
            // items, and a filter matching four of them, give count 4.
            if (m_propertyFilter != null)
            {
                list2.ForEach(delegate(TValidable v)
                {
                    count += propertyGetter(v).Count(p => m_propertyFilter(p));
                });
            }
            else
            {
                list2.ForEach(delegate(TValidable v)
                {
                    count += propertyGetter(v).Count();
                });
            }

            // Example: GreaterOrEquals with reference 1 passes for a count of 1 or more. An
            // operator value outside the six handled cases throws NotSupportedException.
            switch (m_operator)
            {
                case ComparisonOperator.Equal:
                    return count.Equals(m_reference);
                case ComparisonOperator.NotEqual:
                    return !count.Equals(m_reference);
                case ComparisonOperator.Less:
                    return count < m_reference;
                case ComparisonOperator.LessOrEqual:
                    return count <= m_reference;
                case ComparisonOperator.Greater:
                    return count > m_reference;
                case ComparisonOperator.GreaterOrEquals:
                    return count >= m_reference;
                default:
                    throw new System.NotSupportedException();
            }
        }

        protected override System.Collections.Generic.IEnumerable<object> GetSpecificMessageArguments(
            TValidable validable,
            System.Func<TValidable, System.Collections.Generic.IEnumerable<TProperty>> propertyGetter,
            IConfigurationNode configurationNode,
            PropertyInfo property,
            IConfigurationValidationSession validationSession)
        {
            // Fills the message placeholders with the localized operator, the reference and the
            // localized inverted operator, in that order.
            return new object[3]
            {
                m_operator.ToLocalizedString(),
                m_reference,
                m_operator.Invert().ToLocalizedString()
            };
        }
    }

    /// <summary>
    /// Holds a predicate over configuration nodes whose signature fits Predicate&lt;TProperty&gt;.
    /// </summary>
    public static class CountValidator<TProperty> where TProperty : IConfigurationNode
    {
        public static bool IsNotLocalyDisabled(TProperty propertyValue)
        {
            // True when the node is active, or when it is inactive but carries the
            // InheritedNotActive flag, so a node switched off only by inheritance still qualifies.
            // A node that is inactive without that flag returns false.
            return propertyValue.IsActive || ((propertyValue.ActivationState & ActivationState.InheritedNotActive) == ActivationState.InheritedNotActive);
        }
    }

    /// <summary>
    /// Passes when the property value is one of a fixed set of choices.
    /// </summary>
    public class EnumerationValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, TProperty>
    {
        private readonly System.Collections.Generic.HashSet<TProperty> m_choices;
        private readonly System.Func<TProperty, string> m_formatter;

        public override System.Guid DefaultResultMessageId
        {
            get { return new System.Guid("{4DB9ED01-2A2C-4362-9C96-0483519181F2}"); }
        }

        public EnumerationValidator(
            System.Collections.Generic.IEnumerable<TProperty> choices,
            System.Func<TProperty, string> formatter)
        {
            // Copying into a HashSet drops duplicate choices, and the lookup then uses TProperty's
            // default equality. The HashSet constructor throws if choices is null.
            m_choices = new System.Collections.Generic.HashSet<TProperty>(choices);
            // Without a formatter, each choice appears in the message through its ToString.
            m_formatter = formatter != null ? formatter : o => o.ToString();
        }

        public EnumerationValidator(System.Collections.Generic.IEnumerable<TProperty> choices)
            : this(choices, null)
        {
        }

        public override bool IsValid(TValidable validable, System.Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // A null value passes only when null was among the choices, since a HashSet accepts
            // null entries.
            return m_choices.Contains(propertyGetter(validable));
        }

        protected override System.Collections.Generic.IEnumerable<object> GetSpecificMessageArguments(
            TValidable validable,
            System.Func<TValidable, TProperty> propertyGetter,
            IConfigurationNode configurationNode,
            PropertyInfo property,
            IConfigurationValidationSession validationSession)
        {
            // Joins all choices with comma and space into one message argument. The order follows
            // the set's enumeration, which need not match the order the choices were given in.
            return new[] { string.Join(", ", m_choices.Select(c => m_formatter(c)).ToArray()) };
        }
    }

    /// <summary>
    /// Passes when the property equals a fixed reference.
    /// </summary>
    public class EquatableValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, TProperty>
        where TProperty : System.IEquatable<TProperty>
    {
        private readonly TProperty m_reference;

        public override System.Guid DefaultResultMessageId
        {
            get { return LantariaValidationResultMessageProvider.DefaultEquatableValidation; }
        }

        public EquatableValidator(TProperty reference)
        {
            m_reference = reference;
        }

        public override bool IsValid(TValidable validable, System.Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            TProperty val = propertyGetter(validable);
            // A null value or a null reference counts as valid, leaving absence to a separate
            // check. For value types the null test is always false.
            if (val == null || m_reference == null)
            {
                return true;
            }

            // Object.Equals returns true for the same reference, or when val.Equals(m_reference)
            // holds.
            return System.Object.Equals(val, m_reference);
        }

        protected override System.Collections.Generic.IEnumerable<object> GetSpecificMessageArguments(
            TValidable validable,
            System.Func<TValidable, TProperty> propertyGetter,
            IConfigurationNode configurationNode,
            PropertyInfo property,
            IConfigurationValidationSession validationSession)
        {
            // The reference text fills the message placeholder.
            return new[] { m_reference.ToString() };
        }
    }

    public partial class EquatableWithValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, TProperty>
        where TProperty : System.IEquatable<TProperty>
    {
        /// <summary>
        /// Compares the checked property with a second property of the same object, read through
        /// m_otherPropertyGetter. m_otherPropertyName is used to find that property's display name
        /// for the message. m_checkForEquality chooses between requiring equal or differing values.
        /// </summary>
        private readonly System.Func<TValidable, TProperty> m_otherPropertyGetter;
        private readonly string m_otherPropertyName;
        private readonly bool m_checkForEquality;

        public override System.Guid DefaultResultMessageId
        {
            get
            {
                // The message id follows the mode, so a failed inequality check reports the
                // not-equatable message.
                return m_checkForEquality ? LantariaValidationResultMessageProvider.DefaultEquatableValidation
                    : LantariaValidationResultMessageProvider.DefaultNotEquatableValidation;
            }
        }

        public EquatableWithValidator(
            System.Func<TValidable, TProperty> otherPropertyGetter,
            string otherPropertyName,
            bool checkForEquality = true)
        {
            // Both the getter and a non-empty name are required, because IsValid and the message
            // lookup depend on them.
            if (otherPropertyGetter == null)
            {
                throw new System.ArgumentNullException("otherPropertyGetter");
            }

            if (string.IsNullOrEmpty(otherPropertyName))
            {
                throw new System.ArgumentNullException("otherPropertyName");
            }

            m_otherPropertyGetter = otherPropertyGetter;
            m_otherPropertyName = otherPropertyName;
            m_checkForEquality = checkForEquality;
        }

        public override bool IsValid(
            TValidable validable,
            System.Func<TValidable, TProperty> propertyGetter,
            IConfigurationValidationSession validationSession)
        {
            TProperty val = propertyGetter(validable);
            TProperty arg = m_otherPropertyGetter(validable);
            // If either side is null the comparison is skipped. An equality check then passes,
            // while an inequality check passes only when m_nullValid is set.
            if (val == null || arg == null)
            {
                return m_nullValid || m_checkForEquality;
            }

            // Example with checkForEquality false: values 5 and 5 fail, while 5 and 6 pass.
            if (!m_checkForEquality)
            {
                return !System.Object.Equals(val, arg);
            }

            return System.Object.Equals(val, arg);
        }

        protected override System.Collections.Generic.IEnumerable<object> GetSpecificMessageArguments(
            TValidable validable,
            System.Func<TValidable, TProperty> propertyGetter,
            IConfigurationNode configurationNode,
            PropertyInfo property,
            IConfigurationValidationSession validationSession)
        {
            // Looks up the other property by name on the node's runtime type, searching public and
            // non-public instance properties, so that its display name can go into the message.
            System.Reflection.PropertyInfo nameProperty = configurationNode.GetType().GetProperty(
                m_otherPropertyName,
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy);
            if (property == null)
                throw new System.NotSupportedException(
                    string.Format("Comparison with Property {0} is not supported", m_otherPropertyName));

            return new object[] { GetPropertyDisplayName(configurationNode, nameProperty) };
        }
    }

    /// <summary>
    /// Checks that a string property holds a valid folder path.
    /// </summary>
    public class FolderValidator<TValidable> : ConfigurationValidatorBase<TValidable, string>
    {
        public override System.Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.InputDirectoryPathIsInvalid;

        public override bool IsValid(TValidable validable, System.Func<TValidable, string> propertyGetter, IConfigurationValidationSession validationSession)
        {
            string str = propertyGetter(validable);
            // A null path always fails.
            if (str == null)
                return false;

            // Each asterisk is replaced by a letter before the check, so asterisks in the value do
            // not by themselves make the path invalid.
            return PathEx.IsValidFolderPath(str.Replace("*", "o"), false);
        }

        protected override System.Collections.Generic.IEnumerable<object> GetSpecificMessageArguments(TValidable validable, System.Func<TValidable, string> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            // The message takes no extra arguments.
            return new object[0];
        }
    }

    /// <summary>
    /// Pairs the given result message with the ValidationResultLevel.ActivationError level and with
    /// FullDisplayRangeValidator.
    /// </summary>
    public class FullDisplayRangeValidationAttribute : ValidationAttribute
    {
        /// <summary>
        /// Validates the configuration with respect to the full displau range of a measurement channel.
        /// </summary>
        /// <param name="resultMessageGuid">The message to display if validation fails.</param>
        public FullDisplayRangeValidationAttribute(string resultMessageGuid)
            : base(resultMessageGuid, ValidationResultLevel.ActivationError)
        {
        }

        /// <summary>
        /// Gets the validator that can validate the property respectively the configuration node with respect to the full display range.
        /// </summary>
        /// <returns>An instance of a FullDisplayRangeValidator.</returns>
        public override Validator GetValidator()
        {
            // Each call creates a new validator.
            return new FullDisplayRangeValidator();
        }
    }

    /// <summary>
    /// Passes when a node's maximum full display value is above its minimum, comparing both after
    /// ConvertToReference.
    /// </summary>
    public class FullDisplayRangeValidator : ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes.Validator
    {
        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            var staticDataEntity = configurationNode as IStaticDataEntity;

            // A node that is not an IStaticDataEntity throws ArgumentException instead of
            // returning false.
            if (staticDataEntity != null)
            {
                // Both bounds must be set and the maximum must be strictly greater. Min 0 with max
                // 100 passes; equal bounds or a missing bound fail.
                if (staticDataEntity.MaxFullDisplayValue != null && staticDataEntity.MinFullDisplayValue != null
                    && staticDataEntity.MaxFullDisplayValue.ConvertToReference().Value > staticDataEntity.MinFullDisplayValue.ConvertToReference().Value)
                {
                    return true;
                }
            }
            else
            {
                throw new ArgumentException("The configuration node is not a valid module");
            }

            return false;
        }
    }

    /// <summary>
    /// Accepts a dotted IPv4 address or a dotted host name.
    /// </summary>
    public class HostNameOrIpAddressValidator<TValidable> : ConfigurationValidatorBase<TValidable, string>
    {
        private const string IP_ADDRESS_PATTERN = @"^(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])$";
        /// <summary>
        /// Matches one or more labels, each followed by a dot, then a final part of 2 to 6 letters.
        /// A label has 1 to 63 letters, digits or hyphens and neither starts nor ends with a
        /// hyphen. A single name without a dot, such as localhost, does not match.
        /// </summary>
        private const string HOST_NAME_PATTERN = @"^([a-zA-Z0-9]([a-zA-Z0-9\-]{0,61}[a-zA-Z0-9])?\.)+[a-zA-Z]{2,6}$";

        public override System.Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.DefaultHostNameOrIpAddressValidator;

        public override bool IsValid(TValidable validable, System.Func<TValidable, string> propertyGetter, IConfigurationValidationSession validationSession)
        {
            string input = propertyGetter(validable);
            // Null fails; otherwise either pattern is enough.
            return input != null && (Regex.IsMatch(input, IP_ADDRESS_PATTERN) || Regex.IsMatch(input, HOST_NAME_PATTERN));
        }
    }

    /// <summary>
    /// Checks a storage rule's logging rate against the update rates of the entities in its group.
    /// </summary>
    public class LoggingRateValidator<T> : ConfigurationValidatorBase<T, System.TimeSpan>
        where T : DataStorageRule
    {
        public override bool IsValid(T dataStorageRule, System.Func<T, System.TimeSpan> propertyGetter, IConfigurationValidationSession validationSession)
        {
            var rate = propertyGetter(dataStorageRule);
            // Every entity that uses a nonzero update rate must divide the logging rate exactly in
            // ticks. Zero rates are skipped, which also keeps the modulo from dividing by zero.
            // Example: a rate of 10 s passes with update rates of 2 s and 5 s but fails with 3 s.
            // An empty group passes.
            return dataStorageRule.Group.AllEntities.All(e => !e.UseUpdateRate || e.UpdateRate == System.TimeSpan.Zero || rate.Ticks % e.UpdateRate.Ticks == 0);
        }
    }
    /// <summary>
    /// Requires the card named as manager to sit in the same rack as the managed card.
    /// </summary>
    public class ManagedByOtherCardInRackValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, TProperty>
        where TValidable : IVm600ManageableCard
        where TProperty : IVm600CardManager
    {
        public override System.Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.ManagedByOtherCardInRackValidator;

        public override bool IsValid(TValidable validable, System.Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // Fails when the manager is null, is not an IVm600RackCompatibleCard, has no rack, or
            // sits in a different rack. The == true comparison turns a null from the conditional
            // access into false.
            return (propertyGetter(validable) as IVm600RackCompatibleCard)?.Rack?.Equals(validable.Rack) == true;
        }

        protected override System.Collections.Generic.IEnumerable<object> GetSpecificMessageArguments(TValidable validable, System.Func<TValidable, TProperty> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            // The managed card's name fills the message.
            return new object[] { validable.Name };
        }
    }

    /// <summary>
    /// Passes when the management IP address read from the card is not null.
    /// </summary>
    public class ManagementIPAddressNotNullValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, TProperty>
        where TValidable : IVm600ManageableCard
        where TProperty : System.Net.IPAddress
    {
        public override System.Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.ManagementIpAddressValidator;

        public override bool IsValid(TValidable validable, System.Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            return propertyGetter(validable) != null;
        }

        protected override System.Collections.Generic.IEnumerable<object> GetSpecificMessageArguments(TValidable validable, System.Func<TValidable, TProperty> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            // Reads the manager's name for the message, so ManagedBy must be set when the message
            // is built.
            return new object[] { validable.ManagedBy.Name };
        }
    }

    /// <summary>
    /// Base for checks that a value is a whole multiple of a fixed reference; subclasses supply the
    /// arithmetic through IsMultipleOf.
    /// </summary>
    public abstract class MultipleOfValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, TProperty>
    {
        private readonly TProperty m_reference;

        public override System.Guid DefaultResultMessageId
        {
            get { return new Guid("5A9DFA08-959E-4933-92C4-EDFCF6FE2CF6"); }
        }

        protected MultipleOfValidator(TProperty reference)
        {
            m_reference = reference;
        }

        public override bool IsValid(TValidable validable, System.Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            TProperty val = propertyGetter(validable);
            // A null value or a null reference passes without calling IsMultipleOf.
            if (val == null || m_reference == null)
            {
                return true;
            }

            return IsMultipleOf(val, m_reference);
        }

        protected abstract bool IsMultipleOf(TProperty value, TProperty reference);

        protected override System.Collections.Generic.IEnumerable<object> GetSpecificMessageArguments(
            TValidable validable,
            System.Func<TValidable, TProperty> propertyGetter,
            IConfigurationNode configurationNode,
            PropertyInfo property,
            IConfigurationValidationSession validationSession)
        {
            // The reference text fills the message placeholder.
            return new[] { m_reference.ToString() };
        }
    }

    public class PhysicalValueMultipleOfValidator<TValidable> : MultipleOfValidator<TValidable, PhysicalValue>
    {
        public PhysicalValueMultipleOfValidator(PhysicalValue reference) : base(reference)
        {
        }

        protected override bool IsMultipleOf(PhysicalValue value, PhysicalValue reference)
        {
            try
            {
                // Casting a float to decimal keeps at most seven significant digits, so 0.1f
                // becomes exactly 0.1. Then 0.5 % 0.1 gives 0, where the float remainder would not
                // be zero.
                decimal valueInPu = (decimal)value.ConvertToReference().Value;
                decimal referenceInPu = (decimal)reference.ConvertToReference().Value;

                return valueInPu % referenceInPu == 0M;
            }
            catch
            {
                // Any exception is treated as valid, including DivideByZeroException for a zero
                // reference and OverflowException when a NaN or out-of-range value is cast to
                // decimal.
                return true;
            }
        }
    }

    public partial class NotNullValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, TProperty>
        where TProperty : class
    {
        /// <summary>
        /// Checks that a property reference is not null. A getter that throws is logged and counted
        /// as invalid rather than stopping validation.
        /// </summary>
        private static readonly Logger _logger =
            LoggerProvider.GetLogger("Lantaria.Common.Configuration.Validation.NotNullValidator");

        public override System.Guid DefaultResultMessageId => new System.Guid("27e4e6fc-c5c8-41df-ba62-429d60a8fc25");

        public override bool IsValid(TValidable validable, System.Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            try
            {
                return propertyGetter(validable) != null;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "The property is not available");
                return false;
            }
        }
    }

    /// <summary>
    /// Checks that an orbit's X and Y full display spans are equal.
    /// </summary>
    public class OrbitFullDisplayRangeValidator : ConfigurationValidatorBase<IOrbitDataEntity, PhysicalValue>
    {
        public override bool IsValid(IOrbitDataEntity validable, System.Func<IOrbitDataEntity, PhysicalValue> propertyGetter, IConfigurationValidationSession validationSession)
        {
            if (propertyGetter == null)
            {
                throw new System.ArgumentNullException("propertyGetter");
            }

            // A missing bound on either axis fails the check.
            if (validable.XMaxFullDisplayValue == null || validable.XMinFullDisplayValue == null || validable.YMaxFullDisplayValue == null || validable.YMinFullDisplayValue == null)
            {
                return false;
            }

            // Spans are taken after ConvertToReference. Example: X from -10 to 10 and Y from -5 to
            // 15 both span 20 and pass.
            float xrange = validable.XMaxFullDisplayValue.ConvertToReference().Value - validable.XMinFullDisplayValue.ConvertToReference().Value;
            float yrange = validable.YMaxFullDisplayValue.ConvertToReference().Value - validable.YMinFullDisplayValue.ConvertToReference().Value;

            // Equals compares the two floats exactly, with no tolerance.
            return Equals(xrange, yrange);
        }
    }

    /// <summary>
    /// Checks that a comparable value lies between Min and Max, where each bound is inclusive or
    /// exclusive.
    /// </summary>
    public class RangeValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, TProperty>
        where TProperty : System.IComparable
    {
        public override System.Guid DefaultResultMessageId
        {
            get
            {
                // Each of the four combinations of inclusive and exclusive bounds has its own
                // message id.
                if (MinInclusive && MaxInclusive)
                    return new System.Guid("a7e50ae0-d4da-4ab5-9dec-6dd8e7b1b71c");

                if (MinInclusive)
                    return new System.Guid("06f82670-b5a8-4c8b-913c-1883331af079");

                if (MaxInclusive)
                    return new System.Guid("c3e299f5-0508-46bb-98a9-1762ad4d9a6e");

                return new System.Guid("4103b33a-9d8a-41f3-a791-84ea1ac5e777");
            }
        }

        public TProperty Min { get; private set; }

        public bool MinInclusive { get; private set; }

        public TProperty Max { get; private set; }

        public bool MaxInclusive { get; private set; }

        /// <summary>
        /// Both bounds are exclusive by default.
        /// </summary>
        public RangeValidator(TProperty min, TProperty max)
            : this(min, false, max, false)
        {
        }

        public RangeValidator(TProperty min, bool minIncluded, TProperty max, bool maxIncluded)
        {
            if (min == null)
            {
                throw new System.ArgumentNullException("min");
            }

            if (max == null)
            {
                throw new System.ArgumentNullException("max");
            }

            this.Min = min;
            this.Max = max;
            this.MinInclusive = minIncluded;
            this.MaxInclusive = maxIncluded;
        }

        public override bool IsValid(TValidable validable, System.Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            TProperty val = propertyGetter(validable);

            // A null value passes.
            if (val == null)
            {
                return true;
            }

            // Fails below Min, and at Min only when Min is exclusive. Example with Min 0: value 0
            // fails if exclusive and passes if inclusive; value -1 always fails.
            if (val.CompareTo(Min) <= 0 && (!MinInclusive || val.CompareTo(Min) < 0))
            {
                return false;
            }

            // At or above Max, the value passes only when it equals Max and Max is inclusive.
            // Example with Max 10: value 10 passes only if inclusive; 11 always fails.
            if (val.CompareTo(Max) >= 0)
            {
                return MaxInclusive && !(val.CompareTo(Max) > 0);
            }

            return true;
        }

        protected override System.Collections.Generic.IEnumerable<object> GetSpecificMessageArguments(TValidable validable, System.Func<TValidable, TProperty> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            // Min and Max fill the message placeholders in that order.
            return new object[] { Min, Max };
        }
    }

    /// <summary>
    /// Base for checks that a value is a real number; subclasses define what counts as real through
    /// IsRealValue.
    /// </summary>
    public abstract class RealValueValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, TProperty>
    {
        public override System.Guid DefaultResultMessageId
        {
            get { return new System.Guid("{9A13DAF1-1AA2-43d9-A64F-0C8584E8079A}"); }
        }

        public override bool IsValid(TValidable validable, System.Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            TProperty val = propertyGetter(validable);
            // For reference types a null value passes without calling IsRealValue; for value types
            // every value reaches it.
            if (typeof(TProperty).IsClass)
            {
                TProperty val2 = default(TProperty);
                if (System.Object.Equals(val, val2))
                {
                    return true;
                }
            }

            return IsRealValue(val);
        }

        protected abstract bool IsRealValue(TProperty value);
    }

    public class SingleRealValueValidator<TValidable> : RealValueValidator<TValidable, float>
    {
        /// <summary>
        /// Rejects NaN and both infinities; any finite float passes.
        /// </summary>
        protected override bool IsRealValue(float value)
        {
            if (!float.IsNaN(value))
            {
                return !float.IsInfinity(value);
            }

            return false;
        }
    }

    public class PhysicalValueRealValueValidator<TValidable> : RealValueValidator<TValidable, PhysicalValue>
    {
        /// <summary>
        /// Applies the same finite check to the PhysicalValue's float Value as it is stored, with
        /// no unit conversion.
        /// </summary>
        protected override bool IsRealValue(PhysicalValue value)
        {
            if (!float.IsNaN(value.Value))
            {
                return !float.IsInfinity(value.Value);
            }

            return false;
        }
    }
}
