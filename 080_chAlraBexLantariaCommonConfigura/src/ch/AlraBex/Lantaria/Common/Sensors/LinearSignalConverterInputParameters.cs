/*
 * Holds the settings of a linear signal converter. A single optional Sensitivity sets both its
 * input and output units, on top of the shared offsets and ranges of the base class. The
 * persistence definition lists the two sensitivity properties and is built together with the base
 * definition. Copy and Equals combine local and base state. CheckParameters appends error entries
 * to a caller-supplied list and returns false when any check fails.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using TransferFunctionTexts = ch.AlraBex.Lantaria.Localization.Common.TransferFunctions;
using ch.AlraBex.Lantaria.TransferFunctions;

namespace ch.AlraBex.Lantaria.Common.Sensors
{
    public class LinearSignalConverterInputParameters : SensorComponentSignalConverterParameters, ILinearSignalConverterInputParameters, IEquatable<LinearSignalConverterInputParameters>
    {
        #region Persistance
        /// <summary>
        /// Hides the base definition with one for the two sensitivity properties. The base
        /// definition is passed as the last argument, and the parameterless factory creates the
        /// instance that is filled on load.
        /// </summary>
        public new static readonly PersistedElementDefinition<LinearSignalConverterInputParameters> PersistanceDefinition =
            new PersistedElementDefinition<LinearSignalConverterInputParameters>(nameof(LinearSignalConverterInputParameters),
                [
                    new ObjectDefinition<LinearSignalConverterInputParameters, Sensitivity?>(nameof(Sensitivity),
                        conf => conf.Sensitivity,
                        (conf, o) => conf.Sensitivity = o,
                        isRequired: true
                    ),
                    new ObjectDefinition<LinearSignalConverterInputParameters, Sensitivity?>(nameof(PreferredUnitSensitivityRatio),
                        conf => conf.PreferredUnitSensitivityRatio,
                        (conf, o) => conf.PreferredUnitSensitivityRatio = o,
                        isRequired: true
                    )
                ],
                () => new LinearSignalConverterInputParameters(),
                SensorComponentSignalConverterParameters.PersistanceDefinition
            );
        #endregion

        #region Properties
        public override TransferFunctionType TransferFunctionType { get { return TransferFunctionTypes.LinearSignalConverter; } }

        /// <summary>
        /// Overridden so that this type reports its own persistence definition instead of the one
        /// returned by the virtual base property.
        /// </summary>
        public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

        /// <summary>
        /// Both units come from Sensitivity, so they are null while Sensitivity is unset.
        /// </summary>
        public override Unit InputUnit => Sensitivity?.InputSensitivityUnit;
        public override Unit OutputUnit => Sensitivity?.OutputSensitivityUnit;

        public Sensitivity? Sensitivity { get => GetValue<Sensitivity?>(); set => SetValue(value); }
        public Sensitivity? PreferredUnitSensitivityRatio { get => GetValue<Sensitivity?>(); set => SetValue(value); }
        #endregion

        #region Public Methods
        public override ITransferFunctionInputParameters Copy()
        {
            // Sensitivity is a nullable value type, so assigning it copies the value. The shared
            // offsets and ranges are handled afterwards by CopyBase.
            var result = new LinearSignalConverterInputParameters
            {
                Sensitivity = this.Sensitivity,
                PreferredUnitSensitivityRatio = PreferredUnitSensitivityRatio
            };

            CopyBase(result);

            return result;
        }
        public override void Reset()
        {
            base.Reset();
            Sensitivity = null;
        }

        public bool Equals(LinearSignalConverterInputParameters other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // The base comparison covers the five shared properties, and only the two sensitivity
            // values are checked here.
            return base.Equals(other)
                   && Equals(Sensitivity, other.Sensitivity)
                   && Equals(this.PreferredUnitSensitivityRatio, other.PreferredUnitSensitivityRatio);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Requires identical runtime types, so this never equals an instance of another type
            // even when all compared properties match.
            return obj.GetType() == this.GetType()
                   && Equals((LinearSignalConverterInputParameters)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplies the transfer function type hash by 397, letting it wrap inside
                // unchecked, and XORs it with the base hash.
                return (TransferFunctionType.GetHashCode() * 397)
                       ^ base.GetHashCode();
            }
        }

        public override bool CheckParameters(ref List<TransferFunctionResultInfo> results)
        {
            // Starts from the base result, so a failure reported by the base stays false even if
            // every check here passes.
            var result = base.CheckParameters(ref results);

            if (!Sensitivity.HasValue)
            {
                results.Add(new TransferFunctionResultInfo(this, TransferFunctionErrorLevels.Error, TransferFunctionTexts.LinearSignalConverterInputParametersSensitivityNotSet));
                result = false;
            }
            else if (!Sensitivity.Value.IsValid)
            {
                results.Add(new TransferFunctionResultInfo(this, TransferFunctionErrorLevels.Error, TransferFunctionTexts.LinearSignalConverterInputParametersSensitivityInvalid));
                result = false;
            }

            // The unit-group checks run whenever a value is present, even one just reported as
            // invalid. An invalid sensitivity together with a mismatched input range therefore
            // adds two errors. With Sensitivity unset and both ranges set, only the not-set error
            // is added and these checks are skipped.
            if (Sensitivity.HasValue)
            {
                if (InputRange is not null)
                {
                    // When the range has no Unit, the group is compared against null through the
                    // null-conditional access.
                    if (!Sensitivity.Value.InputSensitivityUnit.UnitsGroup.Equals(InputRange.Unit?.UnitsGroup))
                    {
                        results.Add(new TransferFunctionResultInfo(this, TransferFunctionErrorLevels.Error, TransferFunctionTexts.LinearSignalConverterExecutionIncorrectInputRangeUnit));
                        result = false;
                    }
                }
                if (OutputRange is not null)
                {
                    if (!Sensitivity.Value.OutputSensitivityUnit.UnitsGroup.Equals(OutputRange.Unit?.UnitsGroup))
                    {
                        results.Add(new TransferFunctionResultInfo(this, TransferFunctionErrorLevels.Error, TransferFunctionTexts.LinearSignalConverterExecutionIncorrectOutputRangeUnit));
                        result = false;
                    }
                }
            }

            return result;
        }
        #endregion                        
    }
}
