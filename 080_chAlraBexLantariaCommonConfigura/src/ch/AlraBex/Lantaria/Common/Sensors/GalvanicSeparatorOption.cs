/*
 * Describes a galvanic-separator option that fits a chain when the chain's conditioner or
 * transducer matches one it was built with. One check compares the chain's selected options
 * directly. The other asks whether the chain's chosen components offer any allowed option. Output
 * sensitivity cannot be set by hand on this option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace ch.AlraBex.Lantaria.Common.Sensors
{
    public class GalvanicSeparatorOption : SensorComponentOption
    {
        private readonly IEnumerable<TransducerOption> _allowedWithTransducers;

        /// <summary>
        /// ConditionerOption also reads this list, looking for itself to decide whether it fits the
        /// chain's separator.
        /// </summary>
        public IEnumerable<ConditionerOption> AllowedWithConditioners { get; }

        public PhysicalValueRange PowerSupplyRange { get; }

        /// <summary>
        /// Not set by the constructor, so it stays false, matching the throwing
        /// SetOutputSensitivityManually below.
        /// </summary>
        public override bool CanManuallySetOutputSensitivity { get; }


        public override string DebugInfo
        {
            get
            {
                var transducers = "Allowed with transducers: ";
                foreach (var transducerOption in _allowedWithTransducers)
                    transducers += transducerOption.DefaultParameters.Name + ", ";

                var conditioners = "Allowed with conditioners: ";
                foreach (var conditionerOption in AllowedWithConditioners)
                    conditioners += conditionerOption.DefaultParameters.Name + ", ";

                return base.DebugInfo + transducers + Environment.NewLine + conditioners + Environment.NewLine;
            }
        }


        public GalvanicSeparatorOption(
            Guid id,
            SensorComponentSignalConverterDefaultParameters defaultParameters,
            IEnumerable<TransducerOption> allowedWithTransducers,
            IEnumerable<ConditionerOption> allowedWithConditioners,
            PhysicalValueRange powerSupplyRange)
            : base(id, defaultParameters)
        {
            _allowedWithTransducers = allowedWithTransducers;
            AllowedWithConditioners = allowedWithConditioners;
            PowerSupplyRange = powerSupplyRange;
        }


        public override bool IsApplicableToSensorComponentsOptions(
            ComposedSensorChain sensorChain,
            bool onlyCheckPrecedingElementsInTheSensorChain)
        {
            // A conditioner-option match is tried first, then a transducer-option match. The flag
            // for checking only preceding elements is ignored, and a null chain or a missing
            // configuration gives false.
            foreach (var conditionerOption in AllowedWithConditioners)
                if (conditionerOption.Equals(sensorChain?.ConditionerConfiguration?.ConditionerOption))
                    return true;

            foreach (var transducerOption in _allowedWithTransducers)
                if (transducerOption.Equals(sensorChain?.TransducerConfiguration?.TransducerOption))
                    return true;

            return false;
        }


        public override bool IsApplicableToSensorComponents(ComposedSensorChain sensorChain)
        {
            // Checks whether the chain's conditioner, if any, offers one of the allowed
            // conditioner options, and otherwise whether its transducer offers one of the allowed
            // transducer options.
            if (sensorChain?.ConditionerConfiguration?.Conditioner != null)
                foreach (var conditionerOption in AllowedWithConditioners)
                    if (sensorChain.ConditionerConfiguration.Conditioner.AllAvailableOptions.Contains(conditionerOption))
                        return true;

            if (sensorChain?.TransducerConfiguration?.Transducer != null)
                foreach (var transducerOption in _allowedWithTransducers)
                    if (sensorChain.TransducerConfiguration.Transducer.AllAvailableOptions.Contains(transducerOption))
                        return true;

            return false;
        }


        public override void SetOutputSensitivityManually(SensorComponentSignalConverterParameters parameters,
            float value)
        {
            // The base call runs first, then this always throws, so manual output sensitivity
            // never succeeds here.
            base.SetOutputSensitivityManually(parameters, value);
            throw new NotSupportedException();
        }
    }
}
