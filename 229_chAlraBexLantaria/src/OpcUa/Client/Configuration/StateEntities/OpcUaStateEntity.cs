/*
 * Base type for a state entity whose state comes from an OPC UA node. It persists the node path
 * under the element name OpcUaState on top of the inherited definition, places itself in the
 * hardware view beneath its states group, and checks that its name is unique within that group.
 * Copying runs through the clone manager and then carries the node path over. Changing the node
 * path re-announces Name when auto-naming is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using OpcUaTexts = ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa;
using EnumerableComparisonValidationRule = ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules.EnumerableComparisonValidationRule<ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities.OpcUaStateEntity>;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities
{
  #region OpcUaStateEntity

  /// <summary>
  /// Represents a single entity that contains a status, which is determined depending on the data of an OPC server.
  /// </summary>
  [UniqueValidationClass("OpcUaStatesGroup", "Name", "331EBB59-B6F5-482C-8DE7-6402A5D01F0D", Level = ValidationResultLevel.ActivationError)]
  public abstract class OpcUaStateEntity : LantariaStateEntity
  {
    /// <summary>
    /// Creates persisting information
    /// </summary>
    public static readonly PersistedElementDefinition<OpcUaStateEntity> PersistanceDefinition = new PersistedElementDefinition<OpcUaStateEntity>("OpcUaState", new List<IPropertyDefinition<OpcUaStateEntity>>()
    {
      new ObjectDefinition<OpcUaStateEntity, string>("node", entity => entity.OpcUaNode, (entity, v) => entity.OpcUaNode = v, true)
    }, LantariaStateEntity.PersistanceDefinition);

    #region Overrides of ConfigurationNode

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType
    {
      get { return OpcUaConfigurationNodeTypeProvider.OpcUaStateEntity; }
    }

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition
    {
      get { return PersistanceDefinition; }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the full browse path of this node on OPC UA server as string.
    /// </summary>
    [LocalizedDisplayName(typeof(OpcUaTexts), nameof(OpcUaTexts.OpcUaNode))]
    public string OpcUaNode
    {
      get { return GetValue<string>(); }
      set { SetValue(value); }
    }

    /// <summary>
    /// Gets the link to the parent configuration node.
    /// </summary>
    [DependsOnProperty("Parent")]
    public OpcUaStatesGroup OpcUaStatesGroup
    {
      // Read from stored values; the attribute ties this property's change notification to Parent.
      get { return GetValue<OpcUaStatesGroup>(); }
    }

    /// <summary>
    /// Gets the device current state entity is involved in.
    /// </summary>
    [DependsOnProperty("OpcUaStatesGroup")]
    public OpcUaDevice OpcUaDevice
    {
      // Null when the entity has no states group yet.
      get { return OpcUaStatesGroup?.Device; }
    }

    /// <inheritdoc />
    public override bool CanTriggerDataLogging
    {
      // Always reports true, so every OPC UA state entity can trigger data logging.
      get { return true; }
    }

    /// <inheritdoc />
    public override Guid DefinitionId => Definition.Id;

    #endregion

    /// <summary>
    /// Several DataItem can govern this entity, but not in this case
    /// </summary>
    public override IEnumerable<ILantariaEntity> SourceEntities { get; } = Enumerable.Empty<ILantariaEntity>();


    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="OpcUaStateEntity"/> class.
    /// </summary>
    protected OpcUaStateEntity() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="OpcUaStateEntity"/> class.
    /// </summary>
    protected OpcUaStateEntity(Guid id) :
      base(id) { }

    #endregion

    #region Overrides of StateEntity

    /// <inheritdoc />
    public void CopyFrom(ConfigurationNode sourceNode, bool keepId)
    {
      // The current Id is captured first because the clone copy may overwrite it; with keepId it
      // is restored, otherwise the copied value stays.
      Guid id = Id;
      CopyFrom(sourceNode, new ConfigCloneManager(sourceNode.Type));
      if (keepId)
      {
        Id = id;
      }
    }

    #endregion

    #region Implementation of IConfigurationNode

    public override void GetViews(List<ConfigurationView> views)
    {
      // Hardware is added only when it is missing, so repeated calls on a shared list never
      // duplicate it.
      if (!views.Contains(ConfigurationView.Hardware))
      {
        views.Add(ConfigurationView.Hardware);
      }
    }

    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
      // True only if the OPC UA device type is among the arguments; a call with no arguments
      // returns false.
      return new List<DeviceType>(devices).Contains(OpcUaGlobalProvider.DeviceType);
    }

    public override IConfigurationNode GetParent(ConfigurationView view)
    {
      // In the hardware view the states group is the parent; other views fall back to the base
      // behaviour.
      return view.Equals(ConfigurationView.Hardware) ? OpcUaStatesGroup : base.GetParent(view);
    }

    public override ValidationRuleSet GetValidationRules()
    {
      // Compares this entity's name against the names of the state entities in its parent group
      // using an IsUnique check at ActivationError level. The message is built from the entity's
      // name; for example, a duplicate named Pump gives the localized text with Pump inserted.
      var uniqueNameValidationRules = new EnumerableComparisonValidationRule(ValidationResultLevel.ActivationError,
                                                                             se => new[] { se.Name },
                                                                             se => se.OpcUaStatesGroup.GetStateEntities().Select(x => x.Name),
                                                                             EnumerableComparisonType.IsUnique,
                                                                             se => string.Format(OpcUaTexts.StateNameMustBeUniqueValidation, se.Name),
                                                                             null,
                                                                             se => se.OpcUaStatesGroup);
      // The new rule is combined with the base rule set, so the inherited checks still run.
      return new ValidationRuleSet(GetType(), new List<ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules.IValidationRule>()
      {
        uniqueNameValidationRules
      }, base.GetValidationRules());
    }

    #region Overrides of NotifyConfigNode

    /// <inheritdoc />
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
      // Base handling runs first. A node change on an auto-named entity then raises a Name change
      // so that anything bound to the generated name re-reads it.
      base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
      if (propertyName == nameof(OpcUaNode) && IsAutoNaming)
      {
        RaisePropertyChanged(nameof(Name));
      }
    }
    #endregion

    protected override bool IsInView(ConfigurationView view)
    {
      // Unlike GetViews, this answers true for the hardware view alone.
      return Equals(view, ConfigurationView.Hardware);
    }

    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
      base.CopyFrom(sourceNode, cloneManager);
      // The base copy runs first. The node path is copied only when the source is also an OPC UA
      // state entity; otherwise the current path is kept.
      if (sourceNode is OpcUaStateEntity source)
      {
        OpcUaNode = source.OpcUaNode;
      }
    }

    protected override void GetParents(List<IConfigurationNode> parents)
    {
      base.GetParents(parents);
      // The states group is appended after the inherited parents.
      parents.Add(OpcUaStatesGroup);
    }

    #endregion
  }

  #endregion
}
