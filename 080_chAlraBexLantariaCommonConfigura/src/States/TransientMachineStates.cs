/*
 * Defines a configuration node that groups four transient machine states (run-up, run-down,
 * aborted run-up and aborted run-down) with a lower and upper limit and a source entity for those
 * limits. Every property is kept in the base class's value store through GetValue and SetValue.
 * The public constructor builds a complete default group. The protected Guid constructor is what
 * the persistence factory calls, so the group's contents then come from loaded data. A static
 * constructor registers the seven persisted properties, and GetValidationRules adds three checks
 * on the limits and their source to the inherited rules.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Colors;
using static ch.AlraBex.Lantaria.Extensions;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;
using Drawing = System.Drawing;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using Base = ch.AlraBex.Lantaria.Localization.Packages.Common.Base;
using AlarmsTexts = ch.AlraBex.Lantaria.Localization.Packages.Common.Alarms;
using MachineryTexts = ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery;

namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
  [LocalizedDisplayName(typeof(MachineryTexts), nameof(MachineryTexts.TransientMachineStates_Name))]
  public class TransientMachineStates : StatesGroup, IConfigurationNodeSlotElement, ITransientMachineStatesGroup
  {
    /// <summary>
    /// Assigned once in the static constructor, and returned by ElementDefinition, so every
    /// instance shares one definition.
    /// </summary>
    public static readonly PersistedElementDefinition<TransientMachineStates> PersistanceDefinition;

    public override Uri Image => new("ch.AlraBex.Lantaria.UiControls.Common;component/Images/trend-line.png");

    /// <summary>
    /// This property has no setter here; its value comes only from GetValue and is declared as
    /// depending on Parent.
    /// </summary>
    [DependsOnProperty(nameof(Parent))]
    public ISlot Slot => GetValue<ISlot>();

    /// <summary>
    /// Is null when the slot's parent is not a MachineStatesContainer; if Slot itself is null,
    /// reading this throws.
    /// </summary>
    public MachineStatesContainer Container => Slot.Parent as MachineStatesContainer;

    /// <summary>
    /// Combines the disabled flag, the parent and the limit source, so a change to LimitSource can
    /// change the reported activation.
    /// </summary>
    public override ActivationState ActivationState => DetermineActivationState(IsDisabled, Parent, LimitSource);

    [LocalizedDisplayName(typeof(Localization.Clients.Configurators.Configurator), nameof(Localization.Clients.Configurators.Configurator.LowerLimit_Name))]
    public PhysicalValue LowerLimit
    {
      get => GetValue<PhysicalValue>();
      set => SetValue(value);
    }

    [LocalizedDisplayName(typeof(Localization.Clients.Configurators.Configurator), nameof(Localization.Clients.Configurators.Configurator.UpperLimit_Name))]
    public PhysicalValue UpperLimit
    {
      get => GetValue<PhysicalValue>();
      set => SetValue(value);
    }

    /// <summary>
    /// Validation warns when this is null and reports information when the entity is inactive.
    /// </summary>
    [LocalizedDisplayName(typeof(AlarmsTexts), nameof(AlarmsTexts.SpeedText))]
    public IStaticDataEntity LimitSource
    {
      get => GetValue<IStaticDataEntity>();
      set => SetValue(value);
    }

    [LocalizedDisplayName(typeof(MachineryTexts), nameof(MachineryTexts.RunUpState))]
    public TransientMachineState RunUpState
    {
      get => GetValue<TransientMachineState>();
      set => SetValue(value);
    }

    [LocalizedDisplayName(typeof(MachineryTexts), nameof(MachineryTexts.RunDownState))]
    public TransientMachineState RunDownState
    {
      get => GetValue<TransientMachineState>();
      set => SetValue(value);
    }


    [LocalizedDisplayName(typeof(MachineryTexts), nameof(MachineryTexts.AbortedRunUpState))]
    public TransientMachineState AbortedRunUpState
    {
      get => GetValue<TransientMachineState>();
      set => SetValue(value);
    }

    [LocalizedDisplayName(typeof(MachineryTexts), nameof(MachineryTexts.AbortedRunDownState))]
    public TransientMachineState AbortedRunDownState
    {
      get => GetValue<TransientMachineState>();
      set => SetValue(value);
    }

    protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.TransientMachineStates;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;


    /// <summary>
    /// Removal is allowed unconditionally for this node type.
    /// </summary>
    public bool CanRemove => true;

        /// <summary>
        /// Creating all four states here means a new group never has null children, which
        /// GetChildren and InitializeColors depend on.
        /// </summary>
        public TransientMachineStates()
    {
      RunUpState = new TransientMachineState();
      RunDownState = new TransientMachineState();
      AbortedRunUpState = new TransientMachineState();
      AbortedRunDownState = new TransientMachineState();
      RunUpState.Name = Lantaria.Properties.Resources.TransientStates_DefaultName_RunUp;
      RunDownState.Name = Lantaria.Properties.Resources.TransientStates_DefaultName_RunDown;
      AbortedRunDownState.Name = Lantaria.Properties.Resources.TransientStates_DefaultName_AbortedRunDown;
      AbortedRunUpState.Name = Lantaria.Properties.Resources.TransientStates_DefaultName_AbortedRunUp;


      // Both limits start at 0 rpm, so the upper-not-below-lower rule passes on a fresh group (0
      // >= 0).
      LowerLimit = new PhysicalValue(0.0f, SystemUnitsProvider.Units.RevolutionPerMinute);
      UpperLimit = new PhysicalValue(0.0f, SystemUnitsProvider.Units.RevolutionPerMinute);
    }

    /// <summary>
    /// Sets nothing beyond the id, so after loading, any state missing from the data stays null.
    /// </summary>
    protected TransientMachineStates(Guid id) : base(id)
    {
    }

    /// <summary>
    /// Skips null states, so the list can hold fewer than four entries. The order is RunUp,
    /// RunDown, AbortedRunDown, AbortedRunUp.
    /// </summary>
    public List<TransientMachineState> GetAllTransientMachineStates()
    {
      List<TransientMachineState> temp = new List<TransientMachineState>(4);
      if (RunUpState != null)
        temp.Add(RunUpState);
      if (RunDownState != null)
        temp.Add(RunDownState);
      if (AbortedRunDownState != null)
        temp.Add(AbortedRunDownState);
      if (AbortedRunUpState != null)
        temp.Add(AbortedRunUpState);

      return temp;
    }

    /// <summary>
    /// Each picked colour is appended to the caller's list before the next pick, so every state's
    /// colour is chosen against the earlier ones too. The caller's list grows by four. This throws
    /// if any state is null, and the picking order differs from GetAllTransientMachineStates.
    /// </summary>
    public void InitializeColors(List<Drawing.Color> existingColors)
    {
      RunUpState.Color = ColorHelper.GetNextMostDifferentColor(existingColors, 3.4, 210);
      existingColors.Add(RunUpState.Color);

      AbortedRunUpState.Color = ColorHelper.GetNextMostDifferentColor(existingColors, 3.4, 210);
      existingColors.Add(AbortedRunUpState.Color);

      AbortedRunDownState.Color = ColorHelper.GetNextMostDifferentColor(existingColors, 3.4, 210);
      existingColors.Add(AbortedRunDownState.Color);

      RunDownState.Color = ColorHelper.GetNextMostDifferentColor(existingColors, 3.4, 210);
      existingColors.Add(RunDownState.Color);
    }

    public override string GetDefaultName()
    {
      return Base.TransientMachineStates_DefaultName;
    }

    /// <summary>
    /// Adds three rules on top of the base set. The first reports information when UpperLimit is
    /// below LowerLimit, checked only when both limits are non-null; for example, upper 100 and
    /// lower 500 triggers it. The second warns when LimitSource is null. The third reports
    /// information when LimitSource is not active, and its condition skips the check when
    /// LimitSource is null so it cannot dereference null.
    /// </summary>
    public override ValidationRuleSet GetValidationRules()
    {
      ValidationRuleSet rules = base.GetValidationRules();
      List<IValidationRule> list = new List<IValidationRule>
      {
        new ValueComparisonValidationRule<TransientMachineStates>(ValidationResultLevel.Information, 
                                                                  t => t.UpperLimit,
                                                                  t => t.LowerLimit,
                                                                  ValueComparisonType.GreaterOrEquals,
                                                                  t => string.Format(MachineryTexts.TransientMachineStateUpperLimitInvalidErrorMessage, t.UpperLimit, t.LowerLimit),
                                                                  t => t.UpperLimit != null && t.LowerLimit != null,
                                                                  n => n.UpperLimit),

        new IsNotNullValidationRule<TransientMachineStates, IConfigurationNode>(ValidationResultLevel.Warning, n => n.LimitSource ),
        new EqualsConstantValidationRule<TransientMachineStates,bool>(ValidationResultLevel.Information, 
                                                                      t => t.LimitSource.IsActive,
                                                                      true,
                                                                      t => MachineryTexts.TheSourceMeasurementIsdisabledNoTransientMachineStateWillBeGenerated,
                                                                      t => t.LimitSource != null)
      }; 
      
      // The new list and the inherited rule set are combined under this runtime type.
      return new ValidationRuleSet(GetType(),list, rules);
    }

    /// <summary>
    /// The view argument is ignored; the structural parent is returned for every view.
    /// </summary>
    public override IConfigurationNode GetParent(ConfigurationView view)
    {
      return Parent;
    }

    /// <summary>
    /// Unlike GetAllTransientMachineStates, this adds all four states without null checks, so a
    /// loaded group missing a state yields a null child.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
      children.Add(RunUpState);
      children.Add(RunDownState);
      children.Add(AbortedRunUpState);
      children.Add(AbortedRunDownState);
    }

    static TransientMachineStates()
    {
      const string typeName = nameof(TransientMachineStates);
      // Each entry pairs a property name with a getter and setter; LimitSource's entry is the only
      // one given an extra false argument.
      IPropertyDefinition<TransientMachineStates>[] properties =
      {
        new ObjectDefinition<TransientMachineStates, TransientMachineState>(nameof(RunUpState),
                                                                             n => n.RunUpState,
                                                                             (n, v) => n.RunUpState = v),
        new ObjectDefinition<TransientMachineStates, TransientMachineState>(nameof(RunDownState),
                                                                             n => n.RunDownState,
                                                                             (n, v) => n.RunDownState = v),
        new ObjectDefinition<TransientMachineStates, TransientMachineState>(nameof(AbortedRunUpState),
                                                                             n => n.AbortedRunUpState,
                                                                             (n, v) => n.AbortedRunUpState = v),
        new ObjectDefinition<TransientMachineStates, TransientMachineState>(nameof(AbortedRunDownState),
                                                                            n => n.AbortedRunDownState,
                                                                            (n, v) => n.AbortedRunDownState = v),
        new ObjectDefinition<TransientMachineStates,IStaticDataEntity>(nameof(LimitSource),
                                                                             n => n.LimitSource,
                                                                             (n, v) => n.LimitSource = v,
                                                                            false),
        new ObjectDefinition<TransientMachineStates,PhysicalValue>(nameof(UpperLimit),
                                                                       n => n.UpperLimit,
                                                                       (n, v) => n.UpperLimit = v),
        new ObjectDefinition<TransientMachineStates,PhysicalValue>(nameof(LowerLimit),
                                                                       n => n.LowerLimit,
                                                                       (n, v) => n.LowerLimit = v)



      };

      // The factory lambda uses the protected Guid constructor, and StatesGroup's definition is
      // passed so this type's entries are linked to those of its base class.
      PersistanceDefinition = new PersistedElementDefinition<TransientMachineStates>(typeName, 
                                                                   properties, 
                                                                   id => new TransientMachineStates(id), 
                                                                   StatesGroup.PersistanceDefinition);
    }
  }
}
