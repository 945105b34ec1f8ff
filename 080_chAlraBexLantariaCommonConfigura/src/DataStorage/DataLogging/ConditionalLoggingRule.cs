/*
 * Abstract logging rule that extends the base data logging rule with an optional condition, an
 * optional time delay and an optional timeout, each switched on by its own flag. Both constructors
 * set the defaults through Initialize. CopyFrom takes these six values from another rule of this
 * kind. Validation and the used-entity lists look at the condition only while ConditionEnabled is
 * set, whereas RemoveReference cleans the condition whether it is enabled or not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

#nullable disable
namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;

public abstract class ConditionalLoggingRule : DataLoggingRule
{
  /// <summary>
  /// Lists the six values this class adds and chains to DataLoggingRule.PersistanceDefinition for
  /// the inherited ones. No construction lambda is passed, which fits an abstract class that cannot
  /// be instantiated.
  /// </summary>
  public static readonly PersistedElementDefinition<ConditionalLoggingRule> PersistanceDefinition = new PersistedElementDefinition<ConditionalLoggingRule>(nameof (ConditionalLoggingRule), new IPropertyDefinition<ConditionalLoggingRule>[6]
  {
     new ObjectDefinition<ConditionalLoggingRule, bool>("ConditionEnabled",  rule => rule.ConditionEnabled,  (rule, s) => rule.ConditionEnabled = s, true),
     new ObjectDefinition<ConditionalLoggingRule, LantariaCondition>("Condition",  rule => rule.Condition,  (rule, s) => rule.Condition = s, true),
     new ObjectDefinition<ConditionalLoggingRule, bool>("TimeDelayEnabled",  rule => rule.TimeDelayEnabled,  (rule, s) => rule.TimeDelayEnabled = s, true),
     new ObjectDefinition<ConditionalLoggingRule, TimeSpan>("TimeDelay",  rule => rule.TimeDelay,  (rule, s) => rule.TimeDelay = s, true),
     new ObjectDefinition<ConditionalLoggingRule, bool>("TimeoutEnabled",  rule => rule.TimeoutEnabled,  (rule, s) => rule.TimeoutEnabled = s, true),
     new ObjectDefinition<ConditionalLoggingRule, TimeSpan>("Timeout",  rule => rule.Timeout,  (rule, s) => rule.Timeout = s, true)
  }, DataLoggingRule.PersistanceDefinition, null);

  public override IElementDefinition ElementDefinition => PersistanceDefinition;

  public virtual bool ConditionEnabled { get; set; }

  public virtual LantariaCondition Condition { get; set; }

  public virtual bool TimeDelayEnabled { get; set; }

  public virtual TimeSpan TimeDelay { get; set; }

  public virtual bool TimeoutEnabled { get; set; }

  public virtual TimeSpan Timeout { get; set; }

  public override IEnumerable<IDataEntity> UsedDataEntities
  {
    get
    {
      IEnumerable<IDataEntity> usedDataEntities = base.UsedDataEntities;
      // Condition entities are merged only when the condition is enabled and present; a disabled
      // but still stored condition is ignored. Union drops duplicates by
      // DataEntityEqualityComparer, so base A,B plus condition B,C yields A,B,C.
      return this.ConditionEnabled && this.Condition != null ? usedDataEntities.Union<IDataEntity>(this.Condition.GetUsedDataEntities<IDataEntity>(), Singleton<DataEntityEqualityComparer>.Instance) : usedDataEntities;
    }
  }

  public override IEnumerable<ILantariaStateEntity> UsedStateEntities
  {
    get
    {
      IEnumerable<ILantariaStateEntity> usedStateEntities = base.UsedStateEntities;
      // Same rule as the data entities: state entities of the condition count only while it is
      // enabled, and duplicates are removed by StateEntityEqualityComparer.
      return this.ConditionEnabled && this.Condition != null ? usedStateEntities.Union<ILantariaStateEntity>(this.Condition.GetUsedStateEntities(), Singleton<StateEntityEqualityComparer>.Instance) : usedStateEntities;
    }
  }

  /// <summary>
  /// Both constructors call Initialize, so a rule has the same defaults whichever path created it.
  /// </summary>
  protected ConditionalLoggingRule() => this.Initialize();

  protected ConditionalLoggingRule(Guid id)
    : base(id)
  {
    this.Initialize();
  }

  protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
  {
    base.CopyFrom(sourceNode, cloneManager);
    // A source of another type keeps only what the base class copied.
    if (!(sourceNode is ConditionalLoggingRule conditionalLoggingRule))
      return;
    this.ConditionEnabled = conditionalLoggingRule.ConditionEnabled;
    // The condition goes through Clone(false) instead of being assigned directly, and a null
    // source condition stays null.
    this.Condition = (conditionalLoggingRule.Condition?.Clone(false));
    this.TimeDelayEnabled = conditionalLoggingRule.TimeDelayEnabled;
    this.TimeDelay = conditionalLoggingRule.TimeDelay;
    this.TimeoutEnabled = conditionalLoggingRule.TimeoutEnabled;
    this.Timeout = conditionalLoggingRule.Timeout;
  }

  protected override void ValidateNode(ValidationResultCollection results)
  {
    base.ValidateNode(results);
    // With the condition disabled nothing below is checked, even if a broken condition is still
    // stored.
    if (!this.ConditionEnabled)
      return;
    // An enabled but missing condition is an activation error.
    this.ValidateProperty<ConditionalLoggingRule, LantariaCondition>(rule => this.Condition, ValidationResultLevel.ActivationError, "Condition", Singleton<NotNullValidator<ConditionalLoggingRule, LantariaCondition>>.Instance, results);
    // Stops here because the next two checks call members on Condition.
    if (this.Condition == null)
      return;
    // IsWellConfigured must return true; otherwise an activation error with the ConditionNotValid
    // message is added.
    this.ValidateProperty<ConditionalLoggingRule, bool>(rule => this.Condition.IsWellConfigured(), ValidationResultLevel.ActivationError, new Guid?(LantariaValidationResultMessageProvider.ConditionNotValid), "Condition", new ComparisonWithValidator<ConditionalLoggingRule, bool>(ComparisonOperator.Equal, rule => true, "Condition"), results);
    // Deactivated elements in the condition give only a warning, so the rule can still be
    // activated.
    this.ValidateProperty<ConditionalLoggingRule, bool>(rule => this.Condition.HasDeactivatedElements(), ValidationResultLevel.Warning, new Guid?(LantariaValidationResultMessageProvider.ConditionHasDeactivatedElements), "Condition", new ComparisonWithValidator<ConditionalLoggingRule, bool>(ComparisonOperator.Equal, rule => false, "Condition"), results);
  }

  public override void RemoveReference(
    ConfigurationNode objToRemove,
    List<ConfigurationNode> modifiedObjects)
  {
    bool flag = false;
    // The condition is cleaned even when ConditionEnabled is false, so no stale reference stays
    // behind if it is enabled later.
    if (this.Condition != null)
      flag |= this.Condition.RemoveReference(objToRemove);
    // The rule is added to modifiedObjects at most once, and only if the condition reported a
    // change.
    if (flag && !modifiedObjects.Contains(this))
      modifiedObjects.Add(this);
    base.RemoveReference(objToRemove, modifiedObjects);
  }

  /// <summary>
  /// All three features start switched off, with a delay of one second and a timeout of one hour
  /// ready for when a flag is turned on. Condition is not set here.
  /// </summary>
  private void Initialize()
  {
    this.ConditionEnabled = false;
    this.TimeDelayEnabled = false;
    this.TimeDelay = TimeSpan.FromSeconds(1.0);
    this.TimeoutEnabled = false;
    this.Timeout = TimeSpan.FromHours(1.0);
  }
}
