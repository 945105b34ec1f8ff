/*
 * Abstract configuration node for a VM600 relay that keeps its normal mode and latch setting,
 * exposes the slot it sits in and a one-based relay number, and takes part only in the hardware
 * view. Values are read and written by property name through the base node's GetValue and
 * SetValue, and the static persistence definition maps the same two settings for saving and
 * loading. Validation adds one rule on top of the base rules: the normal mode must not be left as
 * Unknown.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Relays;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using CommonBase = ch.AlraBex.Lantaria.Localization.Packages.Common.Base;
using Vm600Base = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Base;

namespace ch.AlraBex.Lantaria.Vm600.Configuration.Relay;

public abstract class Vm600Relay : ConfigurationNode, IRelay
{
    #region Static Definition

    /// <summary>
    /// The two property definitions pair each persisted setting with its getter and setter, and the
    /// base node's definition is passed along so the inherited properties are described too.
    /// </summary>
    public static readonly PersistedElementDefinition<Vm600Relay> PersistanceDefinition = new PersistedElementDefinition<Vm600Relay>(
        "Vm600Relay", // Persisted Name!!!
        new IPropertyDefinition<Vm600Relay>[]
        {
            new ObjectDefinition<Vm600Relay, RelayNormalMode>(nameof(RelayNormalMode), relay => relay.RelayNormalMode, (relay, energized) => relay.RelayNormalMode = energized, true),
            new ObjectDefinition<Vm600Relay, bool>(nameof(Latched), relay => relay.Latched, (relay, latch) => relay.Latched = latch, true)
        },
        ConfigurationNode.PersistanceDefinition,
        null);

    #endregion

    public abstract bool CanRemove { get; }

    public override IElementDefinition ElementDefinition
    {
        get
        {
            return PersistanceDefinition;
        }
    }

    public override Uri Image
    {
        get { return new Uri("pack://application:,,,/Lantaria.Vm600;component/Resources/Vm600Relay.ico"); }
    }

    /// <summary>
    /// Read by name from the node's value store; the attribute ties this value to Parent, so it is
    /// treated as changing whenever the parent changes.
    /// </summary>
    [DependsOnProperty(nameof(Parent))]
    public ISlot Slot
    {
        get { return GetValue<ISlot>(nameof(Slot)); }
    }

    public int RelayId
    {
        // Turns the zero-based slot index into a one-based relay number, so slot index 0 gives 1
        // and slot index 3 gives 4. When there is no slot, the null propagates to the ?? operator
        // and the result is -1.
        get => Slot?.Index + 1 ?? -1;
    }

    [LocalizedDisplayName(typeof(Relays), nameof(Relays.Mode))]
    public RelayNormalMode RelayNormalMode
    {
        get { return GetValue<RelayNormalMode>(nameof(RelayNormalMode)); }
        set { SetValue(value, nameof(RelayNormalMode)); }
    }

    [LocalizedDisplayName(typeof(CommonBase), nameof(CommonBase.Latched))]
    public bool Latched
    {
        get { return GetValue<bool>(nameof(Latched)); }
        set { SetValue(value, nameof(Latched)); }
    }

    protected override ConfigurationNodeType NodeType
    {
        get { return ConfigurationNodeTypeProvider.Vm600Relay; }
    }

    #region Constructor

    protected Vm600Relay()
    {
    }

    protected Vm600Relay(Guid id) : base(id)
    {
    }

    #endregion

    /// <summary>
    /// A relay is shown only in the hardware view and in no other configuration view.
    /// </summary>
    protected override bool IsInView(ConfigurationView view)
    {
        return ConfigurationView.Hardware.Equals(view);
    }

    /// <summary>
    /// Left empty because a relay has no child nodes to add to the list.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
    }

    public override ValidationRuleSet GetValidationRules()
    {
        var rules = base.GetValidationRules();

        var validationRules = new List<IValidationRule>();

        // Raises an ActivationError while the mode is still RelayNormalMode.Unknown, so the user
        // must choose a mode before activation.
        validationRules.Add(new PredicateValidationRule<Vm600Relay, RelayNormalMode>(ValidationResultLevel.ActivationError, relay => relay.RelayNormalMode, (relay, mode) => relay.RelayNormalMode != RelayNormalMode.Unknown, relay => Vm600Base.RelayNormalModeMustBeDefined, null, null));

        // Combines this type's rule with the base rules and keys the set by the runtime type, so
        // subclasses that do not override this method report under their own type.
        return new ValidationRuleSet(GetType(), validationRules, rules);
    }

    public override void GetViews(List<ConfigurationView> views)
    {
        // The list is shared with other nodes, so the check keeps Hardware from being added twice.
        if (!views.Contains(ConfigurationView.Hardware))
        {
            views.Add(ConfigurationView.Hardware);
        }
    }
}
