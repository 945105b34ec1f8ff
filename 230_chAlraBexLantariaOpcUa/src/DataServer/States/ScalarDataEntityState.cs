/*
 * Represents a scalar data entity as an Amplitude variable plus the inherited optional Speed node.
 * CreateValueStates reads the range, unit and rectifier from an IStaticDataEntity. UpdateValue and
 * ExtractHistoricItem take the whole Value of an ILantariaScalarDataItem as the amplitude, in the
 * item configuration's default unit.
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
    public class ScalarDataEntityState : DataEntityState
    {
        #region Constructors and Destructors

        public ScalarDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent,
            IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        {
        }

        #endregion Constructors and Destructors

        #region Properties

        /// <summary>
        /// Set in CreateValueStates while the base constructor runs.
        /// </summary>
        public AnalogItemState<Single> Amplitude { get; set; }

        #endregion Properties

        #region Public Methods and Operators

        public override IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            // Amplitude comes first, then Speed if the entity has one.
            return new AnalogItemState<Single>[] { Amplitude }.Concat(base.GetValueNodes());
        }

        public override DataValue ExtractHistoricItem(DataItemState targetState, ILantariaDataItem dataItem)
        {
            var dataScalarItem = dataItem as ILantariaScalarDataItem;

            // Any item that is not scalar throws here, even when the target is the Speed node.
            if (dataScalarItem == null)
            {
                throw new ArgumentOutOfRangeException("The specified data item was not of type ILantariaFixedDataItem",
                    "provided type is: ");
            }

            // Unlike the frequency-line and phasor states, the scalar Value itself is the
            // amplitude, with no sub-field to pick.
            return Amplitude == targetState
                ? StateHelper.BuildHistoricDataItem(dataScalarItem.Configuration.DefaultUnit, dataScalarItem.Value,
                    dataItem)
                : base.ExtractHistoricItem(targetState, dataItem);
        }

        public override void UpdateValue(ILantariaDataItem dataItem)
        {
            // Speed is written before the type check, so a mismatched item still updates Speed
            // before the exception is thrown.
            base.UpdateValue(dataItem);

            var dataScalarItem = dataItem as ILantariaScalarDataItem;

            if (dataScalarItem == null)
            {
                throw new ArgumentOutOfRangeException("The specified data item was not of type LantariaScalarDataItem",
                    "provided type is: ");
            }
            StateHelper.UpdateAnalogValueNode(Amplitude, dataScalarItem.Configuration.DefaultUnit,
                dataScalarItem.Value, dataScalarItem);
        }

        #endregion Public Methods and Operators

        #region Methods

        protected override void CreateValueStates()
        {
            base.CreateValueStates();

            // The scalar entity is accessed through IStaticDataEntity; a failed cast throws out of
            // construction, and the factory then reports false.
            var scalar = Entity as IStaticDataEntity;

            if (scalar == null)
            {
                throw new InvalidOperationException(
                    "The DataEntityState could not be build since it could not be cast to type IStaticDataEntity");
            }

            var unit = scalar.DefaultUnit;
            // Both limits are converted to the entity's default unit and passed as the node's
            // minimum and maximum, in that order; units that still differ afterwards abort
            // construction.
            var maxValue = scalar.MaxFullDisplayValue.ConvertTo(unit);
            var minValue = scalar.MinFullDisplayValue.ConvertTo(unit);

            if (!maxValue.Unit.Equals(minValue.Unit))
            {
                throw new InvalidOperationException(
                    "The DataEntityState could not be build due to inconsistent Units of provided Min- & MaxFullDisplayValues");
            }

            // Amplitude carries the entity's MeasuredDataRectifier, as the amplitude node of the
            // frequency-line state does.
            Amplitude = StateHelper.CreateAnalogValueNode<Single>(this, NodeIdGenerator, NAME_AMPLITUDE,
                SystemContext, unit, minValue.Value, maxValue.Value, scalar.MeasuredDataRectifier, 100d, 5, true);
        }

        #endregion Methods
    }
}
