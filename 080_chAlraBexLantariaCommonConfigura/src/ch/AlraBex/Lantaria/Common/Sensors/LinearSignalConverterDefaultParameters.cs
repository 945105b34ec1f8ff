/*
 * Holds default settings for a linear signal converter: a sensitivity, an optional preferred unit
 * sensitivity ratio, and the offsets and ranges kept by the base class. The input and output units
 * are derived from the sensitivity. SetDefaults copies these values into a linear parameters
 * object after the base defaults. CheckParameters adds sensitivity errors to those the base
 * reports.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.TransferFunctions;
using CommonLocalization = ch.AlraBex.Lantaria.Localization.Common;

namespace ch.AlraBex.Lantaria.Common.Sensors
{
    public class LinearSignalConverterDefaultParameters : SensorComponentSignalConverterDefaultParameters,
        ILinearSignalConverterDefaultInputParameters
    {
        public Sensitivity? Sensitivity { get; }

        /// <summary>
        /// Both units come from the sensitivity, so they are null whenever no sensitivity is held.
        /// </summary>
        public override Unit InputUnit => Sensitivity?.InputSensitivityUnit;

        public override Unit OutputUnit => Sensitivity?.OutputSensitivityUnit;

        public Sensitivity? PreferredUnitSensitivityRatio { get; }


        public override string DebugInfo =>
            base.DebugInfo + "Sensitivity: " + Sensitivity + Environment.NewLine;


        public LinearSignalConverterDefaultParameters(
            string name,
            TransferFunctionType transferFunctionType,
            bool inputEqualsOutput,
            Sensitivity sensitivity,
            Sensitivity? preferredUnitSensitivityRatio,
            PhysicalValue inputOffsetValue,
            PhysicalValueRange inputRange,
            PhysicalValue outputOffsetValue,
            PhysicalValueRange outputRange)
            : base(name, transferFunctionType, inputEqualsOutput, inputOffsetValue, inputRange, outputOffsetValue,
                outputRange)
        {
            Sensitivity = sensitivity;
            PreferredUnitSensitivityRatio = preferredUnitSensitivityRatio;
        }

        /// <summary>
        /// Maps its arguments onto the main constructor in order: invert becomes inputEqualsOutput,
        /// factorySensitivity the preferred ratio, gain the input offset, range the input range and
        /// e0C the output offset, with a null output range.
        /// </summary>
        public LinearSignalConverterDefaultParameters(
            string name,
            TransferFunctionType transferFunctionType,
            bool invert,
            Sensitivity sensitivity,
            Sensitivity? factorySensitivity,
            PhysicalValue gain,
            PhysicalValueRange range,
            PhysicalValue e0C = null)
            : this(name, transferFunctionType, invert, sensitivity, factorySensitivity, gain, range, e0C, null)
        {
        }

        /// <summary>
        /// Taking range before sensitivity is what separates this overload from the previous one.
        /// It passes commonOutputValueRange as the output range and otherwise maps arguments the
        /// same way.
        /// </summary>
        public LinearSignalConverterDefaultParameters(
            string name,
            TransferFunctionType transferFunctionType,
            bool invert,
            PhysicalValueRange range,
            Sensitivity sensitivity,
            Sensitivity? factorySensitivity,
            PhysicalValue gain,
            PhysicalValueRange commonOutputValueRange,
            PhysicalValue e0C = null)
            : this(name, transferFunctionType, invert, sensitivity, factorySensitivity, gain, range, e0C, commonOutputValueRange)
        {
        }


        public override void SetDefaults(SensorComponentSignalConverterParameters parameters)
        {
            if (parameters is LinearSignalConverterInputParameters linearParameters)
            {
                // Base defaults are applied first, then the sensitivity and preferred ratio
                // overwrite the linear fields; any other parameter type throws.
                base.SetDefaults(linearParameters);

                linearParameters.Sensitivity = Sensitivity;
                linearParameters.PreferredUnitSensitivityRatio = PreferredUnitSensitivityRatio;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        void ITransferFunctionDefaultInputParameters<ILinearSignalConverterInputParameters>.SetDefaults(ILinearSignalConverterInputParameters parameters)
        {
            // The 'as' cast turns an argument that is not a
            // SensorComponentSignalConverterParameters into null, which fails the type test in
            // SetDefaults and throws InvalidOperationException.
            SetDefaults(parameters as SensorComponentSignalConverterParameters);
        }


        public override bool CheckParameters(ref List<TransferFunctionResultInfo> results)
        {
            // Base errors stay in results. A missing sensitivity and an invalid one each add one
            // error, never both, and either one makes the result false.
            var success = base.CheckParameters(ref results);

            if (Sensitivity == null)
            {
                results.Add(new TransferFunctionResultInfo(this,
                    TransferFunctionErrorLevels.Error,
                    CommonLocalization.TransferFunctions.LinearSignalConverterInputParametersSensitivityNotSet));
                success = false;
            }
            else if (!Sensitivity.Value.IsValid)
            {
                results.Add(new TransferFunctionResultInfo(this,
                    TransferFunctionErrorLevels.Error,
                    CommonLocalization.TransferFunctions.LinearSignalConverterInputParametersSensitivityInvalid));
                success = false;
            }

            return success;
        }
    }
}
