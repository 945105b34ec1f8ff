/*
 * Exposes a waveform data entity as an OPC UA object with two float array nodes, Amplitude and
 * Time, on top of the DynamicEntityState base. CreateValueStates builds them. UpdateValue copies
 * each live item's amplitude and elapsed-time arrays into them. ExtractHistoricItem returns one of
 * those arrays for a historic read. Amplitudes are converted with the measured and preferred
 * rectifiers, while elapsed times go through StateHelper overloads that take no unit or rectifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Opc.Ua;
using dataEntities = ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using dataItems = ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States
{
    public class WaveformDataEntityState : DynamicEntityState
    {
        // ====================================================================
        // PROPERTIES
        // ====================================================================

        #region Amplitude

        public ArrayItemState<float[]> Amplitude
        {
            get;
            set;
        }

        #endregion

        #region Time

        public ArrayItemState<float[]> Time
        {
            get;
            set;
        }

        #endregion

        // ====================================================================
        // METHODS
        // ====================================================================

        #region Constructors

        public WaveformDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, dataEntities.IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        { }

        #endregion

        #region IValueStateCollection Members

        /// <inheritdoc/>
        public override IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            // Time is listed before Amplitude, both ahead of the base nodes. Both are null until
            // CreateValueStates has run.
            return new ArrayItemState<float[]>[] { Time, Amplitude }.Concat(base.GetValueNodes());
        }

        #endregion

        #region IValueStateConverter Members

        /// <inheritdoc/>
        public override DataValue ExtractHistoricItem(DataItemState targetState, dataItems.ILantariaDataItem dataItem)
        {
            // The item type is checked first, so a non-waveform item throws even when targetState
            // is a base node.
            if (dataItem is not dataItems.ILantariaWaveformDataItem waveformDataItem)
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), nameof(dataItem));
            }

            if (ReferenceEquals(Amplitude, targetState))
            {
                // The configuration is read only for amplitude, because the time overload needs no
                // unit or rectifier.
                var configuration = waveformDataItem.Configuration;
                return StateHelper.BuildHistoricDataItem(configuration.DefaultUnit, configuration.MeasuredDataRectifier, configuration.PreferredRectifier, waveformDataItem.AmplitudeValues, dataItem);
            }

            if (ReferenceEquals(Time, targetState))
            {
                return StateHelper.BuildHistoricDataItem(waveformDataItem.ElapsedTimeValues, dataItem);
            }

            // Any other node is left to the base.
            return base.ExtractHistoricItem(targetState, dataItem);
        }

        #endregion

        #region DynamicEntityState Members

        /// <inheritdoc/>
        public override void UpdateValue(dataItems.ILantariaDataItem dataItem)
        {
            // Base nodes are updated before the item type is checked.
            base.UpdateValue(dataItem);

            if (dataItem is not dataItems.ILantariaWaveformDataItem waveformDataItem)
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), nameof(dataItem));
            }

            var configuration = waveformDataItem.Configuration;

            StateHelper.UpdateOneDimensionArrayItemState(Amplitude, configuration.DefaultUnit, configuration.MeasuredDataRectifier, configuration.PreferredRectifier, waveformDataItem.AmplitudeValues, waveformDataItem);
            StateHelper.UpdateOneDimensionArrayItemState(Time, waveformDataItem.ElapsedTimeValues, waveformDataItem);
        }

        /// <inheritdoc/>
        protected override void CreateValueStates()
        {
            base.CreateValueStates();

            if (Entity is not dataEntities.IWaveformDataEntity waveformDataEntity)
            {
                throw new InvalidOperationException(nameof(Entity));
            }

            const byte exponent = 5;

            const double sampling = 100;

            // The amplitude unit is the default unit of the entity's physical quantity. Both
            // bounds are converted with the same rectifier pair that live amplitudes use.
            var amplitudeUnit = waveformDataEntity.PhysicalQuantity.DefaultUnit;
            var amplitudeMaximum = waveformDataEntity.MaxFullDisplayValue.ConvertTo(amplitudeUnit, waveformDataEntity.MeasuredDataRectifier, waveformDataEntity.PreferredRectifier);
            var amplitudeMinimum = waveformDataEntity.MinFullDisplayValue.ConvertTo(amplitudeUnit, waveformDataEntity.MeasuredDataRectifier, waveformDataEntity.PreferredRectifier);

            Amplitude = StateHelper.CreateOneDimensionArrayItemState<float[]>(this, NodeIdGenerator, AmplitudesName, SystemContext, amplitudeUnit, amplitudeMinimum.Value, amplitudeMaximum.Value, AmplitudesName, waveformDataEntity.PreferredRectifier, sampling, exponent, true);

            // The time range runs from 0 up to the sampling duration, expressed in that duration's
            // unit.
            var unitTimeQuantity = waveformDataEntity.SamplingDuration;

            // Without a sampling duration, the range falls back to 0 to 1 with no unit. For
            // example, a null duration yields a Time node with unit NoUnit and a maximum of 1.
            if (unitTimeQuantity == null)
            {
                unitTimeQuantity = new PhysicalValue(1, SystemUnitsProvider.Units.NoUnit, true);
            }

            // Time gets no preferred rectifier and uses the same sampling and exponent constants
            // as Amplitude.
            Time = StateHelper.CreateOneDimensionArrayItemState<float[]>(this, NodeIdGenerator, ElapsedTimesName, SystemContext, unitTimeQuantity.Unit, 0, unitTimeQuantity.Value, ElapsedTimesName, null, sampling, exponent, true);
        }

        #endregion

    }
}
