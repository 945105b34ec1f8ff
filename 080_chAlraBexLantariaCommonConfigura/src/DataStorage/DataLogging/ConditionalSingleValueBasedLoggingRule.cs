using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

#nullable disable
namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;

/// <summary>
/// Conditional rule that logs one static data entity, with a delta value that can be divided into
/// finer steps.
/// </summary>
public class ConditionalSingleValueBasedLoggingRule : ConditionalLoggingRule, IRefinableLoggingRule
{
  /// <summary>
  /// Entity is the one property passed false rather than true, unlike Mode and DeltaValue; the
  /// factory lets loading create the rule with its stored id.
  /// </summary>
  public static readonly PersistedElementDefinition<ConditionalSingleValueBasedLoggingRule> PersistanceDefinition = new PersistedElementDefinition<ConditionalSingleValueBasedLoggingRule>(nameof (ConditionalSingleValueBasedLoggingRule), new IPropertyDefinition<ConditionalSingleValueBasedLoggingRule>[3]
  {
    (IPropertyDefinition<ConditionalSingleValueBasedLoggingRule>) new ObjectDefinition<ConditionalSingleValueBasedLoggingRule, IStaticDataEntity>("Entity", (Func<ConditionalSingleValueBasedLoggingRule, IStaticDataEntity>) (rule => rule.Entity), (Action<ConditionalSingleValueBasedLoggingRule, IStaticDataEntity>) ((rule, dataEntity) => rule.Entity = dataEntity), false),
    (IPropertyDefinition<ConditionalSingleValueBasedLoggingRule>) new ObjectDefinition<ConditionalSingleValueBasedLoggingRule, LoggingRuleMode>("Mode", (Func<ConditionalSingleValueBasedLoggingRule, LoggingRuleMode>) (rule => rule.Mode), (Action<ConditionalSingleValueBasedLoggingRule, LoggingRuleMode>) ((rule, mode) => rule.Mode = mode), true),
    (IPropertyDefinition<ConditionalSingleValueBasedLoggingRule>) new ObjectDefinition<ConditionalSingleValueBasedLoggingRule, PhysicalValue>("DeltaValue", (Func<ConditionalSingleValueBasedLoggingRule, PhysicalValue>) (rule => rule.DeltaValue), (Action<ConditionalSingleValueBasedLoggingRule, PhysicalValue>) ((rule, deltaValue) => rule.DeltaValue = deltaValue), true)
  }, (Func<Guid, ConditionalSingleValueBasedLoggingRule>) (id => new ConditionalSingleValueBasedLoggingRule(id)), (IPersistedElementDefinition) ConditionalLoggingRule.PersistanceDefinition, (IEnumerable<string>) null);

  protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.ConditionalSingleValueBasedLoggingRule;

  public override IElementDefinition ElementDefinition => (IElementDefinition) ConditionalSingleValueBasedLoggingRule.PersistanceDefinition;

  [NotNullValidation(ValidationResultLevel.ActivationError)]
  public virtual IStaticDataEntity Entity { get; set; }

  public virtual LoggingRuleMode Mode { get; set; }

  [NotNullValidation(ValidationResultLevel.ActivationError)]
  public virtual PhysicalValue DeltaValue { get; set; }

  Type IRefinableLoggingRule.RefinedValueType => typeof (PhysicalValue);

  public override IEnumerable<IDataEntity> UsedDataEntities
  {
    get
    {
      // Copied into a list so the entity can be added without changing the base sequence.
      List<IDataEntity> usedDataEntities = base.UsedDataEntities.ToList<IDataEntity>();
      // The entity is added only if the comparer finds no equal entry, e.g. when the condition
      // already uses it.
      if (this.Entity != null && !usedDataEntities.Contains<IDataEntity>((IDataEntity) this.Entity, (IEqualityComparer<IDataEntity>) Singleton<DataEntityEqualityComparer>.Instance))
        usedDataEntities.Add((IDataEntity) this.Entity);
      return (IEnumerable<IDataEntity>) usedDataEntities;
    }
  }

  public ConditionalSingleValueBasedLoggingRule()
  {
  }

  private ConditionalSingleValueBasedLoggingRule(Guid id)
    : base(id)
  {
  }

  object IRefinableLoggingRule.GetRefinedValue(int refinementFactor)
  {
    // Divides the delta by the factor and keeps the unit: 10 with factor 4 gives 2.5. A null delta
    // or a factor of 0 or less gives null.
    return this.DeltaValue != (PhysicalValue) null && refinementFactor > 0 ? (object) new PhysicalValue(this.DeltaValue.Value / (float) refinementFactor, this.DeltaValue.Unit, true) : (object) null;
  }

  public override void RemoveReference(
    ConfigurationNode objToRemove,
    List<ConfigurationNode> modifiedObjects)
  {
    bool flag = false;
    // Compared by reference, so only this exact entity instance is cleared.
    if (objToRemove is IStaticDataEntity && this.Entity != null && (object) this.Entity == (object) objToRemove)
    {
      this.Entity = (IStaticDataEntity) null;
      flag = true;
    }
    if (flag && !modifiedObjects.Contains((ConfigurationNode) this))
      modifiedObjects.Add((ConfigurationNode) this);
    // The base then clears references inside the condition and may record this rule as well.
    base.RemoveReference(objToRemove, modifiedObjects);
  }

  protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
  {
    base.CopyFrom(sourceNode, cloneManager);
    // A copy of the whole configuration refers to the clone of the entity; any other copy refers
    // to the same entity as the source.
    if (!(sourceNode is ConditionalSingleValueBasedLoggingRule refinableLoggingRule))
      return;
    this.Entity = cloneManager.Origin.Equals(ConfigurationNodeTypeProvider.RootConfiguration) ? cloneManager.GetClone(refinableLoggingRule.Entity) : refinableLoggingRule.Entity;
    this.Mode = refinableLoggingRule.Mode;
    // The delta is cloned so the copy does not share the source's value; null stays null.
    this.DeltaValue = refinableLoggingRule.DeltaValue?.Clone();
  }

  protected override void ValidateNode(ValidationResultCollection results)
  {
    base.ValidateNode(results);
    // With no entity only the NotNull attribute reports; the active check below needs an entity.
    if (this.Entity == null)
      return;
    // An entity that is not active gives only a warning, since the rule can still be activated.
    this.ValidateProperty<ConditionalLoggingRule, bool>((Func<ConditionalLoggingRule, bool>) (rule => ((ConfigurationValidationFramework.IConfigurationValidable) this.Entity).IsActive), ValidationResultLevel.Warning, new Guid?(LantariaValidationResultMessageProvider.LoggingRuleEntityNotEnabled), nameof (Entity), (IConfigurationValidator<ConditionalLoggingRule, bool>) new ComparisonValidator<ConditionalLoggingRule, bool>(ComparisonOperator.Equal, true), results);
  }
}
