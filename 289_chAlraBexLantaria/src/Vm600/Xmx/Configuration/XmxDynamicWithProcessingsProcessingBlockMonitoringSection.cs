/*
 * Defines an abstract monitoring section that holds two optional child processings, a standard one
 * and an auxiliary one, stored through GetValue and SetValue under their property names. Whenever
 * either property is assigned a value of the matching type, that child's data entities are merged
 * into this section's DataEntities. Entity gathering is passed on to whichever children are
 * present. The static constructor registers both properties for persistence, chained to the parent
 * section's definition so inherited properties are persisted too.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public abstract class XmxDynamicWithProcessingsProcessingBlockMonitoringSection : XmxDynamicProcessingBlockMonitoringSection
{
    /// <summary>
    /// Built once in the static constructor; ElementDefinition returns it, so persistence sees this
    /// type's two properties plus everything from the parent definition.
    /// </summary>
    public static readonly PersistedElementDefinition<XmxDynamicWithProcessingsProcessingBlockMonitoringSection> PersistanceDefinition;

    public override Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The key "StandardProcessing" must match both the property definition in the static
    /// constructor and the case in HandleAfterNewValueSet, or the child's data entities are not
    /// merged.
    /// </summary>
    public XmxStandardDynamicProcessing StandardProcessing { get => GetValue<XmxStandardDynamicProcessing>("StandardProcessing"); set => SetValue(value, "StandardProcessing"); }

    public XmxAuxiliaryDynamicProcessing AuxiliaryProcessing { get => GetValue<XmxAuxiliaryDynamicProcessing>("AuxiliaryProcessing"); set => SetValue(value, "AuxiliaryProcessing"); }

    protected XmxDynamicWithProcessingsProcessingBlockMonitoringSection() { }
    
    protected XmxDynamicWithProcessingsProcessingBlockMonitoringSection(Guid id) : base(id) { }

    /// <summary>
    /// Does not call the base implementation; entities come only from the children, and a null
    /// child contributes nothing.
    /// </summary>
    public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
    {
        StandardProcessing?.GetEntities(entities);
        AuxiliaryProcessing?.GetEntities(entities);
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        // Base handling runs first, and only then are the new child's entities appended.
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        switch (propertyName)
        {
            // The type pattern also rejects null, so clearing a processing adds nothing; the
            // previous value's entities are not touched here.
            case "StandardProcessing" when newValue is XmxStandardDynamicProcessing vm600Processing:
                DataEntities.AddCollection(vm600Processing.DataEntities);
                break;

            case "AuxiliaryProcessing" when newValue is XmxAuxiliaryDynamicProcessing hydroProcessing:
                DataEntities.AddCollection(hydroProcessing.DataEntities);
                break;
        }
    }

    static XmxDynamicWithProcessingsProcessingBlockMonitoringSection()
    {
        var name = nameof(XmxDynamicWithProcessingsProcessingBlockMonitoringSection);

        var properties = new IPropertyDefinition<XmxDynamicWithProcessingsProcessingBlockMonitoringSection>[]
        {
            new ObjectDefinition<XmxDynamicWithProcessingsProcessingBlockMonitoringSection, XmxStandardDynamicProcessing>("StandardProcessing", s => s.StandardProcessing, (s, p) => s.StandardProcessing = p, true),
            new ObjectDefinition<XmxDynamicWithProcessingsProcessingBlockMonitoringSection, XmxAuxiliaryDynamicProcessing>("AuxiliaryProcessing", s => s.AuxiliaryProcessing, (s, p) => s.AuxiliaryProcessing = p, true)
        };

        // The parent definition is passed last so its properties are included in this type's
        // persisted element.
        PersistanceDefinition = new PersistedElementDefinition<XmxDynamicWithProcessingsProcessingBlockMonitoringSection>(name, properties, XmxDynamicProcessingBlockMonitoringSection.PersistanceDefinition);
    }
}
