/*
 * Exposes a vector data entity as an OPC UA object with two float analog child nodes, X and Y,
 * added to the value nodes of the DataEntityState base. CreateValueStates builds both nodes with
 * display ranges converted into the entity's default unit. UpdateValue writes the two Cartesian
 * components of each live vector item into them. ExtractHistoricItem picks the matching component
 * for a historic read. Every override calls the base or falls back to it, and X and Y stay null
 * until CreateValueStates has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Opc.Ua;
using dataEntities = ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using dataItems = ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States
{
    public class CartesianDataEntityState : DataEntityState
    {

        // ====================================================================
        // PROPERTIES
        // ====================================================================

        #region X

        public AnalogItemState<float> X
        {
            get;
            set;
        }

        #endregion

        #region Y

        public AnalogItemState<float> Y
        {
            get;
            set;
        }

        #endregion

        // ====================================================================
        // METHODS
        // ====================================================================

        #region Constructors

        public CartesianDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, dataEntities.IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        { }

        #endregion

        #region IValueStateCollection Members

        /// <inheritdoc/>
        public override IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            // X and Y come before the base nodes in the returned sequence. The array is built on
            // each call, so before CreateValueStates has run it would contain two nulls.
            return new AnalogItemState<float>[] { X, Y }.Concat(base.GetValueNodes());
        }

        #endregion

        #region IValueStateConverter Members

        /// <inheritdoc/>
        public override DataValue ExtractHistoricItem(DataItemState targetState, dataItems.ILantariaDataItem dataItem)
        {
            // The type check comes before any node comparison, so a non-vector item throws even
            // when targetState is a base node.
            if (dataItem is not dataItems.ILantariaVectorDataItem vectorDataItem)
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), nameof(dataItem));
            }

            var configuration = vectorDataItem.Configuration;

            // Nodes are matched by reference, not by name. For X, the item's own configuration
            // supplies the unit and both rectifiers, and only the X component of CartesianValue is
            // passed on.
            if (ReferenceEquals(X, targetState))
            {
                return StateHelper.BuildHistoricDataItem(configuration.DefaultUnit, configuration.MeasuredDataRectifier, configuration.PreferredRectifier, vectorDataItem.CartesianValue.X, dataItem);
            }

            if (ReferenceEquals(Y, targetState))
            {
                return StateHelper.BuildHistoricDataItem(configuration.DefaultUnit, configuration.MeasuredDataRectifier, configuration.PreferredRectifier, vectorDataItem.CartesianValue.Y, dataItem);
            }

            // Any other node, including one owned by the base, is resolved by the base.
            return base.ExtractHistoricItem(targetState, dataItem);
        }

        #endregion

        #region DataEntityState Members

        /// <inheritdoc/>
        public override void UpdateValue(dataItems.ILantariaDataItem dataItem)
        {
            // The base update runs before the type check, so the base nodes already hold the new
            // item when a non-vector item throws.
            base.UpdateValue(dataItem);

            if (dataItem is not dataItems.ILantariaVectorDataItem vector)
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), nameof(dataItem));
            }

            // Live updates take the unit and rectifiers from the entity this object was built for,
            // while historic reads take them from the item's configuration.
            StateHelper.UpdateAnalogValueNode(X, Entity.DefaultUnit, Entity.MeasuredDataRectifier, Entity.PreferredRectifier, vector.CartesianValue.X, vector);

            StateHelper.UpdateAnalogValueNode(Y, Entity.DefaultUnit, Entity.MeasuredDataRectifier, Entity.PreferredRectifier, vector.CartesianValue.Y, vector);
        }

        /// <inheritdoc/>
        protected override void CreateValueStates()
        {
            base.CreateValueStates();

            // Only vector entities carry the X and Y display ranges read below; any other entity
            // type stops node creation here.
            if (Entity is not dataEntities.IVectorDataEntity vectorDataEntity)
            {
                throw new InvalidOperationException(nameof(Entity));
            }

            const uint norder = 5;

            var unit = vectorDataEntity.DefaultUnit;

            // Both X bounds are converted to the default unit with the same measured and preferred
            // rectifiers, so minimum and maximum can be compared. If the conversion leaves them in
            // different units, creation fails below.
            var xMax = vectorDataEntity.XMaxFullDisplayValue.ConvertTo(unit, vectorDataEntity.MeasuredDataRectifier, vectorDataEntity.PreferredRectifier);
            var xMin = vectorDataEntity.XMinFullDisplayValue.ConvertTo(unit, vectorDataEntity.MeasuredDataRectifier, vectorDataEntity.PreferredRectifier);

            if (!xMax.Unit.Equals(xMin.Unit))
            {
                throw new InvalidOperationException("Internal Server Error: Unit of X minimum and maximum mismatch.");
            }

            var yMax = vectorDataEntity.YMaxFullDisplayValue.ConvertTo(unit, vectorDataEntity.MeasuredDataRectifier, vectorDataEntity.PreferredRectifier);
            var yMin = vectorDataEntity.YMinFullDisplayValue.ConvertTo(unit, vectorDataEntity.MeasuredDataRectifier, vectorDataEntity.PreferredRectifier);

            if (!yMax.Unit.Equals(yMin.Unit))
            {
                throw new InvalidOperationException("Internal Server Error: Unit of X minimum and maximum mismatch.");
            }

            // Both nodes share the default unit, the preferred rectifier and the constant
            // arguments 100 and norder; only the name and the range differ.
            X = StateHelper.CreateAnalogValueNode<float>(this, NodeIdGenerator, "X", SystemContext, unit, xMin.Value, xMax.Value, vectorDataEntity.PreferredRectifier, 100, norder, true);
            Y = StateHelper.CreateAnalogValueNode<float>(this, NodeIdGenerator, "Y", SystemContext, unit, yMin.Value, yMax.Value, vectorDataEntity.PreferredRectifier, 100, norder, true);
        }

        #endregion

    }
}
