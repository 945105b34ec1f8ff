/*
 * Concrete conditional logging rule that watches one static data entity, with a logging mode and a
 * delta value. As an IRefinableLoggingRule it gives a finer delta by dividing the configured one.
 * The entity is added to the inherited used entities, cleared when it is removed from the
 * configuration, taken from the clone manager when the root configuration is copied, and checked
 * for being active during validation.
 */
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

public class ConditionalSingleValueBasedLoggingRule : ConditionalLoggingRule, IRefinableLoggingRule
{
  /// <summary>
  /// The factory lambda calls the private Guid constructor, so a persisted rule is recreated with
  /// its stored id. Inherited values come from ConditionalLoggingRule.PersistanceDefinition.
  /// </summary>
  public static readonly PersistedElementDefinition<ConditionalSingleValueBasedLoggingRule> PersistanceDefinition = new PersistedElementDefinition<ConditionalSingleValueBasedLoggingRule>(nameof (ConditionalSingleValueBasedLoggingRule), new IPropertyDefinition<ConditionalSingleValueBasedLoggingRule>[3]
  {
     new ObjectDefinition<ConditionalSingleValueBasedLoggingRule, IStaticDataEntity>("Entity",  rule => rule.Entity,  (rule, dataEntity) => rule.Entity = dataEntity, false),
     new ObjectDefinition<ConditionalSingleValueBasedLoggingRule, LoggingRuleMode>("Mode",  rule => rule.Mode,  (rule, mode) => rule.Mode = mode, true),
     new ObjectDefinition<ConditionalSingleValueBasedLoggingRule, PhysicalValue>("DeltaValue",  rule => rule.DeltaValue,  (rule, deltaValue) => rule.DeltaValue = deltaValue, true)
  }, id => new ConditionalSingleValueBasedLoggingRule(id), ConditionalLoggingRule.PersistanceDefinition, null);

  protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.ConditionalSingleValueBasedLoggingRule;

  public override IElementDefinition ElementDefinition => PersistanceDefinition;

  [NotNullValidation(ValidationResultLevel.ActivationError)]
  public virtual IStaticDataEntity Entity { get; set; }

  public virtual LoggingRuleMode Mode { get; set; }

  [NotNullValidation(ValidationResultLevel.ActivationError)]
  public virtual PhysicalValue DeltaValue { get; set; }

  /// <summary>
  /// Matches what GetRefinedValue returns.
  /// </summary>
  Type IRefinableLoggingRule.RefinedValueType => typeof (PhysicalValue);

  public override IEnumerable<IDataEntity> UsedDataEntities
  {
    get
    {
      // Works on a list copy of the base result so the entity can be appended. The comparer check
      // prevents a second entry when the condition already uses the same entity.
      List<IDataEntity> usedDataEntities = base.UsedDataEntities.ToList<IDataEntity>();
      if (this.Entity != null && !usedDataEntities.Contains<IDataEntity>(Entity, Singleton<DataEntityEqualityComparer>.Instance))
        usedDataEntities.Add(Entity);
      return usedDataEntities;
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
    // Divides the delta and keeps its unit: a delta of 0.5 with factor 5 gives 0.1 in the same
    // unit. Null is returned when no delta is set or the factor is 0 or negative, which also
    // avoids dividing by zero.
    return this.DeltaValue != null && refinementFactor > 0 ? new PhysicalValue(this.DeltaValue.Value / refinementFactor, this.DeltaValue.Unit, true) : (object) null;
  }

  public override void RemoveReference(
    ConfigurationNode objToRemove,
    List<ConfigurationNode> modifiedObjects)
  {
    bool flag = false;
    // Only the exact entity held by this rule is cleared. The null entity then fails the
    // NotNullValidation on Entity as an activation error.
    if (objToRemove is IStaticDataEntity && this.Entity != null && Entity == objToRemove)
    {
      this.Entity = null;
      flag = true;
    }
    if (flag && !modifiedObjects.Contains(this))
      modifiedObjects.Add(this);
    // Always called, so references inside the condition are removed as well.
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
    // The delta is cloned rather than shared, and a missing delta stays null.
    this.DeltaValue = refinableLoggingRule.DeltaValue?.Clone();
  }

  protected override void ValidateNode(ValidationResultCollection results)
  {
    base.ValidateNode(results);
    // A missing entity is not checked here, and the check below would dereference it.
    if (this.Entity == null)
      return;
    // An inactive entity is only a warning, so the rule can still be activated.
    this.ValidateProperty<ConditionalLoggingRule, bool>(rule => Entity.IsActive, ValidationResultLevel.Warning, new Guid?(LantariaValidationResultMessageProvider.LoggingRuleEntityNotEnabled), nameof (Entity), new ComparisonValidator<ConditionalLoggingRule, bool>(ComparisonOperator.Equal, true), results);
  }
}
