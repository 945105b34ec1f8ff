/*
 * Maps a vector data entity to two analog nodes, Amplitude and Phase. Each node takes its own
 * unit, rectifiers and display range from the IVectorDataEntity configuration. CreateValueStates
 * builds both nodes once the base nodes exist. UpdateValue writes both from one
 * ILantariaVectorDataItem, and ExtractHistoricItem picks the amplitude or phase part of a stored
 * item according to which node is requested. PhasorDataEntityState derives from this class, adds a
 * frequency node and sends amplitude and phase requests back here.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States;

public class VectorDataEntityState : DataEntityState
{
    /// <summary>
    /// Uses the phase settings of the configuration: PhasePhysicalQuantity, the phase rectifiers
    /// and the phase display range.
    /// </summary>
    public AnalogItemState<float> Phase { get; set; }

    /// <summary>
    /// Uses the entity-level DefaultUnit, rectifiers and display range.
    /// </summary>
    public AnalogItemState<float> Amplitude { get; set; }


    public VectorDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, IDataEntity entity)
        : base(systemContext, nodeIdGenerator, parent, entity)
    {
    }


    public override IEnumerable<BaseDataVariableState> GetValueNodes()
    {
        // The order is Amplitude, then Phase, then the base nodes, which differs from the creation
        // order in CreateValueStates.
        return new[] { Amplitude, Phase }.Concat(base.GetValueNodes());
    }


    public override DataValue ExtractHistoricItem(DataItemState targetState, ILantariaDataItem dataItem)
    {
        if (dataItem is not ILantariaVectorDataItem vectorDataItem)
        {
            throw new ArgumentOutOfRangeException(nameof(dataItem), $@"Expected {nameof(ILantariaVectorDataItem)}");
        }

        // Settings come from the item's own Configuration rather than from Entity, for both the
        // phase and the amplitude branch.
        var entity = vectorDataItem.Configuration;

        if (Phase == targetState)
        {
            return StateHelper.BuildHistoricDataItem(
                entity.PhasePhysicalQuantity.DefaultUnit,
                entity.PhaseMeasuredDataRectifier,
                entity.PhasePreferredRectifier,
                vectorDataItem.Value.Phase,
                dataItem);
        }

        // Any target other than Phase or Amplitude goes on to DataEntityState.
        if (Amplitude != targetState)
        {
            return base.ExtractHistoricItem(targetState, dataItem);
        }

        return StateHelper.BuildHistoricDataItem(
            entity.DefaultUnit,
            entity.MeasuredDataRectifier,
            entity.PreferredRectifier,
            vectorDataItem.Value.Amplitude,
            dataItem);
    }


    public override void UpdateValue(ILantariaDataItem dataItem)
    {
        base.UpdateValue(dataItem);

        if (dataItem is not ILantariaVectorDataItem vectorDataItem)
        {
            throw new ArgumentOutOfRangeException(nameof(dataItem), $@"Expected {nameof(ILantariaVectorDataItem)}");
        }

        var entity = vectorDataItem.Configuration;

        // Both nodes are written from the same item, so Phase and Amplitude always reflect one
        // sample after each call.
        StateHelper.UpdateAnalogValueNode(
            Phase,
            entity.PhasePhysicalQuantity.DefaultUnit,
            entity.PhaseMeasuredDataRectifier,
            entity.PhasePreferredRectifier,
            vectorDataItem.Value.Phase,
            vectorDataItem);

        StateHelper.UpdateAnalogValueNode(
            Amplitude,
            entity.DefaultUnit,
            entity.MeasuredDataRectifier,
            entity.PreferredRectifier,
            vectorDataItem.Value.Amplitude,
            vectorDataItem);
    }


    protected override void CreateValueStates()
    {
        base.CreateValueStates();

        if (Entity is not IVectorDataEntity vectorDataEntity)
        {
            throw new InvalidOperationException("Could not cast to vector data entity");
        }

        var unit = vectorDataEntity.DefaultUnit;
        // The amplitude bounds go through the entity-level unit and rectifiers, matching the
        // amplitude write in UpdateValue.
        var maxFullDisplayValue = vectorDataEntity.MaxFullDisplayValue.ConvertTo(unit, vectorDataEntity.MeasuredDataRectifier, vectorDataEntity.PreferredRectifier);
        var minFullDisplayValue = vectorDataEntity.MinFullDisplayValue.ConvertTo(unit, vectorDataEntity.MeasuredDataRectifier, vectorDataEntity.PreferredRectifier);

        if (!maxFullDisplayValue.Unit.Equals(minFullDisplayValue.Unit))
        {
            throw new InvalidOperationException("Value min and max display values are not in the same unit.");
        }

        // The phase range is converted separately, into the default unit of PhasePhysicalQuantity
        // with the phase rectifiers, independent of the amplitude unit.
        var phaseUnit = vectorDataEntity.PhasePhysicalQuantity.DefaultUnit;
        var phaseMaxFullDisplayValue = vectorDataEntity.PhaseMaxFullDisplayValue.ConvertTo(phaseUnit, vectorDataEntity.PhaseMeasuredDataRectifier, vectorDataEntity.PhasePreferredRectifier);
        var phaseMinFullDisplayValue = vectorDataEntity.PhaseMinFullDisplayValue.ConvertTo(phaseUnit, vectorDataEntity.PhaseMeasuredDataRectifier, vectorDataEntity.PhasePreferredRectifier);

        // Applies the same single-unit check to the phase bounds; it raises the same message text
        // as the amplitude check.
        if (!phaseMaxFullDisplayValue.Unit.Equals(phaseMinFullDisplayValue.Unit))
        {
            throw new InvalidOperationException("Value min and max display values are not in the same unit.");
        }

        // Phase is created before Amplitude, and each node receives its own unit, range and
        // preferred rectifier.
        Phase = StateHelper.CreateAnalogValueNode<float>(
            this,
            NodeIdGenerator,
            "Phase",
            SystemContext,
            phaseUnit,
            phaseMinFullDisplayValue.Value,
            phaseMaxFullDisplayValue.Value,
            vectorDataEntity.PhasePreferredRectifier);

        Amplitude = StateHelper.CreateAnalogValueNode<float>(
            this,
            NodeIdGenerator,
            "Amplitude",
            SystemContext,
            unit,
            minFullDisplayValue.Value,
            maxFullDisplayValue.Value,
            vectorDataEntity.PreferredRectifier);
    }
}
