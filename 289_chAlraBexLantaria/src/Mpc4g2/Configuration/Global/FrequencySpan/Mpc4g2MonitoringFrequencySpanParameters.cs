/*
 * Defines the Mpc4g2 kind of monitoring frequency span parameters, which hold a high-pass cutoff
 * frequency and a bandwidth. It registers a persistence definition that chains to the base
 * definition and builds instances through the protected constructor. It also supplies a generic
 * set of rules for any Mpc4g2 configuration section that owns such parameters. Every rule is
 * raised at ActivationError level.
 */
namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.FrequencySpan
{
    using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
    using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    /// <summary>
    /// The persistence definition lists no properties of its own. The persisted values therefore
    /// come through the base MonitoringFrequencySpanParameters definition passed as parent.
    /// </summary>
    public class Mpc4g2MonitoringFrequencySpanParameters : MonitoringFrequencySpanParameters
    {
        // Fields

        public static readonly PersistedElementDefinition<Mpc4g2MonitoringFrequencySpanParameters> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2MonitoringFrequencySpanParameters>(EmbeddedStrings.GetString(0xe9b6), new IPropertyDefinition<Mpc4g2MonitoringFrequencySpanParameters>[0], delegate
        {
            return new Mpc4g2MonitoringFrequencySpanParameters();
        }, MonitoringFrequencySpanParameters.PersistanceDefinition, null);

        // Properties

        public override IElementDefinition ElementDefinition =>
            PersistanceDefinition;

        // Constructors

        public Mpc4g2MonitoringFrequencySpanParameters(PhysicalValue highPassCutOffFrequency, PhysicalValue bandwidth) : base(highPassCutOffFrequency, bandwidth)
        {
        }

        /// <summary>
        /// Used by the persistence factory delegate to create an empty instance, which is then
        /// filled during loading.
        /// </summary>
        protected Mpc4g2MonitoringFrequencySpanParameters()
        {
        }

        // Methods

        public static IEnumerable<IValidationRule> GetValidationRules<T>() where T : Mpc4g2ConfigurationSection, IMonitoringFrequencySpanParametersOwner
        {
            // Five rules in a fixed order: cutoff present, cutoff in range, bandwidth present,
            // cutoff not above bandwidth, and bandwidth in the allowed list.
            IValidationRule[] rules = new IValidationRule[5];
            // Each selector is built by hand as an expression tree that reads
            // owner.FrequencySpanParameters.HighPassCutOffFrequency through the property getters,
            // so rules can inspect the path as well as evaluate it.
            ParameterExpression parameterExpression = Expression.Parameter(typeof(T), EmbeddedStrings.GetString(0xeb94));
            // Requires the cutoff to be set. Unlike the range and comparison rules, it is given no
            // HighPassEnabled lambda.
            rules[0] = new IsNotNullValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, Expression.Lambda<Func<T, PhysicalValue>>(Expression.Property(Expression.Property(parameterExpression, typeof(IMonitoringFrequencySpanParametersOwner).GetMethod("get_FrequencySpanParameters")), typeof(MonitoringFrequencySpanParameters).GetMethod("get_HighPassCutOffFrequency")), new ParameterExpression[]{parameterExpression}), null, null, null);
            // Every lambda gets its own new parameter instead of reusing the previous one.
            parameterExpression = Expression.Parameter(typeof(T), EmbeddedStrings.GetString(0xeb94));
            // Both bounds are inclusive, so a cutoff exactly equal to
            // MinInclusiveHighPassCutOffFrequency or MaxInclusiveHighPassCutOffFrequency passes.
            // The HighPassEnabled lambda ties the check to the high-pass filter being switched on.
            rules[1] = new RangeValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, Expression.Lambda<Func<T, PhysicalValue>>(Expression.Property(Expression.Property(parameterExpression, typeof(IMonitoringFrequencySpanParametersOwner).GetMethod("get_FrequencySpanParameters")), typeof(MonitoringFrequencySpanParameters).GetMethod("get_HighPassCutOffFrequency")), new ParameterExpression[]{parameterExpression}), Mpc4g2BandFiltering.MinInclusiveHighPassCutOffFrequency, Mpc4g2BandFiltering.MaxInclusiveHighPassCutOffFrequency, true, true, null, (T p) => p.FrequencySpanParameters.HighPassEnabled, null);
            parameterExpression = Expression.Parameter(typeof(T), EmbeddedStrings.GetString(0xeb94));
            // Requires the bandwidth to be set, with no HighPassEnabled lambda attached.
            rules[2] = new IsNotNullValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, Expression.Lambda<Func<T, PhysicalValue>>(Expression.Property(Expression.Property(parameterExpression, typeof(IMonitoringFrequencySpanParametersOwner).GetMethod("get_FrequencySpanParameters")), typeof(MonitoringFrequencySpanParameters).GetMethod("get_Bandwidth")), new ParameterExpression[]{parameterExpression}), null, null, null);
            parameterExpression = Expression.Parameter(typeof(T), EmbeddedStrings.GetString(0xeb94));
            // The cutoff selector is typed as IComparable so it can be compared with the
            // bandwidth. Building it only succeeds if PhysicalValue is assignable to IComparable.
            Expression<Func<T, IComparable>> comparableExpression = Expression.Lambda<Func<T, IComparable>>(Expression.Property(Expression.Property(parameterExpression, typeof(IMonitoringFrequencySpanParametersOwner).GetMethod("get_FrequencySpanParameters")), typeof(MonitoringFrequencySpanParameters).GetMethod("get_HighPassCutOffFrequency")), new ParameterExpression[]{parameterExpression});
            parameterExpression = Expression.Parameter(typeof(T), EmbeddedStrings.GetString(0xeb94));
            // Checks cutoff <= bandwidth when high-pass is enabled. A cutoff equal to the
            // bandwidth passes, while one above it fails.
            rules[3] = new ValueComparisonValidationRule<T>(ValidationResultLevel.ActivationError, comparableExpression, Expression.Lambda<Func<T, IComparable>>(Expression.Property(Expression.Property(parameterExpression, typeof(IMonitoringFrequencySpanParametersOwner).GetMethod("get_FrequencySpanParameters")), typeof(MonitoringFrequencySpanParameters).GetMethod("get_Bandwidth")), new ParameterExpression[]{parameterExpression}), ValueComparisonType.LessOrEquals, null, (T p) => p.FrequencySpanParameters.HighPassEnabled, null);
            parameterExpression = Expression.Parameter(typeof(T), EmbeddedStrings.GetString(0xeb94));
            // The bandwidth must be one of MonitoringBandwidthPossibleFrequencies. The list
            // selector ignores its argument, so every section gets the same list.
            rules[4] = new AllowedValuesValidationRule<T, PhysicalValue>(ValidationResultLevel.ActivationError, Expression.Lambda<Func<T, PhysicalValue>>(Expression.Property(Expression.Property(parameterExpression, typeof(IMonitoringFrequencySpanParametersOwner).GetMethod("get_FrequencySpanParameters")), typeof(MonitoringFrequencySpanParameters).GetMethod("get_Bandwidth")), new ParameterExpression[]{parameterExpression}), _ => Mpc4g2BandFiltering.MonitoringBandwidthPossibleFrequencies, null, null, null);
            // The array is handed out as IEnumerable, so callers see the rules in the order they
            // were built.
            return rules;
        }
    }

}
