/*
 * Exposes a single-value data entity as one analog node, configured from an IStaticDataEntity and
 * fed by ILantariaScalarDataItem values. CreateValueStates first lets DataEntityState build its
 * own nodes, then adds this node with a display range converted to the entity's default unit using
 * its measured and preferred rectifiers. UpdateValue writes the node from a live item, and
 * ExtractHistoricItem rebuilds a stored value for it with the same unit and rectifiers. Requests
 * for any other node go back to the base class.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States;

public class ScalarDataEntityState : DataEntityState
{
    /// <summary>
    /// Created under the browse name "Value" even though the property is called Amplitude; it is
    /// null until CreateValueStates runs.
    /// </summary>
    public AnalogItemState<float> Amplitude { get; set; }


    public ScalarDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, IDataEntity entity)
        : base(systemContext, nodeIdGenerator, parent, entity)
    {
    }


    public override IEnumerable<BaseDataVariableState> GetValueNodes()
    {
        // The scalar node is listed ahead of the base class nodes.
        return new[] { Amplitude }.Concat(base.GetValueNodes());
    }


    public override DataValue ExtractHistoricItem(DataItemState targetState, ILantariaDataItem dataItem)
    {
        if (dataItem is not ILantariaScalarDataItem scalarDataItem)
        {
            throw new ArgumentOutOfRangeException(nameof(dataItem), $@"Expected {nameof(ILantariaScalarDataItem)}");
        }

        // Only the Amplitude node is handled here; any other target goes to DataEntityState with
        // the same item.
        if (Amplitude == targetState)
        {
            var entity = scalarDataItem.Configuration;
            return StateHelper.BuildHistoricDataItem(
                entity.DefaultUnit,
                entity.MeasuredDataRectifier,
                entity.PreferredRectifier,
                scalarDataItem.Value,
                dataItem);
        }

        return base.ExtractHistoricItem(targetState, dataItem);
    }


    public override void UpdateValue(ILantariaDataItem dataItem)
    {
        // The base class updates its own nodes before the scalar value is written.
        base.UpdateValue(dataItem);

        if (dataItem is not ILantariaScalarDataItem scalarDataItem)
        {
            throw new ArgumentOutOfRangeException(nameof(dataItem), $@"Expected {nameof(ILantariaScalarDataItem)}");
        }

        var entity = scalarDataItem.Configuration;

        StateHelper.UpdateAnalogValueNode(
            Amplitude,
            entity.DefaultUnit,
            entity.MeasuredDataRectifier,
            entity.PreferredRectifier,
            scalarDataItem.Value,
            scalarDataItem);
    }


    protected override void CreateValueStates()
    {
        base.CreateValueStates();

        if (Entity is not IStaticDataEntity staticDataEntity)
        {
            throw new InvalidOperationException("Could not cast to static data entity");
        }

        var unit = staticDataEntity.DefaultUnit;
        // Both bounds are converted with the same unit and rectifiers that UpdateValue passes for
        // live values.
        var maxFullDisplayValue = staticDataEntity.MaxFullDisplayValue.ConvertTo(unit, staticDataEntity.MeasuredDataRectifier, staticDataEntity.PreferredRectifier);
        var minFullDisplayValue = staticDataEntity.MinFullDisplayValue.ConvertTo(unit, staticDataEntity.MeasuredDataRectifier, staticDataEntity.PreferredRectifier);

        // Rejects a pair whose converted results do not share a unit, because the node takes a
        // single unit for both ends of its range.
        if (!maxFullDisplayValue.Unit.Equals(minFullDisplayValue.Unit))
        {
            throw new InvalidOperationException("Value min and max display values are not in the same unit.");
        }

        // The preferred rectifier is handed to the node as well, unlike the frequency node of a
        // phasor, which gets null.
        Amplitude = StateHelper.CreateAnalogValueNode<float>(
            this,
            NodeIdGenerator,
            "Value",
            SystemContext,
            unit,
            minFullDisplayValue.Value,
            maxFullDisplayValue.Value,
            staticDataEntity.PreferredRectifier);
    }
}
