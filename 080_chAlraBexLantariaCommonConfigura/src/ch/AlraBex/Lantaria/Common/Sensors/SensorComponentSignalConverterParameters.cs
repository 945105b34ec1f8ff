/*
 * Abstract base for signal converter parameters. It stores an input-equals-output flag plus an
 * offset and a range for each side as bindable properties, read and written through GetValue and
 * SetValue. Derived classes supply the transfer function type, the units and Copy, reuse CopyBase
 * to duplicate the shared state, and extend CheckParameters, whose base version always passes. The
 * static persistence definition describes the five shared properties, all marked required.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.TransferFunctions;

namespace ch.AlraBex.Lantaria.Common.Sensors
{
    public abstract class SensorComponentSignalConverterParameters: Bindable, ITransferFunctionInputParameters, IDefinedObject
    {
        #region Persistance
        /// <summary>
        /// Each entry pairs a property name with getter and setter lambdas, used to read the value
        /// out and write it back onto an existing instance.
        /// </summary>
        public static readonly PersistedElementDefinition<SensorComponentSignalConverterParameters> PersistanceDefinition =
           new PersistedElementDefinition<SensorComponentSignalConverterParameters>(nameof(SensorComponentSignalConverterParameters),
               [
                   new ObjectDefinition<SensorComponentSignalConverterParameters, bool>(nameof(InputEqualsOutput),
                       conf => conf.InputEqualsOutput,
                       (conf, o) => conf.InputEqualsOutput = o,
                       isRequired: true
                   ),
                   new ObjectDefinition<SensorComponentSignalConverterParameters, PhysicalValue>(nameof(InputOffsetValue),
                       conf => conf.InputOffsetValue,
                       (conf, o) => conf.InputOffsetValue = o,
                       isRequired: true
                   ),
                   new ObjectDefinition<SensorComponentSignalConverterParameters, PhysicalValueRange>(nameof(InputRange),
                       conf => conf.InputRange,
                       (conf, o) => conf.InputRange = o,
                       isRequired: true
                   ),
                   new ObjectDefinition<SensorComponentSignalConverterParameters, PhysicalValue>(nameof(OutputOffsetValue),
                       conf => conf.OutputOffsetValue,
                       (conf, o) => conf.OutputOffsetValue = o,
                       isRequired: true
                   ),
                   new ObjectDefinition<SensorComponentSignalConverterParameters, PhysicalValueRange>(nameof(OutputRange),
                       conf => conf.OutputRange,
                       (conf, o) => conf.OutputRange = o,
                       isRequired: true
                   ),
               ]
           );
        #endregion

        #region Properties
        /// <summary>
        /// Abstract, so each derived class reports its own kind of transfer function.
        /// </summary>
        public abstract TransferFunctionType TransferFunctionType { get; }

        public abstract Unit InputUnit { get; }
        public abstract Unit OutputUnit { get; }

        public abstract ITransferFunctionInputParameters Copy();
        
        public bool InputEqualsOutput { get => GetValue<bool>(); set => SetValue(value); }
        public PhysicalValue InputOffsetValue { get => GetValue<PhysicalValue>(); set => SetValue(value); }
        public PhysicalValueRange InputRange { get => GetValue<PhysicalValueRange>(); set => SetValue(value); }
        public PhysicalValue OutputOffsetValue { get => GetValue<PhysicalValue>(); set => SetValue(value); }
        /// <summary>
        /// Unlike the other properties, this setter goes through ForceSetValue instead of SetValue.
        /// </summary>
        public PhysicalValueRange OutputRange { get => GetValue<PhysicalValueRange>(); set => ForceSetValue(value); }

        /// <summary>
        /// Virtual so derived types can return their own definition instead of this base one.
        /// </summary>
        public virtual IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }
        #endregion

        #region Public Methods        
        /// <summary>
        /// Clears the four offset and range properties but leaves InputEqualsOutput as it is.
        /// Overrides call this first and then clear their own fields.
        /// </summary>
        public virtual void Reset()
        {
            InputOffsetValue = null;
            InputRange = null;
            OutputOffsetValue = null;
            OutputRange = null;

        }

        /// <summary>
        /// The base adds no entries and returns true. Overrides start from this result and append
        /// their findings to results.
        /// </summary>
        public virtual bool CheckParameters(ref List<TransferFunctionResultInfo> results)
        {
            return true;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Compares all five shared properties with the static object.Equals, so two null values
        /// count as equal. It is protected and intended for use by derived Equals implementations.
        /// </summary>
        protected bool Equals(SensorComponentSignalConverterParameters other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return Equals(InputEqualsOutput, other.InputEqualsOutput)
                   && Equals(InputOffsetValue, other.InputOffsetValue)
                   && Equals(InputRange, other.InputRange)
                   && Equals(OutputOffsetValue, other.OutputOffsetValue)
                   && Equals(OutputRange, other.OutputRange);
        }


        /// <summary>
        /// Writes through the interface onto the target. Offsets go through Clone and ranges
        /// through Copy instead of being assigned directly, and a null source value stays null
        /// because of the null-conditional access.
        /// </summary>
        protected void CopyBase(ITransferFunctionInputParameters parameters)
        {
            parameters.InputEqualsOutput = InputEqualsOutput;
            parameters.InputOffsetValue = InputOffsetValue?.Clone();
            parameters.InputRange = InputRange?.Copy();
            parameters.OutputOffsetValue = OutputOffsetValue?.Clone();
            parameters.OutputRange = OutputRange?.Copy();
        }
        #endregion

        #region Object Overrides

        /// <summary>
        /// Delegates to the static object.Equals. That method returns true for the same reference
        /// or two nulls, false when only one side is null, and otherwise calls the left operand's
        /// virtual Equals(object), so a derived override decides the result.
        /// </summary>
        public static bool operator ==(SensorComponentSignalConverterParameters left, SensorComponentSignalConverterParameters right)
        {
            return Equals(left, right);
        }

        /// <summary>
        /// Defined as the exact negation of the equality operator, so the two always agree.
        /// </summary>
        public static bool operator !=(SensorComponentSignalConverterParameters left, SensorComponentSignalConverterParameters right)
        {
            return !Equals(left, right);
        }

        #endregion                            
    }
}
