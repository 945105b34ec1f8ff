/*
 * Exposes a two-dimensional vector entity as two float analog nodes, X and Y, on top of the nodes
 * the base entity state creates. CreateValueStates builds both nodes once from the entity's vector
 * configuration, with display ranges converted into the entity's default unit. UpdateValue then
 * writes each live vector item's X and Y components into those nodes. ExtractHistoricItem turns a
 * stored item into a DataValue for whichever node a history request targets. Each override calls
 * the base version so the inherited nodes keep working, and X and Y stay null until
 * CreateValueStates has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Data;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcUa.DataServer.States;
using Opc.Ua;
using Opc.Ua.Server;
using Calrito.Opc.Ua.Server;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer.States
{
    /// <summary>
    /// Location of the Configuration : ch.AlraBex.Lantaria.Common.Configuration.DataEntities
    /// </summary>
    public class CartesianDataEntityState : DataEntityState
    {
        #region BaseValueState Properties
        /// <summary>
        /// Assigned in CreateValueStates; GetValueNodes and the reference comparisons in
        /// ExtractHistoricItem depend on it being set first.
        /// </summary>
        public AnalogItemState<float> X { get; set; }
        public AnalogItemState<float> Y { get; set; }
        #endregion BaseValueState Properties

        public CartesianDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        {
        }

        public override IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            // X and Y come first, followed by the inherited nodes; if CreateValueStates has not
            // run yet, the two leading entries are null.
            return new AnalogItemState<float>[] { X, Y }.Concat(base.GetValueNodes());
        }

        public override DataValue ExtractHistoricItem(DataItemState targetState, ILantariaDataItem dataItem)
        {
            // The type check runs before any node comparison, so a non-vector item is rejected
            // even when the target is one of the inherited nodes.
            if (!(dataItem is ILantariaVectorDataItem lantariaDataItem))
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), "ILantariaVectorDataItem type expected");
            }

            // Reference equality on the node object picks the component; a node that is neither X
            // nor Y falls through to the base class.
            if (X == targetState)
            {
                return StateHelper.BuildHistoricDataItem(Entity.DefaultUnit, lantariaDataItem.CartesianValue.X, dataItem);
            }

            if (Y == targetState)
            {
                return StateHelper.BuildHistoricDataItem(Entity.DefaultUnit, lantariaDataItem.CartesianValue.Y, dataItem);
            }

            return base.ExtractHistoricItem(targetState, dataItem);
        }

        #region NodeState Extensions

        public override void UpdateValue(ILantariaDataItem dataItem)
        {
            // The base nodes are updated before the type check, so a non-vector item has already
            // changed them when the exception is thrown.
            base.UpdateValue(dataItem);

            if (!(dataItem is ILantariaVectorDataItem lantariaDataItem))
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), "ILantariaVectorDataItem type expected");
            }


            // Both components are written in Entity.DefaultUnit, the same unit the nodes were
            // created with in CreateValueStates.
            StateHelper.UpdateAnalogValueNode(X, Entity.DefaultUnit, lantariaDataItem.CartesianValue.X, lantariaDataItem);

            StateHelper.UpdateAnalogValueNode(Y, Entity.DefaultUnit,
                lantariaDataItem.CartesianValue.Y, lantariaDataItem);
        }

        protected override void CreateValueStates()
        {
            // Base states are created first, and the X and Y nodes are added after them.
            base.CreateValueStates();

            if (!(Entity is IVectorDataEntity vectorConfiguration))
            {
                throw new InvalidOperationException("expected IVectorDataEntity, but Entity was neither IVectorDataEntity nor IDataEntity");
            }

            // One unit serves both axes, so X and Y report in the same unit.
            Unit xyDisplayUnit = vectorConfiguration.DefaultUnit;

            // Each limit is converted into the shared unit, so the node range matches the unit the
            // node is labelled with. Limits configured in another unit are passed on as their
            // equivalent values in DefaultUnit.
            PhysicalValue xUpperFullDisplayValue = vectorConfiguration.XMaxFullDisplayValue.ConvertTo(xyDisplayUnit);
            PhysicalValue xLowerFullDisplayValue = vectorConfiguration.XMinFullDisplayValue.ConvertTo(xyDisplayUnit);

            // Creation stops with an exception unless both converted X limits carry the same unit.
            if (!xUpperFullDisplayValue.Unit.Equals(xLowerFullDisplayValue.Unit))
            {
                throw new InvalidOperationException("Error creating vector node : Upper full display value and lower full display value units for the X dimension are different ");
            }

            PhysicalValue yUpperFullDisplayValue = vectorConfiguration.YMaxFullDisplayValue.ConvertTo(xyDisplayUnit);
            PhysicalValue yLowerFullDisplayValue = vectorConfiguration.YMinFullDisplayValue.ConvertTo(xyDisplayUnit);

            if (!yUpperFullDisplayValue.Unit.Equals(yLowerFullDisplayValue.Unit))
            {
                throw new InvalidOperationException("Error creating vector node : Upper full display value and lower full display value units for the X dimension are different ");
            }

            // The lower limit is passed before the upper one, and the node is named X and gets the
            // entity's rectifier; Y below is built the same way from its own limits.
            X = StateHelper.CreateAnalogValueNode<float>(this,
                              NodeIdGenerator,
                              "X",
                              SystemContext,
                              xyDisplayUnit,
                              xLowerFullDisplayValue.Value,
                              xUpperFullDisplayValue.Value,
                              vectorConfiguration.MeasuredDataRectifier,
                              100d,
                              5,
                              true);

            Y = StateHelper.CreateAnalogValueNode<float>(this,
                              NodeIdGenerator,
                              "Y",
                              SystemContext,
                              xyDisplayUnit,
                              yLowerFullDisplayValue.Value,
                              yUpperFullDisplayValue.Value,
                              vectorConfiguration.MeasuredDataRectifier,
                              100d,
                              5,
                              true);
        }
        #endregion NodeState Extensions 
    }
}
