/*
 * Models an abstract XMC processing block: a configuration node whose parent is a card, holding an
 * ordered collection of extraction processings, a user ID that is either supplied by the subclass
 * or set by hand, and an alarm state entity. The persistence definition stores sort index,
 * extractions and both user ID properties on top of the base processing-block definition. Adding,
 * removing and copying children all keep the Extractions collection in step. The block's check
 * state is derived from its extractions. Alarm queries read the static data entities reached
 * through the inherited GetEntities.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
  public abstract class XmcProcessingBlock : ProcessingBlock, IAlarmStateEntityOwner
  {
    /// <summary>
    /// CustomUserId is saved through its getter, so a block with no custom value is written with
    /// AutoUserId in its place.
    /// </summary>
    public static readonly PersistedElementDefinition<XmcProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<XmcProcessingBlock>("XmcProcessingBlock",
      new IPropertyDefinition<XmcProcessingBlock>[]
      {
        new ObjectDefinition<XmcProcessingBlock, int>("SortIndex", n=>n.SortIndex, (d,s)=>d.SortIndex=s),
        new CollectionDefinition<XmcProcessingBlock, XmcExtractionProcessing>("Extractions", n=>n.Extractions, (n, v)=>n.Extractions.Add(v), (n, v)=>n.Extractions.Remove(v)),
        new ObjectDefinition<XmcProcessingBlock, bool>(nameof(UseAutoUserId), n => n.UseAutoUserId, (n, v) => n.UseAutoUserId = v),
        new ObjectDefinition<XmcProcessingBlock, string>(nameof(CustomUserId), n => n.CustomUserId, (n, v) => n.CustomUserId = v)
      }, ProcessingBlock.PersistanceDefinition);

    /// <summary>
    /// Holds the raw custom value; trimming and the fallback to AutoUserId happen only when it is
    /// read.
    /// </summary>
    private string _customUserId;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public int SortIndex { get; set; }
    [DependsOnProperty("Parent")]
    public IXmcCard Card => GetValue<IXmcCard>("Parent");
    public ItemCollection<XmcExtractionProcessing> Extractions 
    { 
      get => GetValue<ItemCollection<XmcExtractionProcessing>>(nameof(Extractions)); 
      set => SetValue<ItemCollection<XmcExtractionProcessing>>(value, nameof(Extractions)); 
    }
    public abstract XmcProcessingBlockType ProcessingBlockType { get; }
    public abstract IPoint Point { get; }
    public abstract PhysicalQuantity ElectricalPhysicalQuantity { get; }
    /// <summary>
    /// Only this constructor adds the alarm state entity; the Guid constructor leaves StateEntities
    /// untouched.
    /// </summary>
    protected XmcProcessingBlock()
    {
      Extractions = new ItemCollection<XmcExtractionProcessing>();
      CreateStateEntities();
    }
    protected XmcProcessingBlock(Guid id)
      :base(id)
    {
      Extractions = new ItemCollection<XmcExtractionProcessing>();
    }

    /// <summary>
    /// Combines the extractions' states: any PartCheck wins at once, a mix of Checked and
    /// NotChecked gives PartCheck, otherwise the single shared state; e.g. {Checked, NotChecked}
    /// gives PartCheck.
    /// </summary>
    public override CheckState CheckState
    {
      get
      {
        bool haveDisabled = false;
        bool haveEnabled = false;

        foreach (var extraction in Extractions)
        {
          if (extraction.CheckState == CheckState.PartCheck)
            return CheckState.PartCheck;

          haveDisabled |= extraction.CheckState == CheckState.NotChecked;
          haveEnabled  |= extraction.CheckState == CheckState.Checked;
        }

        // With no extractions neither flag is set, so an empty block reports Checked.
        if (haveDisabled == false)
          return CheckState.Checked;

        if (haveEnabled == false)
          return CheckState.NotChecked;

        return CheckState.PartCheck;
      }
    }
    public override ActivationState ActivationState
    {
      get { return DetermineActivationState(IsDisabled, Card); }
    }
    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
      var modified = false;

      // Membership is tested by Id, so a different instance with the same Id is still removed.
      if (objToRemove is XmcExtractionProcessing extraction && Extractions.Contains(extraction.Id))
      {
        Extractions.Remove(extraction);
        modified = true; 
      }

      // The block is listed at most once, even if several calls report a change.
      if (modified && !modifiedObjects.Contains(this))
        modifiedObjects.Add(this);

      // The base class is always given the chance to drop its own references, whether or not an
      // extraction was removed.
      base.RemoveReference(objToRemove, modifiedObjects);
    }


    /// <summary>
    /// Extractions are appended with a sort index one above the current maximum; existing indices 0
    /// and 3 give 4, and an empty collection gives 0, so gaps are never filled.
    /// </summary>
    public override bool AddChild(ConfigurationNode childObj)
    {
      if (childObj is XmcExtractionProcessing extraction)
      {
        var maxExpansionIndex = -1;
        if (Extractions.Count > 0)
        {
          maxExpansionIndex = Extractions.Select(pb => pb.SortIndex).Max();
        }
        maxExpansionIndex++;
        extraction.SortIndex = maxExpansionIndex;
        Extractions.Add(extraction);
        return true;
      }
      return base.AddChild(childObj);
    }

    /// <summary>
    /// Gets all entities which represent possible alarm sources (<see cref="IStaticDataEntity"/> with an implementation of <see cref="ILantariaStateEntity"/> for the alarm state).
    /// </summary>
    public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
    {
      // Each static data entity is mapped to its alarm state entity by the alarm state
      // definition's Id, and the result is materialized into a list.
      return GetEntities<IStaticDataEntity>().Values
        .Select(e => e.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id))
        .ToList();
    }

    /// <summary>
    /// Gets all alarms configured for any <see cref="IStaticDataEntity"/> with an alarm state implementation.
    /// </summary>
    public IEnumerable<IAlarm> GetSourceAlarms()
    {
      return GetEntities<IStaticDataEntity>().Values
        .SelectMany(e => e.Alarms)
        .ToList();
    }

    /// <summary>
    /// Blocks show in the hardware view always, and in the machinery view only when the concrete
    /// type implements IPoint.
    /// </summary>
    protected override bool IsInView(ConfigurationView view)
    {
      if (view.Equals(ConfigurationView.Hardware))
        return true;
      return (view.Equals(ConfigurationView.Machinery) && (this is IPoint));
    }

    #region Copy
    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
       base.CopyFrom(sourceNode, cloneManager);

      if(sourceNode is XmcProcessingBlock sourceProcBlock)
      {
        // copy properties
        UseAutoUserId = sourceProcBlock.UseAutoUserId;
        // The field is copied rather than CustomUserId, so an unset custom value stays unset
        // instead of becoming this block's AutoUserId.
        _customUserId = sourceProcBlock._customUserId;
        SortIndex = sourceProcBlock.SortIndex;

        // copy extractions
        foreach(var xmcExtraction in sourceProcBlock.Extractions)
        {
          // Clones are appended, so extractions already on this block are kept alongside the
          // copies.
          Extractions.Add(cloneManager.GetClone(xmcExtraction));
        }
      }

    }
    #endregion

    protected override void ValidateNode(ValidationResultCollection results)
    {
      base.ValidateNode(results);

      // Because CustomUserId falls back to AutoUserId, the generated ID is validated when no
      // custom value is set; a failure blocks saving.
      this.ValidateProperty(de => de.CustomUserId, ValidationResultLevel.SavingError, "UserId", new UserIdValidator<XmcProcessingBlock>(ConfigurationView.Hardware), results);
    }

    #region DeviceType and BaseName

    [DefaultValue(true)]
    public bool UseAutoUserId { get; set; } = true;
    protected override string HardwareUserId
    {
      // Unlike CustomUserId, this yields null when auto mode is off and no custom value is set.
      get { return UseAutoUserId ? AutoUserId : _customUserId?.Trim(); }
    }

    public DeviceType DeviceType { get => Card?.DeviceType; }
    public string CustomUserId
    {
      // A whitespace-only custom value trims to an empty string, not null, so it does not fall
      // back to AutoUserId.
      get => _customUserId?.Trim() ?? AutoUserId;
      set => _customUserId = value;
    }
    public abstract string AutoUserId { get; }
    #endregion

    private void CreateStateEntities()
    {
      StateEntities.Add(new LantariaAlarmStateEntity());
    }

  }
}
