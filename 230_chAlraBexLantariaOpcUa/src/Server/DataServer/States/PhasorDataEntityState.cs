/*
 * Adds a frequency channel to the amplitude and phase that VectorDataEntityState already exposes
 * for a phasor entity. CreateValueStates builds the Frequency analog node after the base nodes
 * exist, with a display range converted to the frequency quantity's default unit. UpdateValue and
 * ExtractHistoricItem read the frequency from an ILantariaPhasorDataItem and hand every other node
 * request back to the vector base.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States;

public class PhasorDataEntityState : VectorDataEntityState
{
    /// <summary>
    /// Holds null after the constructor and is assigned only in CreateValueStates.
    /// </summary>
    public AnalogItemState<float> Frequency { get; set; }


    public PhasorDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, IDataEntity entity)
        : base(systemContext, nodeIdGenerator, parent, entity)
    {
    }


    public override IEnumerable<BaseDataVariableState> GetValueNodes()
    {
        // Frequency is placed first, so a phasor lists Frequency, Amplitude, Phase, then the nodes
        // of DataEntityState.
        return new[] { Frequency }.Concat(base.GetValueNodes());
    }


    public override DataValue ExtractHistoricItem(DataItemState targetState, ILantariaDataItem dataItem)
    {
        // The type check runs before the node match, so a request for Amplitude or Phase also
        // throws when the item is not a phasor item.
        if (dataItem is not ILantariaPhasorDataItem phasorDataItem)
        {
            throw new ArgumentOutOfRangeException(nameof(dataItem), $@"Expected {nameof(ILantariaPhasorDataItem)}");
        }

        if (Frequency != targetState)
        {
            return base.ExtractHistoricItem(targetState, dataItem);
        }

        // Frequency has no rectifiers, so both rectifier arguments are null here, as in
        // UpdateValue and CreateValueStates.
        return StateHelper.BuildHistoricDataItem(phasorDataItem.Configuration.FrequencyPhysicalQuantity.DefaultUnit, null, null, phasorDataItem.Value.Frequency, dataItem);
    }


    public override void UpdateValue(ILantariaDataItem dataItem)
    {
        base.UpdateValue(dataItem);

        if (dataItem is not ILantariaPhasorDataItem phasorDataItem)
        {
            throw new ArgumentOutOfRangeException(nameof(dataItem), $@"Expected {nameof(ILantariaPhasorDataItem)}");
        }

        StateHelper.UpdateAnalogValueNode(Frequency, phasorDataItem.Configuration.FrequencyPhysicalQuantity.DefaultUnit, null, null, phasorDataItem.Value.Frequency, phasorDataItem);
    }


    protected override void CreateValueStates()
    {
        base.CreateValueStates();

        if (Entity is not IPhasorDataEntity phasorDataEntity)
        {
            throw new InvalidOperationException("Could not cast to phasor entity");
        }

        var unit = phasorDataEntity.FrequencyPhysicalQuantity.DefaultUnit;
        // Unlike the vector ranges, the frequency bounds are converted with the unit alone and no
        // rectifiers.
        var maxFullDisplayValue = phasorDataEntity.FrequencyMaxFullDisplayValue.ConvertTo(unit);
        var minFullDisplayValue = phasorDataEntity.FrequencyMinFullDisplayValue.ConvertTo(unit);

        if (!maxFullDisplayValue.Unit.Equals(minFullDisplayValue.Unit))
        {
            throw new InvalidOperationException("Frequency min and max display values are not in the same unit.");
        }

        Frequency = StateHelper.CreateAnalogValueNode<float>(
            this,
            NodeIdGenerator,
            "Frequency",
            SystemContext,
            unit,
            minFullDisplayValue.Value,
            maxFullDisplayValue.Value,
            null);
    }
}
