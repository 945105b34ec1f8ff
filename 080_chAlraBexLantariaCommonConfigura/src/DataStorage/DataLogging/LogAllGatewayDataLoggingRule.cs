/*
 * Defines a data logging rule that only carries a gateway reference, persisted as its single
 * property on top of DataLoggingRule's definition. The same file holds a validation attribute and
 * its validator for a TimeSpan logging-rate property on a DataStorageRule node. The validator
 * reads that rate, takes every entity of the rule's group and flags those whose quickest update
 * rate is slower than the rate. The attribute supplies a warning message whose arguments are the
 * count and names of the flagged entities.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
  using System;
  using System.Linq;

  using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
  using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
  using ch.AlraBex.Lantaria.Common.Configuration.Validation;
  using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
  using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
  using ch.AlraBex.Lantaria.Persistance.Definitions;


  public class LogAllGatewayDataLoggingRule : DataLoggingRule
  {
    public static readonly PersistedElementDefinition<LogAllGatewayDataLoggingRule> PersistanceDefinition;
    private const string PersistedElementName = "logAllGatewayDataLoggingRule";

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Gets or sets the gateway which is to be associated with this rule.
    /// </summary>
    public Gateway Gateway
    {
      get;
      set;
    }

    public LogAllGatewayDataLoggingRule()
    { }

    protected LogAllGatewayDataLoggingRule(Guid id) : base(id)
    { }

    static LogAllGatewayDataLoggingRule()
    {
      PersistanceDefinition = new PersistedElementDefinition<LogAllGatewayDataLoggingRule>(PersistedElementName,
                                                                                           new IPropertyDefinition<LogAllGatewayDataLoggingRule>[1]
                                                                                           {
                                                                                             new ObjectDefinition<LogAllGatewayDataLoggingRule, Gateway>(nameof(Gateway),
                                                                                                                                                         g => g.Gateway,
                                                                                                                                                         (g, v) => g.Gateway = v,
                                                                                                                                                         false)
                                                                                           },
                                                                                           id => new LogAllGatewayDataLoggingRule(id),
                                                                                           DataLoggingRule.PersistanceDefinition);
    }
  }


  /// <summary>
  /// Reports at Warning level under the given resource key, with message arguments built from the
  /// same entity query that the validator uses.
  /// </summary>
  class EntitiesLoggingRateValidationAttribute : ValidationAttribute
  {
    public EntitiesLoggingRateValidationAttribute()
      : base("BenchMarkSpeedToSlow_Warning", ValidationResultLevel.Warning)
    {
    }

    public override ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes.Validator GetValidator()
    {
      return new EntitiesLoggingRateValidator();
    }

    protected override System.Collections.Generic.IEnumerable<Object> GetSpecificMessageArguments(IConfigurationNode configurationNode, System.Reflection.PropertyInfo property)
    {
      // Example: if entities A and B are too slow, the arguments become 2 and "A, B".
      var invalidEntities = EntitiesLoggingRateValidator.GetTooSlowEntities(configurationNode, property).Select(e => e.Name).ToArray();

      return new Object[] { invalidEntities.Length, String.Join(", ", invalidEntities) };
    }
  }


  class EntitiesLoggingRateValidator : ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes.Validator
  {
    /// <summary>
    /// Valid only when no entity is too slow. FirstOrDefault stops the deferred query at the first
    /// match instead of scanning every entity.
    /// </summary>
    public override Boolean IsValid(IConfigurationNode configurationNode, System.Reflection.PropertyInfo property)
    {
      return GetTooSlowEntities(configurationNode, property).FirstOrDefault() == null;
    }

    /// <summary>
    /// Preconditions: the property value must be a TimeSpan and the node must be a DataStorageRule,
    /// otherwise a cast exception is thrown. The group must be set.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<IDataEntity> GetTooSlowEntities(IConfigurationNode configurationNode, System.Reflection.PropertyInfo property)
    {
      TimeSpan loggingRate = (TimeSpan)property.GetValue(configurationNode);
      var allEntities = ((DataStorageRule)configurationNode).Group.AllEntities;

      // Example: with a logging rate of 1 second, an entity whose QuickestUpdateRate is 2 seconds
      // compares greater and is returned. An entity at exactly 1 second is not returned.
      return allEntities.Where(e => e.QuickestUpdateRate.CompareTo(loggingRate) > 0);
    }
  }
}
