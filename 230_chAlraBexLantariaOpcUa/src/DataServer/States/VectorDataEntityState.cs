/*
 * Exposes a vector data entity as OPC UA nodes by adding Phase and Amplitude analog items to the
 * nodes the base DataEntityState creates. CreateValueStates builds both nodes after the base
 * nodes. Their ranges come from the entity's full display values: Phase uses the phase quantity's
 * default unit and Amplitude uses the entity's default unit. UpdateValue and ExtractHistoricItem
 * convert live and historic values into those same units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer.States
{
    public class VectorDataEntityState : DataEntityState
    {
        #region Properties

        /// <summary>
        /// Assigned in CreateValueStates. UpdateValue dereferences Phase and Amplitude, so
        /// CreateValueStates must have run before it.
        /// </summary>
        public AnalogItemState<float> Phase { get; set; }

        public AnalogItemState<float> Amplitude { get; set; }

        #endregion


        #region Constructors

        public VectorDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the NodeStates which represent the values of the entity.
        /// </summary>
        /// <returns>A list of the value items.</returns>
        public override IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            // Amplitude and Phase come first, followed by the base entity's value nodes.
            return
            new BaseDataVariableState[]
            {
                Amplitude,
                Phase
            }.Concat(base.GetValueNodes());
        }

        public override DataValue ExtractHistoricItem(DataItemState targetState, ILantariaDataItem dataItem)
        {
            if (!(dataItem is ILantariaVectorDataItem vectorDataItem))
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), @"The data item is not a vector data item!");
            }


            // Matches by reference against this entity's own nodes. Any other target falls through
            // to the base implementation.
            if (Phase == targetState)
                return StateHelper.BuildHistoricDataItem(vectorDataItem.Configuration.PhasePhysicalQuantity.DefaultUnit,
                    vectorDataItem.Value.Phase, dataItem);
            
            if (Amplitude == targetState)
                return StateHelper.BuildHistoricDataItem(vectorDataItem.Configuration.DefaultUnit,
                    vectorDataItem.Value.Amplitude, dataItem);


            return base.ExtractHistoricItem(targetState, dataItem);
        }
        
        public override void UpdateValue(ILantariaDataItem dataItem)
        {
            // The base update runs before the type check. A non-vector item therefore still
            // updates the base nodes and only then throws.
            base.UpdateValue(dataItem);
            if (!(dataItem is ILantariaVectorDataItem vectorDataItem))
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), @"The data item is not a vector data item!");
            }
            
            Phase.UpdateAnalogValueNode(vectorDataItem.Configuration.PhasePhysicalQuantity.DefaultUnit, vectorDataItem.Value.Phase, vectorDataItem);
            Amplitude.UpdateAnalogValueNode(vectorDataItem.Configuration.DefaultUnit, vectorDataItem.Value.Amplitude, vectorDataItem);
        }

        #endregion

        #region IDataEntityState implementation

        protected override void CreateValueStates()
        {
            base.CreateValueStates();
            // Runs after the base nodes exist. An entity that is not an IVectorDataEntity cannot
            // supply phase or amplitude configuration, so it is rejected.
            if (!(Entity is IVectorDataEntity vectorDataEntity))
            {
                throw new InvalidOperationException();
            }
            
            //calculate and set full display value
            {
                var targetUnit = vectorDataEntity.DefaultUnit;

                
                // Both full display limits are converted into the target unit before their units
                // are compared. If the conversions end up in different units, they are rejected.
                var maxFDV = vectorDataEntity.MaxFullDisplayValue.ConvertTo(targetUnit);
                var minFDV = vectorDataEntity.MinFullDisplayValue.ConvertTo(targetUnit);
                if (!maxFDV.Unit.Equals(minFDV.Unit))
                {
                    throw new InvalidOperationException();
                }
                
                
                var phaseTargetUnit = vectorDataEntity.PhasePhysicalQuantity.DefaultUnit;
                var pFDVmax = vectorDataEntity.PhaseMaxFullDisplayValue.ConvertTo(phaseTargetUnit);
                var pFDVmin = vectorDataEntity.PhaseMinFullDisplayValue.ConvertTo(phaseTargetUnit);
                if (!pFDVmax.Unit.Equals(pFDVmin.Unit))
                {
                    throw new InvalidOperationException();
                }

                // Each min and max pair is passed on as the node's EURange, stored high-first.
                // Each node gets its own rectifier: the phase rectifier for Phase and the
                // measured-data rectifier for Amplitude.
                Phase = StateHelper.CreateAnalogValueNode<float>(this, NodeIdGenerator, nameof(Phase), SystemContext,
                    phaseTargetUnit, pFDVmin.Value, pFDVmax.Value, vectorDataEntity.PhaseMeasuredDataRectifier);
                Amplitude = StateHelper.CreateAnalogValueNode<float>(this, NodeIdGenerator, nameof(Amplitude), SystemContext,
                    targetUnit, minFDV.Value, maxFDV.Value, vectorDataEntity.MeasuredDataRectifier);
            }
        }
        
        #endregion
    }
}
