/*
 * Describes, for each time-domain extraction type, how many outputs it produces and what each
 * output number means. It maps those numbers to rectifiers, physical quantities, display ranges,
 * labels and values. One numbering scheme runs through all the methods: -1 means no output, 0 is
 * the amplitude, 1 is the phase for TriggeredPeak, and 0 to 7 are the rotation slices for
 * AverageValuePerRotationSlice. Callers get the numbers from GetAmplitudeOutputNumber,
 * GetPhaseOutputNumber, GetFrequencyOutputNumber and GetOutputCount and pass them back into the
 * other methods. Combinations outside the scheme, and several extraction types in some methods,
 * throw NotSupportedException.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    using System;
    using System.Collections.Generic;

    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Properties;

    public static class DmsXtranTimeDomainExtractionTypeExtension
    {
        #region Methods

        /// <summary>
        /// Returns the resource text for each of the seven extraction types; any other value
        /// throws.
        /// </summary>
        public static String ToLocalizedString(this DmsXtranTimeDomainExtractionType rectifier)
        {
            switch (rectifier)
            {
                case DmsXtranTimeDomainExtractionType.Waveform:
                    return Properties.Resources.DmsXtranTimeDomainExtractionType_Waveform;

                case DmsXtranTimeDomainExtractionType.MultipleRotationsAverage:
                    return Properties.Resources.DmsXtranTimeDomainExtractionType_MultipleRotationsAverage;

                case DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice:
                    return Properties.Resources.DmsXtranTimeDomainExtractionType_AverageValuePerRotationSlice;

                case DmsXtranTimeDomainExtractionType.PhaseTriggeredValue:
                    return Properties.Resources.DmsXtranTimeDomainExtractionType_PhaseTriggerredValue;

                case DmsXtranTimeDomainExtractionType.AveragedPhaseTriggeredValue:
                    return Properties.Resources.DmsXtranTimeDomainExtractionType_AveragedPhaseTriggeredValue;

                case DmsXtranTimeDomainExtractionType.TriggeredPeakPeak:
                    return Properties.Resources.DmsXtranTimeDomainExtractionType_TriggeredPeakPeak;

                case DmsXtranTimeDomainExtractionType.TriggeredPeak:
                    return Properties.Resources.DmsXtranTimeDomainExtractionType_TriggeredPeak;

                default:
                    throw new NotSupportedException();
            }
        }
		
		/// <summary>
		/// Reads a value from a scalar item only when asked for the amplitude output, which is 0
		/// for every known type. Any other output number, or an item that is not a scalar data
		/// item, throws. For example, a TriggeredPeak item queried with output 1 throws even though
		/// GetOutputCount reports two outputs.
		/// </summary>
		public static Single GetValue(this DmsXtranTimeDomainExtractionType extractionType, ILantariaStaticDataItem item, Int32 outputNumber)
        {
            switch (extractionType)
            {
                case DmsXtranTimeDomainExtractionType.Waveform:
                case DmsXtranTimeDomainExtractionType.MultipleRotationsAverage:
                case DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice:
                case DmsXtranTimeDomainExtractionType.PhaseTriggeredValue:
                case DmsXtranTimeDomainExtractionType.AveragedPhaseTriggeredValue:
                case DmsXtranTimeDomainExtractionType.TriggeredPeakPeak:
                case DmsXtranTimeDomainExtractionType.TriggeredPeak:
                {
                    // The cast serves as a type test; a null item also gives null here and ends in
                    // the non-scalar exception.
                    var scalarDataItem = item as ILantariaScalarDataItem;
                    if (scalarDataItem != null)
                    {
                        if (outputNumber == extractionType.GetAmplitudeOutputNumber())
                        {
                            return scalarDataItem.Value;
                        }
                        else
                        {
                            throw new NotSupportedException("Only one output in these measurement");
                        }
                    }
                    else
                    {
                        throw new NotSupportedException("All those extrations are not supported with none scalar data");
                    }
                }

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Chooses the rectifier an output is measured with. The first condition groups as
        /// outputNumber == 0 || (slice type &amp;&amp; 0..7) because &amp;&amp; binds tighter than
        /// ||, so output 0 enters the switch for every type, and the slice type enters it for 0 to
        /// 7. Inside, Waveform returns the requested rectifier if it is one of seven accepted ones,
        /// and the triggered types accept only their own peak or peak-peak rectifier. The other
        /// types throw. TriggeredPeak output 1 returns a fixed phase rectifier whatever rectifier
        /// is requested.
        /// </summary>
        public static Rectifier GetMeasuredRectifier(this DmsXtranTimeDomainExtractionType extractionType, Int32 outputNumber, Rectifier rectifier)
        {
            if (outputNumber == 0 || extractionType == DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice && outputNumber > -1 && outputNumber < 8)
            {
                switch (extractionType)
                {
                    case DmsXtranTimeDomainExtractionType.Waveform:
                        // These are the same seven rectifiers that GetCompatibleRectifiers lists
                        // for Waveform; keep both in step when changing either.
                        if (Equals(rectifier, SystemRectifierProvider.TimeDomain.TrueRms.Rms) || Equals(rectifier, SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeak) ||
                            Equals(rectifier, SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeakPeak) || Equals(rectifier, SystemRectifierProvider.TimeDomain.TrueRms.ScaledAverage) ||
                            Equals(rectifier, SystemRectifierProvider.TimeDomain.TrueAverage.Average) || Equals(rectifier, SystemRectifierProvider.TimeDomain.TruePeak.Peak) ||
                            Equals(rectifier, SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak))
                        {
                            return rectifier;
                        }
                        else
                        {
                            throw new NotSupportedException();
                        }

                    case DmsXtranTimeDomainExtractionType.MultipleRotationsAverage:
                        throw new NotSupportedException();

                    // The slice type reaches this case for every output from 0 to 7 and throws
                    // each time, so it has no measured rectifier.
                    case DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice:
                        throw new NotSupportedException();

                    case DmsXtranTimeDomainExtractionType.PhaseTriggeredValue:
                        throw new NotSupportedException();

                    case DmsXtranTimeDomainExtractionType.AveragedPhaseTriggeredValue:
                        throw new NotSupportedException();

                    case DmsXtranTimeDomainExtractionType.TriggeredPeakPeak:
                        if (Equals(rectifier, SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak))
                        {
                            return rectifier;
                        }
                        else
                        {
                            throw new NotSupportedException();
                        }

                    case DmsXtranTimeDomainExtractionType.TriggeredPeak:
                        if (Equals(rectifier, SystemRectifierProvider.TimeDomain.TruePeak.Peak))
                        {
                            return rectifier;
                        }
                        else
                        {
                            throw new NotSupportedException();
                        }

                    default:
                        throw new NotSupportedException();
                }
            }
            else if (extractionType == DmsXtranTimeDomainExtractionType.TriggeredPeak && outputNumber == 1)
            {
                // The caller's rectifier is ignored; the phase output is reported with this
                // rectifier every time.
                return SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gives the physical quantity of an output: none for -1, the base quantity for the
        /// amplitude, phase for the second TriggeredPeak output, and the base quantity for every
        /// slice. For example, the slice type with output 5 fails the first three tests and returns
        /// basePhysicalQuantity, while Waveform with output 1 throws.
        /// </summary>
        public static PhysicalQuantity GetPhysicalQuantity(this DmsXtranTimeDomainExtractionType rectifier, Int32 outputNumber, PhysicalQuantity basePhysicalQuantity)
        {
            // -1 is the number GetPhaseOutputNumber and GetFrequencyOutputNumber return for no
            // output, so callers get null here and not an exception.
            if (outputNumber == -1)
            {
                return null;
            }
            else if (outputNumber == 0)
            {
                return basePhysicalQuantity;
            }
            else if (rectifier == DmsXtranTimeDomainExtractionType.TriggeredPeak && outputNumber == 1)
            {
                return SystemUnitsProvider.PhysicalQuantities.Phase;
            }
            else if (rectifier == DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice && outputNumber > -1 && outputNumber < 8)
            {
                return basePhysicalQuantity;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Lists the rectifiers that can be chosen for the type, as a new list on each call. Types
        /// that have no rectifier throw; they don't return an empty sequence.
        /// </summary>
        public static IEnumerable<Rectifier> GetCompatibleRectifiers(this DmsXtranTimeDomainExtractionType extractionType)
        {
            switch (extractionType)
            {
                case DmsXtranTimeDomainExtractionType.Waveform:
                    {
                        var rectifiers = new List<Rectifier>(6);
                        rectifiers.Add(SystemRectifierProvider.TimeDomain.TrueRms.Rms);
                        rectifiers.Add(SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeak);
                        rectifiers.Add(SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeakPeak);
                        rectifiers.Add(SystemRectifierProvider.TimeDomain.TrueRms.ScaledAverage);
                        rectifiers.Add(SystemRectifierProvider.TimeDomain.TrueAverage.Average);
                        rectifiers.Add(SystemRectifierProvider.TimeDomain.TruePeak.Peak);
                        rectifiers.Add(SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak);
                        return rectifiers;
                    }
                case DmsXtranTimeDomainExtractionType.MultipleRotationsAverage:
                    throw new NotSupportedException();

                case DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice:
                    throw new NotSupportedException();

                case DmsXtranTimeDomainExtractionType.PhaseTriggeredValue:
                    throw new NotSupportedException();

                case DmsXtranTimeDomainExtractionType.AveragedPhaseTriggeredValue:
                    throw new NotSupportedException();

                case DmsXtranTimeDomainExtractionType.TriggeredPeakPeak:
                    {
                        // Each triggered type offers only the rectifier of its own measurement,
                        // the same single rectifier GetMeasuredRectifier accepts for it.
                        var rectifiers = new List<Rectifier>(1);
                        rectifiers.Add(SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak);
                        return rectifiers;
                    }

                case DmsXtranTimeDomainExtractionType.TriggeredPeak:
                    {
                        var rectifiers = new List<Rectifier>(1);
                        rectifiers.Add(SystemRectifierProvider.TimeDomain.TruePeak.Peak);
                        return rectifiers;
                    }

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns the upper end of the display range for an output. It follows the same branches
        /// as GetPhysicalQuantity: the amplitude and the slices keep the base value, and the phase
        /// output spans a full turn.
        /// </summary>
        public static PhysicalValue GetMaxFullDisplayValue(this DmsXtranTimeDomainExtractionType rectifier, Int32 outputNumber, PhysicalValue basePhysicalValue)
        {
            if (outputNumber == -1)
            {
                return null;
            }
            else if (outputNumber == 0)
            {
                return basePhysicalValue;
            }
            else if (rectifier == DmsXtranTimeDomainExtractionType.TriggeredPeak && outputNumber == 1)
            {
                // The 360 degree limit is built in degrees and converted to the default unit of
                // the phase quantity, so it matches the quantity GetPhysicalQuantity reports for
                // this output.
                return new PhysicalValue(360f, SystemUnitsProvider.Units.Degree, true).ConvertTo(
                    SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);
            }
            else if (rectifier == DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice && outputNumber > -1 && outputNumber < 8)
            {
                return basePhysicalValue;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Lower-bound counterpart of GetMaxFullDisplayValue. The phase output starts at 0 degrees,
        /// converted the same way, which gives a phase range of 0 to 360 degrees.
        /// </summary>
        public static PhysicalValue GetMinFullDisplayValue(this DmsXtranTimeDomainExtractionType rectifier, Int32 outputNumber, PhysicalValue basePhysicalValue)
        {
            if (outputNumber == -1)
            {
                return null;
            }
            else if (outputNumber == 0)
            {
                return basePhysicalValue;
            }
            else if (rectifier == DmsXtranTimeDomainExtractionType.TriggeredPeak && outputNumber == 1)
            {
                return new PhysicalValue(0f, SystemUnitsProvider.Units.Degree, true).ConvertTo(
                    SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);
            }
            else if (rectifier == DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice && outputNumber > -1 && outputNumber < 8)
            {
                return basePhysicalValue;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Every known type puts its amplitude on output 0, the number GetValue compares against.
        /// </summary>
        public static Int32 GetAmplitudeOutputNumber(this DmsXtranTimeDomainExtractionType rectifier)
        {
            switch (rectifier)
            {
                case DmsXtranTimeDomainExtractionType.Waveform:
                case DmsXtranTimeDomainExtractionType.MultipleRotationsAverage:
                case DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice:
                case DmsXtranTimeDomainExtractionType.PhaseTriggeredValue:
                case DmsXtranTimeDomainExtractionType.AveragedPhaseTriggeredValue:
                case DmsXtranTimeDomainExtractionType.TriggeredPeakPeak:
                case DmsXtranTimeDomainExtractionType.TriggeredPeak:
                    return 0;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Only TriggeredPeak has a phase output, on number 1; every other known type returns -1
        /// for none.
        /// </summary>
        public static Int32 GetPhaseOutputNumber(this DmsXtranTimeDomainExtractionType rectifier)
        {
            switch (rectifier)
            {
                case DmsXtranTimeDomainExtractionType.TriggeredPeak:
                    return 1;

                case DmsXtranTimeDomainExtractionType.Waveform:
                case DmsXtranTimeDomainExtractionType.MultipleRotationsAverage:
                case DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice:
                case DmsXtranTimeDomainExtractionType.PhaseTriggeredValue:
                case DmsXtranTimeDomainExtractionType.AveragedPhaseTriggeredValue:
                case DmsXtranTimeDomainExtractionType.TriggeredPeakPeak:
                    return -1;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// No type has a frequency output, so every known type returns -1.
        /// </summary>
        public static Int32 GetFrequencyOutputNumber(this DmsXtranTimeDomainExtractionType rectifier)
        {
            switch (rectifier)
            {
                case DmsXtranTimeDomainExtractionType.Waveform:
                case DmsXtranTimeDomainExtractionType.MultipleRotationsAverage:
                case DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice:
                case DmsXtranTimeDomainExtractionType.PhaseTriggeredValue:
                case DmsXtranTimeDomainExtractionType.AveragedPhaseTriggeredValue:
                case DmsXtranTimeDomainExtractionType.TriggeredPeakPeak:
                case DmsXtranTimeDomainExtractionType.TriggeredPeak:
                    return -1;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Counts outputs so that valid numbers run from 0 to the count minus one. TriggeredPeak
        /// has amplitude and phase, and the slice type has eight slices, which matches the 0 to 7
        /// ranges checked in the other methods.
        /// </summary>
        public static Int32 GetOutputCount(this DmsXtranTimeDomainExtractionType rectifier)
        {
            switch (rectifier)
            {
                case DmsXtranTimeDomainExtractionType.Waveform:
                case DmsXtranTimeDomainExtractionType.MultipleRotationsAverage:
                case DmsXtranTimeDomainExtractionType.PhaseTriggeredValue:
                case DmsXtranTimeDomainExtractionType.AveragedPhaseTriggeredValue:
                case DmsXtranTimeDomainExtractionType.TriggeredPeakPeak:
                    return 1;

                case DmsXtranTimeDomainExtractionType.TriggeredPeak:
                    return 2;

                case DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice:
                    return 8;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Builds the label for an output. The type-specific cases run first and fall through, by
        /// break, to the shared -1 and 0 labels. For example, the slice type with output 3 formats
        /// the slice text with 3. With output 0 it also gets slice text, not the amplitude label,
        /// because its case is checked first.
        /// </summary>
        public static String GetOutputNumberText(this DmsXtranTimeDomainExtractionType rectifier, Int32 outputNumber)
        {
            switch (rectifier)
            {
                case DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice:
                    if (outputNumber > -1 && outputNumber < 8)
                    {
                        return String.Format(Properties.Resources.DmsXtranTimeDomainExtrationOutputText_Slice, outputNumber);
                    }

                    break;

                case DmsXtranTimeDomainExtractionType.TriggeredPeak:
                    if (outputNumber == 1)
                    {
                        return Properties.Resources.DmsXtranTimeDomainExtrationOutputText_Phase;
                    }

                    break;
            }

            // Reached by every type whose specific case did not return. Any output other than -1
            // or 0 throws here; Waveform with output 1 is one such case.
            if (outputNumber == -1)
            {
                return Properties.Resources.DmsXtranTimeDomainExtrationOutputText_None;
            }
            else if (outputNumber == 0)
            {
                return Properties.Resources.DmsXtranTimeDomainExtrationOutputText_Amplitude;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        #endregion Methods
    }
}
