/*
 * Extends the vector state with a Frequency variable for phasor entities. Each override first lets
 * VectorDataEntityState do its part and then handles Frequency, so node creation, value updates
 * and historic extraction pass through the inherited chain. Frequency values are read from an
 * ILantariaPhasorDataItem in the unit of its frequency quantity.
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
    public class PhasorDataEntityState : VectorDataEntityState
    {
        #region Constructors and Destructors

        public PhasorDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent,
            IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        {
        }

        #endregion Constructors and Destructors

        #region Properties

        /// <summary>
        /// Assigned in CreateValueStates while the base constructor runs.
        /// </summary>
        public AnalogItemState<Single> Frequency { get; set; }

        #endregion Properties

        #region Public Methods and Operators

        public override IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            // Frequency comes first, followed by whatever nodes the vector state returns.
            return new AnalogItemState<Single>[] { Frequency }.Concat(base.GetValueNodes());
        }

        public override DataValue ExtractHistoricItem(DataItemState targetState, ILantariaDataItem dataItem)
        {
            var dataPhasorItem = dataItem as ILantariaPhasorDataItem;

            // This check runs before any target is matched, so a non-phasor item throws even for a
            // target inherited from the vector state.
            if (dataPhasorItem == null)
            {
                throw new ArgumentOutOfRangeException("The specified data item was not of type ILantariaFixedDataItem",
                    "provided type is: ");
            }
            if (Frequency == targetState)
            {
                return StateHelper.BuildHistoricDataItem(
                    dataPhasorItem.Configuration.FrequencyPhysicalQuantity.DefaultUnit,
                    dataPhasorItem.Value.Frequency, dataItem);
            }
            // Any other target goes to VectorDataEntityState's ExtractHistoricItem.
            return base.ExtractHistoricItem(targetState, dataItem);
        }

        public override void UpdateValue(ILantariaDataItem dataItem)
        {
            // Inherited nodes are updated before the type check, so a mismatched item reaches them
            // before the exception is thrown.
            base.UpdateValue(dataItem);

            var dataPhasorItem = dataItem as ILantariaPhasorDataItem;

            if (dataPhasorItem == null)
            {
                throw new ArgumentOutOfRangeException("The specified data item was not of type LantariaPhasorDataItem",
                    "provided type is: ");
            }
            
            StateHelper.UpdateAnalogValueNode(Frequency,
                dataPhasorItem.Configuration.FrequencyPhysicalQuantity.DefaultUnit,
                dataPhasorItem.Value.Frequency, dataPhasorItem);

        }

        #endregion Public Methods and Operators

        #region Methods

        protected override void CreateValueStates()
        {
            // Inherited nodes are created first; if that step throws, Frequency is never built.
            base.CreateValueStates();

            var phasor = Entity as IPhasorDataEntity;

            if (phasor == null)
            {
                throw new InvalidOperationException(
                    "The DataEntityState could not be build since it could not be cast to type IPhasorDataEntity");
            }

            
            var frequencyUnit = phasor.FrequencyPhysicalQuantity.DefaultUnit;
            // Both frequency limits are converted into the frequency unit; units that still differ
            // afterwards throw and abort the state's construction.
            var frequencyMaxValue = phasor.FrequencyMaxFullDisplayValue.ConvertTo(frequencyUnit);
            var frequencyMinValue = phasor.FrequencyMinFullDisplayValue.ConvertTo(frequencyUnit);

            if (!frequencyMaxValue.Unit.Equals(frequencyMinValue.Unit))
            {
                throw new InvalidOperationException(
                    "The DataEntityState could not be build due to inconsistent Units of provided Min- & MaxFullDisplayValues");
            }

            // No rectifier is passed, as for the Frequency node of the frequency-line state.
            Frequency = StateHelper.CreateAnalogValueNode<Single>(this, NodeIdGenerator, NAME_FREQUENCY,
                SystemContext, frequencyUnit, frequencyMinValue.Value, frequencyMaxValue.Value,
                null, 100d, 5, true);

        }

        #endregion Methods
    }
}
