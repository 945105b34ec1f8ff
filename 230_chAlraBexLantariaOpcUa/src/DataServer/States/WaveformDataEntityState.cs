/*
 * Exposes a waveform entity as two float array nodes, Amplitude and Time, on top of
 * DynamicEntityState. CreateValueStates builds the amplitude node with the configured display
 * range and the time node with a range from zero to the configured sampling duration. UpdateValue
 * writes each live waveform item's amplitude samples and elapsed times into the nodes.
 * ExtractHistoricItem builds a historic DataValue from the same arrays for whichever node a
 * history read targets. Both nodes stay null until CreateValueStates has run.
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
    public class WaveformDataEntityState : DynamicEntityState
    {
        #region BaseValueState Properties
        /// <summary>
        /// Sample values; the node is created with the unit of the configured physical quantity.
        /// </summary>
        public ArrayItemState<float[]> Amplitude { get; set; }

        /// <summary>
        /// Elapsed time of each sample; its range runs from zero to the sampling duration.
        /// </summary>
        public ArrayItemState<float[]> Time { get; set; }
        #endregion BaseValueState Properties

        public WaveformDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        {
        }

        public override IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            // Time comes before Amplitude, followed by the inherited nodes.
            return new BaseDataVariableState[] { Time, Amplitude }.Concat(base.GetValueNodes());
        }

        public override DataValue ExtractHistoricItem(DataItemState targetState, ILantariaDataItem dataItem)
        {
            // Non-waveform items are rejected before any node comparison, including for inherited
            // nodes.
            if (!(dataItem is ILantariaWaveformDataItem lantariaDataItem))
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), "ILantariaWaveformDataItem type expected");
            }

            if (Amplitude == targetState)
            {
                return StateHelper.BuildHistoricDataItem(lantariaDataItem.Configuration.DefaultUnit,
                    lantariaDataItem.AmplitudeValues,
                    dataItem);
            }

            if (Time == targetState)
            {
                // Elapsed times are passed without a unit argument, unlike the amplitude branch.
                return StateHelper.BuildHistoricDataItem(lantariaDataItem.ElapsedTimeValues, dataItem);
            }

            return base.ExtractHistoricItem(targetState, dataItem);
        }

        #region NodeState Extensions
        public override void UpdateValue(ILantariaDataItem dataItem)
        {
            // Base nodes are updated before the type check, so they change even when a
            // non-waveform item then throws.
            base.UpdateValue(dataItem);

            if (!(dataItem is ILantariaWaveformDataItem lantariaDataItem))
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), "ILantariaWaveformDataItem type expected");
            }

            StateHelper.UpdateOneDimensionArrayItemState(Amplitude, lantariaDataItem.Configuration.DefaultUnit,
                lantariaDataItem.AmplitudeValues, lantariaDataItem);

            // Time is written through the overload without a unit, matching the historic branch.
            StateHelper.UpdateOneDimensionArrayItemState(Time, lantariaDataItem.ElapsedTimeValues, lantariaDataItem);
        }

        protected override void CreateValueStates()
        {
            base.CreateValueStates();

            if (!(Entity is IWaveformDataEntity waveformConfiguration))
            {
                throw new InvalidOperationException("expected IWaveformDataEntity, but Entity was neither IWaveformItem nor IDataEntity");
            }

            // The unit comes from the configured physical quantity, and both amplitude limits are
            // converted into it.
            Unit unit = waveformConfiguration.PhysicalQuantity.DefaultUnit;

            PhysicalValue maxAmplitude = waveformConfiguration.MaxFullDisplayValue.ConvertTo(unit);
            PhysicalValue minAmplitude = waveformConfiguration.MinFullDisplayValue.ConvertTo(unit);

            Amplitude = StateHelper.CreateOneDimensionArrayItemState<float[]>(this,
                              NodeIdGenerator,
                              "Amplitude",
                              SystemContext,
                              unit,
                              minAmplitude.Value,
                              maxAmplitude.Value,
                              "Amplitude",
                              waveformConfiguration.MeasuredDataRectifier,
                              100d,
                              5,
                              true);


            // With no duration configured, a dimensionless value of 1 is used, so the Time range
            // becomes 0 to 1 without a unit. A configured duration of 2 in some time unit gives a
            // 0 to 2 range in that unit.
            PhysicalValue samplingDuration = waveformConfiguration.SamplingDuration;
            if (samplingDuration == null)
            {
                samplingDuration = new PhysicalValue(1, SystemUnitsProvider.Units.NoUnit, true);
            }

            // The duration's own unit labels the node, and its value becomes the upper limit
            // without conversion.
            Time = StateHelper.CreateOneDimensionArrayItemState< float[]>(this,
                              NodeIdGenerator,
                              "Time",
                              SystemContext,
                              samplingDuration.Unit,
                              0,
                              samplingDuration.Value,
                              "Time",
                              null,
                              100d,
                              5,
                              true);
        }
        #endregion NodeState Extensions
    }
}
