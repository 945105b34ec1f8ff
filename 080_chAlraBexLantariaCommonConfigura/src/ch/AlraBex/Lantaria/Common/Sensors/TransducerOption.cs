/*
 * Describes a transducer option whose fit with conditioners is either open or limited to a list
 * obtained from a delegate. The delegate is called each time the list is needed, so the list is
 * read at check time, not at construction. Only the options-based check is usable; the
 * component-based check and manual output sensitivity always throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace ch.AlraBex.Lantaria.Common.Sensors
{
    public class TransducerOption : SensorComponentOption
    {
        /// <summary>
        /// Null means any conditioner fits; DebugInfo then reports that the fit is left to the
        /// galvanic separator configuration or the sensor system.
        /// </summary>
        private readonly Func<IEnumerable<ConditionerOption>> _applicableWithConditionerOptionsGetter;

        public PhysicalValueRange PowerSupplyRange { get; }

        /// <summary>
        /// Not set by any constructor, so it stays false, matching the throwing
        /// SetOutputSensitivityManually below.
        /// </summary>
        public override bool CanManuallySetOutputSensitivity { get; }


        public override string DebugInfo
        {
            get
            {
                string conditioners;
                if (_applicableWithConditionerOptionsGetter != null)
                {
                    conditioners = "Applicable with specified conditioners (override): ";
                    foreach (var conditionerOption in _applicableWithConditionerOptionsGetter())
                        conditioners += conditionerOption.DefaultParameters.Name + ", ";
                }
                else
                {
                    conditioners = "To determine by galvanic separator configuration or sensor system.";
                }

                return base.DebugInfo + conditioners + Environment.NewLine;
            }
        }


        public TransducerOption(
            Guid id,
            SensorComponentSignalConverterDefaultParameters defaultParameters,
            PhysicalValueRange powerSupplyRange,
            Func<IEnumerable<ConditionerOption>> applicableWithConditionerOptionsGetter = null)
            : base(id, defaultParameters)
        {
            PowerSupplyRange = powerSupplyRange;
            _applicableWithConditionerOptionsGetter = applicableWithConditionerOptionsGetter;
        }

        /// <summary>
        /// Leaves PowerSupplyRange null and passes availableConditioners as the delegate.
        /// </summary>
        public TransducerOption(
            Guid id,
            SensorComponentSignalConverterDefaultParameters defaultParameters,
            Func<IEnumerable<ConditionerOption>> availableConditioners = null)
            : this(id, defaultParameters, null, availableConditioners)
        {
        }


        public override bool IsApplicableToSensorComponentsOptions(
            ComposedSensorChain sensorChain,
            bool onlyCheckPrecedingElementsInTheSensorChain)
        {
            // Checking only preceding elements is refused outright, so callers must pass false.
            if (onlyCheckPrecedingElementsInTheSensorChain)
                throw new InvalidOperationException(
                    "This check would require a combination of carrier frequency and measure point");

            if (_applicableWithConditionerOptionsGetter == null)
                return true;

            // With a restriction in place, a chain with no conditioner option selected fails;
            // otherwise the option must be in the delegate's current list.
            var conditionerOption = sensorChain.ConditionerConfiguration?.ConditionerOption;
            return conditionerOption != null &&
                   _applicableWithConditionerOptionsGetter().Contains(conditionerOption);
        }


        public override bool IsApplicableToSensorComponents(ComposedSensorChain sensorChain)
        {
            throw new NotSupportedException("No facility in the design currently requires this use.");
        }


        public override void SetOutputSensitivityManually(SensorComponentSignalConverterParameters parameters,
            float value)
        {
            // The base call runs first, then this always throws.
            base.SetOutputSensitivityManually(parameters, value);
            throw new NotSupportedException();
        }
    }
}
