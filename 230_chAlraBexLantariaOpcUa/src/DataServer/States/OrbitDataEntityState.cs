/*
 * Exposes an orbit entity as a single XY array node on top of the nodes inherited from
 * DynamicEntityState. CreateValueStates builds the node with separate X and Y display ranges in
 * the entity's default unit. CreateProperties adds each axis's sensor orientation together with
 * its engineering units. UpdateValue writes the points calculated by each live orbit item into the
 * node, and ExtractHistoricItem packs the same calculated points into a historic DataValue when a
 * history read targets that node. Every override defers to the base class, either first or for
 * nodes it does not own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Data;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcUa.DataServer.States;
using Opc.Ua;
using Opc.Ua.Server;
using Calrito.Opc.Ua.Server;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer.States
{
    /// <summary>
    /// Location of the Configuration : ch.AlraBex.Lantaria.Common.Configuration.DataEntities
    /// </summary>

    public class OrbitDataEntityState : DynamicEntityState
    {
        #region BaseValueState Properties

        /// <summary>
        /// Assigned in CreateValueStates and compared by reference in ExtractHistoricItem; null
        /// until then.
        /// </summary>
        public XYArrayItemState Orbit { get; set; }
        #endregion BaseValueState Properties

        public OrbitDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        {
        }

        public override IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            return new BaseDataVariableState[] { Orbit }.Concat(base.GetValueNodes());
        }

        public override DataValue ExtractHistoricItem(DataItemState targetState, ILantariaDataItem dataItem)
        {
            // A non-orbit item is rejected before any node comparison, including for inherited
            // nodes.
            if (!(dataItem is ILantariaOrbitDataItem lantariaDataItem))
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), "ILantariaOrbitDataItem type expected");
            }

            if (Orbit == targetState)
            {
                // The calculated points are wrapped with the item's configured default unit into
                // the XY value type before becoming a DataValue.
                return StateHelper.BuildHistoricDataItem(StateHelper.BuildXvType(dataItem.Configuration.DefaultUnit, lantariaDataItem.GetCalculatedPoints()),
                    dataItem);
            }

            return base.ExtractHistoricItem(targetState, dataItem);
        }

        #region NodeState Extensions
        public override void UpdateValue(ILantariaDataItem dataItem)
        {
            // Inherited nodes are updated before the type check, so they change even when the item
            // then turns out not to be an orbit item.
            base.UpdateValue(dataItem);

            if (!(dataItem is ILantariaOrbitDataItem lantariaDataItem))
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), "ILantariaOrbitDataItem type expected");
            }

            // The points are calculated once per update and written as one array value.
            LantariaCartesianValue[] points = lantariaDataItem.GetCalculatedPoints();

            StateHelper.UpdateArrayItemState(Orbit, dataItem.Configuration.DefaultUnit, points, lantariaDataItem);
        }

        protected override void CreateValueStates()
        {
            base.CreateValueStates();

            if (!(Entity is IOrbitDataEntity orbitItemConfiguration))
            {
                throw new InvalidOperationException("expected IOrbitDataEntity entity");
            }

            // Both axes share this unit; the X limits and the Y limits are converted into it
            // separately.
            Unit unit = orbitItemConfiguration.DefaultUnit;

            PhysicalValue maxX = orbitItemConfiguration.XMaxFullDisplayValue.ConvertTo(unit);
            PhysicalValue minX = orbitItemConfiguration.XMinFullDisplayValue.ConvertTo(unit);

            PhysicalValue maxY = orbitItemConfiguration.YMaxFullDisplayValue.ConvertTo(unit);
            PhysicalValue minY = orbitItemConfiguration.YMinFullDisplayValue.ConvertTo(unit);

            // Each axis gets its minimum before its maximum; the node is named XYValue and its
            // axes XX and YY.
            Orbit = StateHelper.CreateArrayItemState(this,
                NodeIdGenerator,
                "XYValue",
                SystemContext,
                unit,
                minX.Value,
                maxX.Value,
                "XX",
                unit,
                minY.Value,
                maxY.Value,
                "YY",
                100d,
                5,
                true);
        }


        protected override void CreateProperties()
        {
            base.CreateProperties();

            if (!(Entity is IOrbitDataEntity orbitDataEntityConfiguration))
            {
                throw new InvalidOperationException(
                    "expected IOrbitDataEntity, but Entity was neither IOrbitDataEntity nor IDataEntity");
            }


            // sensor orientation
            StateHelper.CreateProperty(this, NodeIdGenerator, "XXSensorOrientation",
                orbitDataEntityConfiguration.XSensorOrientation.Value, DataTypeIds.Float, null);
            // The orientation unit's symbol and name fill the first two EUInformation arguments,
            // and the third is left empty.
            EUInformation euInformation =
                new EUInformation(orbitDataEntityConfiguration.XSensorOrientation.Unit.Symbol, orbitDataEntityConfiguration.XSensorOrientation.Unit.Name, "");
            StateHelper.CreateProperty(this, NodeIdGenerator, "EUInformationXXSensorOrientation",
                euInformation, DataTypeIds.EUInformation, null);
            StateHelper.CreateProperty(this, NodeIdGenerator, "YYSensorOrientation",
                orbitDataEntityConfiguration.YSensorOrientation.Value, DataTypeIds.Float, null);
            // The variable is reused for the Y axis; the X property already holds its own
            // instance, which this reassignment does not change.
            euInformation = new EUInformation(orbitDataEntityConfiguration.YSensorOrientation.Unit.Symbol, orbitDataEntityConfiguration.YSensorOrientation.Unit.Name, "");
            StateHelper.CreateProperty(this, NodeIdGenerator, "EUInformationYYSensorOrientation",
                euInformation, DataTypeIds.EUInformation, null);
        }
        #endregion NodeState Extensions
    }
}
