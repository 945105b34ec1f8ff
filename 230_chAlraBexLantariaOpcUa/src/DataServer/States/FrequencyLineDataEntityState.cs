/*
 * Builds and maintains the OPC UA nodes for a frequency-line data entity: a Frequency and an
 * Amplitude variable next to the inherited Speed node. CreateValueStates runs during base
 * construction, checks that the entity is an IFrequencyLineDataEntity and derives each node's
 * range from the configured full-display limits. At run time, UpdateValue and ExtractHistoricItem
 * expect an ILantariaFrequencyLineDataItem and read the Frequency and Amplitude parts of its
 * Value, each in its own unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer.States
{
    public class FrequencyLineDataEntityState : DataEntityState
    {
        #region Constructors and Destructors

        public FrequencyLineDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator,
            NodeState parent, IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        {
        }

        #endregion Constructors and Destructors

        #region Properties

        /// <summary>
        /// Assigned in CreateValueStates, which runs inside the base constructor, so both are set
        /// before this constructor's empty body runs.
        /// </summary>
        public AnalogItemState<Single> Frequency { get; set; }
        public AnalogItemState<Single> Amplitude { get; set; }

        #endregion Properties

        #region Public Methods and Operators

        public override IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            // Amplitude is listed before Frequency, followed by Speed when the entity has one.
            return new AnalogItemState<Single>[] { Amplitude, Frequency }.Concat(base.GetValueNodes());
        }

        public override DataValue ExtractHistoricItem(DataItemState targetState, ILantariaDataItem dataItem)
        {
            // The cast is checked before the target is matched, so a wrong item type throws even
            // when the target is the Speed node.
            var dataFrequencyLineItem = dataItem as ILantariaFrequencyLineDataItem;

            if (dataFrequencyLineItem == null)
            {
                throw new ArgumentOutOfRangeException("The specified data item was not of type ILantariaFixedDataItem",
                    "provided type is: ");
            }
            // Frequency values use the unit of the item's frequency quantity, whereas Amplitude
            // below uses the item configuration's own default unit.
            if (Frequency == targetState)
            {
                return StateHelper.BuildHistoricDataItem(
                    dataFrequencyLineItem.Configuration.FrequencyPhysicalQuantity.DefaultUnit,
                    dataFrequencyLineItem.Value.Frequency, dataItem);
            }
            if (Amplitude == targetState)
            {
                return StateHelper.BuildHistoricDataItem(dataFrequencyLineItem.Configuration.DefaultUnit,
                    dataFrequencyLineItem.Value.Amplitude, dataItem);
            }
            // A target that is neither node falls back to the base, which handles Speed or throws
            // ArgumentException.
            return base.ExtractHistoricItem(targetState, dataItem);
        }

        public override void UpdateValue(ILantariaDataItem dataItem)
        {
            // Speed is updated before the type check below, so a mismatched item still writes
            // Speed before the exception is thrown.
            base.UpdateValue(dataItem);

            var dataFrequencyLineItem = dataItem as ILantariaFrequencyLineDataItem;

            if (dataFrequencyLineItem == null)
            {
                throw new ArgumentOutOfRangeException("The specified data item was not of type ILantariaFixedDataItem",
                    "provided type is: ");
            }

            StateHelper.UpdateAnalogValueNode(Frequency,
                dataFrequencyLineItem.Configuration.FrequencyPhysicalQuantity.DefaultUnit,
                dataFrequencyLineItem.Value.Frequency, dataFrequencyLineItem);
            StateHelper.UpdateAnalogValueNode(Amplitude, dataFrequencyLineItem.Configuration.DefaultUnit,
                dataFrequencyLineItem.Value.Amplitude, dataFrequencyLineItem);
        }

        #endregion Public Methods and Operators

        #region Methods

        protected override void CreateValueStates()
        {
            base.CreateValueStates();

            // The base call has already created Speed; if this cast fails, the exception escapes
            // the constructor and TryBuildDataEntityState reports false.
            var frequencyLineEntity = Entity as IFrequencyLineDataEntity;

            if (frequencyLineEntity == null)
            {
                throw new InvalidOperationException(
                    "The DataEntityState could not be build since it could not be cast to type IFrequencyLineDataEntity");
            }

            var entityUnit = frequencyLineEntity.DefaultUnit;
            // The amplitude range is taken in the entity's default unit; for example, converted
            // limits of 0 and 10 become the node's minimum and maximum, in that order.
            var entityMaxValue = frequencyLineEntity.MaxFullDisplayValue.ConvertTo(entityUnit);
            var entityMinValue = frequencyLineEntity.MinFullDisplayValue.ConvertTo(entityUnit);

            if (!entityMaxValue.Unit.Equals(entityMinValue.Unit))
            {
                throw new InvalidOperationException(
                    "The DataEntityState could not be build due to inconsistent Units of provided Min- & MaxFullDisplayValues");
            }

            // Frequency limits are converted separately into the frequency quantity's default unit
            // and checked for matching units in the same way.
            var frequencyUnit = frequencyLineEntity.FrequencyPhysicalQuantity.DefaultUnit;
            var frequencyMaxValue = frequencyLineEntity.FrequencyMaxFullDisplayValue.ConvertTo(frequencyUnit);
            var frequencyMinValue = frequencyLineEntity.FrequencyMinFullDisplayValue.ConvertTo(frequencyUnit);

            if (!frequencyMaxValue.Unit.Equals(frequencyMinValue.Unit))
            {
                throw new InvalidOperationException(
                    "The DataEntityState could not be build due to inconsistent Units of provided Min- & MaxFullDisplayValues");
            }

            Frequency = StateHelper.CreateAnalogValueNode<Single>(this, NodeIdGenerator, NAME_FREQUENCY,
                SystemContext, frequencyUnit, frequencyMinValue.Value, frequencyMaxValue.Value,
                null, 100d, 5, true);
            // Only Amplitude receives the entity's MeasuredDataRectifier; Frequency is created
            // with null.
            Amplitude = StateHelper.CreateAnalogValueNode<Single>(this, NodeIdGenerator, NAME_AMPLITUDE,
                SystemContext, entityUnit, entityMinValue.Value, entityMaxValue.Value,
                frequencyLineEntity.MeasuredDataRectifier, 100d, 5, true);
        }

        #endregion Methods
    }
}
