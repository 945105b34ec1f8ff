/*
 * Exposes a frequency-line data entity as an OPC UA object with two float analog nodes, Frequency
 * and Amplitude, on top of the DataEntityState base nodes. CreateValueStates builds both nodes
 * with display ranges converted into their units. UpdateValue copies the Frequency and Amplitude
 * parts of each live item's Value into them. ExtractHistoricItem returns the matching part for a
 * historic read. Frequency is handled in the default unit of the frequency physical quantity with
 * no rectifiers, while Amplitude uses the default unit with the measured and preferred rectifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Opc.Ua;
using dataEntities = ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using dataItems = ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States
{
    public class FrequencyLineDataEntityState : DataEntityState
    {
        // ====================================================================
        // PROPERTIES
        // ====================================================================

        #region Frequency

        public AnalogItemState<float> Frequency
        {
            get;
            set;
        }

        #endregion

        #region Amplitude

        public AnalogItemState<float> Amplitude
        {
            get;
            set;
        }

        #endregion

        // ====================================================================
        // METHODS
        // ====================================================================

        #region Constructors

        public FrequencyLineDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, dataEntities.IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        { }

        #endregion

        #region IValueStateCollection Members

        /// <inheritdoc/>
        public override IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            // Amplitude is listed before Frequency, both ahead of the base nodes. Both are null
            // until CreateValueStates has run.
            return new AnalogItemState<float>[] { Amplitude, Frequency }.Concat(base.GetValueNodes());
        }

        #endregion

        #region IValueStateConverter Members

        /// <inheritdoc/>
        public override DataValue ExtractHistoricItem(DataItemState targetState, dataItems.ILantariaDataItem dataItem)
        {
            // Items of any other type throw before the node is looked at, even when targetState
            // belongs to the base.
            if (dataItem is not dataItems.ILantariaFrequencyLineDataItem frequencyLineDataItem)
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), nameof(dataItem));
            }

            var configuration = frequencyLineDataItem.Configuration;

            // Frequency takes no rectifiers, and its unit comes from the frequency physical
            // quantity of the item's configuration, not from the amplitude default unit.
            if (ReferenceEquals(Frequency, targetState))
            {
                return StateHelper.BuildHistoricDataItem(configuration.FrequencyPhysicalQuantity.DefaultUnit, null, null, frequencyLineDataItem.Value.Frequency, dataItem);
            }

            if (ReferenceEquals(Amplitude, targetState))
            {
                return StateHelper.BuildHistoricDataItem(configuration.DefaultUnit, configuration.MeasuredDataRectifier, configuration.PreferredRectifier, frequencyLineDataItem.Value.Amplitude, dataItem);
            }

            // Nodes not owned by this class are resolved by the base.
            return base.ExtractHistoricItem(targetState, dataItem);
        }

        #endregion

        #region DataEntityState Members

        /// <inheritdoc/>
        public override void UpdateValue(dataItems.ILantariaDataItem dataItem)
        {
            // The base nodes are updated before the item type is checked, so they already hold the
            // new item if the check throws.
            base.UpdateValue(dataItem);

            if (dataItem is not dataItems.ILantariaFrequencyLineDataItem frequencyLineDataItem)
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), nameof(dataItem));
            }

            // Unit and rectifiers are read from the item's own configuration, the same way
            // ExtractHistoricItem reads them, so live and historic values are converted alike.
            var configuration = frequencyLineDataItem.Configuration;

            StateHelper.UpdateAnalogValueNode(Frequency, configuration.FrequencyPhysicalQuantity.DefaultUnit, null, null, frequencyLineDataItem.Value.Frequency, frequencyLineDataItem);
            StateHelper.UpdateAnalogValueNode(Amplitude, configuration.DefaultUnit, configuration.MeasuredDataRectifier, configuration.PreferredRectifier, frequencyLineDataItem.Value.Amplitude, frequencyLineDataItem);
        }

        /// <inheritdoc/>
        protected override void CreateValueStates()
        {
            base.CreateValueStates();

            // Only frequency-line entities supply the two display ranges used below; anything else
            // stops node creation.
            if (Entity is not dataEntities.IFrequencyLineDataEntity frequencyLineDataEntity)
            {
                throw new InvalidOperationException(nameof(Entity));
            }

            const uint norder = 5;

            var amplitudeUnit = frequencyLineDataEntity.DefaultUnit;
            // Amplitude bounds go through the same rectifier pair as live amplitudes, so the
            // node's range is expressed in the same terms as its values.
            var amplitudeMaximum = frequencyLineDataEntity.MaxFullDisplayValue.ConvertTo(amplitudeUnit, frequencyLineDataEntity.MeasuredDataRectifier, frequencyLineDataEntity.PreferredRectifier);
            var amplitudeMinimum = frequencyLineDataEntity.MinFullDisplayValue.ConvertTo(amplitudeUnit, frequencyLineDataEntity.MeasuredDataRectifier, frequencyLineDataEntity.PreferredRectifier);

            if (!amplitudeMaximum.Unit.Equals(amplitudeMinimum.Unit))
            {
                throw new InvalidOperationException("Internal Server Error: Unit of Amplitude minimum and maximum mismatch.");
            }

            var frequencyUnit = frequencyLineDataEntity.FrequencyPhysicalQuantity.DefaultUnit;
            // Frequency bounds are converted by unit only, matching the null rectifiers used for
            // frequency values.
            var frequencyMaximum = frequencyLineDataEntity.FrequencyMaxFullDisplayValue.ConvertTo(frequencyUnit);
            var frequencyMinimum = frequencyLineDataEntity.FrequencyMinFullDisplayValue.ConvertTo(frequencyUnit);

            // Creation stops if the two converted frequency bounds end up in different units.
            if (!frequencyMaximum.Unit.Equals(frequencyMinimum.Unit))
            {
                throw new InvalidOperationException("Internal Server Error: Unit of Amplitude minimum and maximum mismatch.");
            }

            // Frequency gets no preferred rectifier. Otherwise both nodes share the constant
            // arguments 100 and norder, and they are assigned only here.
            Frequency = StateHelper.CreateAnalogValueNode<float>(this, NodeIdGenerator, ValuePropertyName, SystemContext, frequencyUnit, frequencyMinimum.Value, frequencyMaximum.Value, null, 100, norder, true);
            Amplitude = StateHelper.CreateAnalogValueNode<float>(this, NodeIdGenerator, AmplitudePropertyName, SystemContext, amplitudeUnit, amplitudeMinimum.Value, amplitudeMaximum.Value, frequencyLineDataEntity.PreferredRectifier, 100, norder, true);
        }

        #endregion

    }
}
