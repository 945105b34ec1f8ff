/*
 * Describes a signal-conditioner option and the rules that tie it to the rest of a composed sensor
 * chain. The transducers it may follow, and an optional table of sensitivity ranges per transducer
 * and transducer option, are fixed at construction. The applicability checks compare the chain's
 * transducer against that list. Unless only preceding elements are checked, they also ask the
 * chain's galvanic separator whether one of its options allows this conditioner. The range lookup
 * and the manual output sensitivity setter read or write the chain's linear parameters, and the
 * lookup falls back to the base class when no table entry matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using Transducer = ch.AlraBex.Lantaria.Common.Configuration.Sensors.Transducer;

namespace ch.AlraBex.Lantaria.Common.Sensors
{
    public class ConditionerOption : SensorComponentOption
    {
        private readonly IEnumerable<Transducer> _applicableWithSpecifiedTransducers;

        /// <summary>
        /// Null means no output range validation. Each entry pairs a transducer and one of its
        /// options with the allowed minimum and maximum sensitivity.
        /// </summary>
        private readonly IEnumerable<(Transducer transducer, TransducerOption transducerOption, Sensitivity minSensitivity, Sensitivity maxSensitivity)>
            _sensitivityRange;

        public override bool CanManuallySetOutputSensitivity { get; }

        public IEnumerable<Unit> SensorSystemSensitivityAvailableInputUnits { get; }


        public override string DebugInfo
        {
            get
            {
                var listTransducers = "Applicable with specified transducers: ";
                foreach (var applicableTransducer in _applicableWithSpecifiedTransducers)
                    listTransducers += applicableTransducer.Name + ", ";

                string sensitivityRangeInfo;
                if (_sensitivityRange != null)
                {
                    sensitivityRangeInfo = "Sensitivity range: " + Environment.NewLine;
                    foreach (var (transducer, transducerOption, minSensitivity, maxSensitivity) in _sensitivityRange)
                        sensitivityRangeInfo +=
                            $"{transducer.Name} / {transducerOption.DefaultParameters.Name} / {minSensitivity} - {maxSensitivity}{Environment.NewLine}";
                }
                else
                {
                    sensitivityRangeInfo = "No output range validation." + Environment.NewLine;
                }

                return base.DebugInfo + listTransducers + Environment.NewLine + sensitivityRangeInfo;
            }
        }

        
        public ConditionerOption(
            Guid id,
            bool canManuallySetOutputSensitivity,
            SensorComponentSignalConverterDefaultParameters defaultParameters,
            IEnumerable<Transducer> applicableWithSpecifiedTransducers,
            IEnumerable<(Transducer transducer, TransducerOption transducerOption, Sensitivity minSensitivity,
                Sensitivity maxSensitivity)> sensitivityRange,
            IEnumerable<Unit> sensorSystemSensitivityAvailableInputUnits) : base(id, defaultParameters)
        {
            // A conditioner whose output sensitivity can be set by hand must have a range table to
            // check against; without one, the constructor throws.
            if (canManuallySetOutputSensitivity && sensitivityRange == null)
                throw new ArgumentNullException(nameof(sensitivityRange));

            _applicableWithSpecifiedTransducers = applicableWithSpecifiedTransducers;
            _sensitivityRange = sensitivityRange;
            CanManuallySetOutputSensitivity = canManuallySetOutputSensitivity;
            SensorSystemSensitivityAvailableInputUnits = sensorSystemSensitivityAvailableInputUnits;
        }


        public override bool GetSensitivityRange(ComposedSensorChain sensorChain,
            out (Sensitivity MinimumSensitivity, Sensitivity MaximumSensitivity) sensitivityRange)
        {
            // Returns the first entry whose transducer and transducer option both equal the
            // chain's. For example, with entries (T1, O1) and (T1, O2), a chain on T1 with O2 gets
            // the second entry's range. With no table or no match, the base class decides.
            if (_sensitivityRange != null)
                foreach (var (transducer, transducerOption, minSensitivity, maxSensitivity) in _sensitivityRange)
                    if (transducer.Equals(sensorChain.TransducerConfiguration?.Transducer))
                        if (transducerOption.Equals(sensorChain.TransducerConfiguration?.TransducerOption))
                        {
                            sensitivityRange = (minSensitivity, maxSensitivity);
                            return true;
                        }

            return base.GetSensitivityRange(sensorChain, out sensitivityRange);
        }


        public override bool IsApplicableToSensorComponentsOptions(ComposedSensorChain sensorChain,
            bool onlyCheckPrecedingElementsInTheSensorChain)
        {
            // The transducer must be listed. The chain then passes if only preceding elements are
            // checked, if it has no galvanic separator, or if any of the separator's options names
            // this conditioner in its allowed list.
            return _applicableWithSpecifiedTransducers.Contains(sensorChain.TransducerConfiguration.Transducer) &&
                   (onlyCheckPrecedingElementsInTheSensorChain ||
                    sensorChain.GalvanicSeparatorConfiguration.GalvanicSeparator == null ||
                    sensorChain.GalvanicSeparatorConfiguration.GalvanicSeparator.AllAvailableOptions.Any(gso =>
                        gso.AllowedWithConditioners.Contains(this)));
        }


        public override bool IsApplicableToSensorComponents(ComposedSensorChain sensorChain)
        {
            // Unlike the options check above, this ignores the galvanic separator and only asks
            // whether the chain's transducer is listed.
            return _applicableWithSpecifiedTransducers.Contains(sensorChain.TransducerConfiguration.Transducer);
        }


        public override void SetOutputSensitivityManually(SensorComponentSignalConverterParameters parameters,
            float value)
        {
            base.SetOutputSensitivityManually(parameters, value);

            // Keeps the current input sensitivity (0 if none is set) and both units, and replaces
            // only the output value; for example, an existing 10 to 5 becomes 10 to value.
            // Parameters that are not linear make this throw.
            if (parameters is LinearSignalConverterInputParameters linearParameters)
                linearParameters.Sensitivity = new Sensitivity(
                    linearParameters.Sensitivity?.InputSensitivity ?? 0,
                    linearParameters.Sensitivity?.InputSensitivityUnit,
                    value,
                    linearParameters.Sensitivity?.OutputSensitivityUnit);
            else
                throw new InvalidOperationException();
        }
    }
}
