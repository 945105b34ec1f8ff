/*
 * Exposes a rotor entity as two float array nodes, MinGaps and Angles, plus a PoleCount property,
 * on top of what DynamicEntityState provides. CreateValueStates builds the gap node with its
 * configured display range and the angle node with a fixed range in the system's default angle
 * unit. CreateProperties publishes the configured pole count. UpdateValue writes each live rotor
 * item's gap and angle arrays into the two nodes, and ExtractHistoricItem builds a historic
 * DataValue from the same arrays with the same units. Both node properties remain null until
 * CreateValueStates has run.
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
    public class RotorDataEntityState : DynamicEntityState
    {
        /// <summary>
        /// Carries the item's MinGapValues array in the configuration's default unit.
        /// </summary>
        public ArrayItemState<float[]> MinGaps { get; set; }
        /// <summary>
        /// Carries the item's AngleValues array in the system default angle unit, not in the
        /// rotor's own unit.
        /// </summary>
        public ArrayItemState<float[]> Angles { get; set; }

        public RotorDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        {
        }

        public override IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            // MinGaps then Angles, followed by the inherited nodes.
            return new BaseDataVariableState[] { MinGaps, Angles }.Concat(base.GetValueNodes());
        }

        public override DataValue ExtractHistoricItem(DataItemState targetState, ILantariaDataItem dataItem)
        {
            // Non-rotor items are rejected before any comparison, even when the target node
            // belongs to the base class.
            if (!(dataItem is ILantariaRotorDataItem lantariaDataItem))
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), "ILantariaRotorDataItem type expected");
            }

            // Node identity, not name, chooses which array is returned. The units here match those
            // UpdateValue uses, so historic and live values are expressed alike.
            if (MinGaps == targetState)
            {
                return StateHelper.BuildHistoricDataItem(lantariaDataItem.Configuration.DefaultUnit,
                                                         lantariaDataItem.MinGapValues,
                                                         dataItem);
            }
            if (Angles == targetState)
            {
                return StateHelper.BuildHistoricDataItem(SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit, 
                                                         lantariaDataItem.AngleValues,
                                                         dataItem);
            }

            return base.ExtractHistoricItem(targetState, dataItem);
        }

        #region NodeState Extensions

        public override void UpdateValue(ILantariaDataItem dataItem)
        {
            // Base nodes are written first, so they are already updated if the type check below
            // throws.
            base.UpdateValue(dataItem);

            if(!(dataItem is ILantariaRotorDataItem rotorDataItem))
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), "ILantariaRotorDataItem type expected");
            }

            // Gaps are written in the item's configured default unit, with each array replacing
            // the previous node value.
            StateHelper.UpdateOneDimensionArrayItemState(MinGaps, 
                                                         rotorDataItem.Configuration.DefaultUnit, 
                                                         rotorDataItem.MinGapValues, 
                                                         rotorDataItem);

            // Angles are written in the system angle unit, the same unit the node was created
            // with.
            StateHelper.UpdateOneDimensionArrayItemState(Angles, 
                                                         SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit, 
                                                         rotorDataItem.AngleValues, 
                                                         rotorDataItem);
        }

        protected override void CreateValueStates()
        {
            base.CreateValueStates();

            if (!(Entity is IRotorDataEntity rotorConfiguration))
            {
                throw new InvalidOperationException("expected IRotorDataEntity, but Entity was neither IRotorItem nor IDataEntity");
            }

            Unit unit = rotorConfiguration.DefaultUnit;

            // Both gap limits are converted into the entity's default unit so the node range is
            // expressed in the unit the node is labelled with.
            PhysicalValue maxGap = rotorConfiguration.MaxFullDisplayValue.ConvertTo(unit);
            PhysicalValue minGap = rotorConfiguration.MinFullDisplayValue.ConvertTo(unit);

            // The minimum limit precedes the maximum, and no rectifier is passed for the gap
            // array.
            MinGaps = StateHelper.CreateOneDimensionArrayItemState<float[]>(this,
                              NodeIdGenerator,
                              "MinGaps",
                              SystemContext,
                              unit,
                              minGap.Value,
                              maxGap.Value,
                              "MinGaps",
                              null,
                              100d,
                              5,
                              true);

            // The angle unit comes from the system units provider rather than from the rotor
            // configuration.
            Unit angleUnit = SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit;

            // The range 0 to 360 is passed as fixed numbers, with no conversion into angleUnit,
            // and no rectifier is given.
            Angles = StateHelper.CreateOneDimensionArrayItemState<float[]>(this,
                                                                        NodeIdGenerator,
                                                                        "Angles",
                                                                        SystemContext,
                                                                        angleUnit,
                                                                        0,
                                                                        360,
                                                                        "Angles",
                                                                        null,
                                                                        100d,
                                                                        5,
                                                                        true);
        }

        protected override void CreateProperties()
        {
            base.CreateProperties();

            if (!(Entity is IRotorDataEntity rotorDataEntityConfiguration))
            {
                throw new InvalidOperationException(
                    "expected IRotorDataEntity, but Entity was neither IRotorDataEntity nor IDataEntity");
            }

            // The pole count is published as an Integer property next to the value nodes.
            StateHelper.CreateProperty<int>(this,
                NodeIdGenerator,
                "PoleCount",
                rotorDataEntityConfiguration.PoleCount,
                global::Opc.Ua.DataTypeIds.Integer,
                null);
        }
        #endregion NodeState Extensions
    }
}
