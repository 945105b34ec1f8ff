/*
 * Maps each frequency-domain extraction type to its display text, its output layout and the values
 * and ranges of each output. Outputs are numbered from 0. Output 0 is always the amplitude.
 * BandPeak adds phase (1) and frequency (2), and Harmonics adds phase (1). The number -1 stands
 * for an absent output, as returned by GetPhaseOutputNumber and GetFrequencyOutputNumber. The
 * quantity, range, value and text lookups all follow this one numbering, so a new type or output
 * must be added to every switch together, or callers get NotSupportedException.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public static class DmsXtranFrequencyDomainExtractionTypeExtension
    {
        #region Public Methods

        /// <summary>
        /// Returns the resource text for each of the six known types; any other enum value, such as
        /// an undefined cast integer, throws NotSupportedException.
        /// </summary>
        public static string ToLocalizedString(this DmsXtranFrequencyDomainExtractionType extractionType)
        {
            switch (extractionType)
            {
                case DmsXtranFrequencyDomainExtractionType.BandEnergy:
                    return Properties.Resources.DmsXtranFrequencyDomainExtractionType_BandEnergy;

                case DmsXtranFrequencyDomainExtractionType.BandPeak:
                    return Properties.Resources.DmsXtranFrequencyDomainExtractionType_BandPeak;

                case DmsXtranFrequencyDomainExtractionType.Not1X:
                    return Properties.Resources.DmsXtranFrequencyDomainExtractionType_Not1X;

                case DmsXtranFrequencyDomainExtractionType.Harmonics:
                    return Properties.Resources.DmsXtranFrequencyDomainExtractionType_Harmonics;

                case DmsXtranFrequencyDomainExtractionType.SubHarmonics:
                    return Properties.Resources.DmsXtranFrequencyDomainExtractionType_SubHarmonics;

                case DmsXtranFrequencyDomainExtractionType.PeakHold:
                    return Properties.Resources.DmsXtranFrequencyDomainExtractionType_PeakHold;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Output -1 gives null and output 0 passes the caller's base quantity through unchanged;
        /// only the phase and frequency outputs get a fixed quantity.
        /// </summary>
        public static PhysicalQuantity GetPhysicalQuantity(this DmsXtranFrequencyDomainExtractionType extractionType, Int32 outputNumber, PhysicalQuantity basePhysicalQuantity, SamplingMode samplingMode)
        {
            if (outputNumber == -1)
            {
                return null;
            }
            if (outputNumber == 0)
            {
                return basePhysicalQuantity;
            }
            // For BandPeak, output 1 is phase and output 2 takes its frequency quantity from the
            // sampling mode; any other number, such as 3, throws.
            if (extractionType == DmsXtranFrequencyDomainExtractionType.BandPeak)
            {
                switch (outputNumber)
                {
                    case 1:
                        return SystemUnitsProvider.PhysicalQuantities.Phase;
                    case 2:
                        return samplingMode.GetFrequencyPhysicalQuantity();
                }
                throw new NotSupportedException();
            }
            // Harmonics has only one extra output, so Harmonics with output 2, and any other type
            // with output 1 or above, falls through to the throw.
            if (extractionType == DmsXtranFrequencyDomainExtractionType.Harmonics && outputNumber == 1)
            {
                return SystemUnitsProvider.PhysicalQuantities.Phase;
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Types are paired by the rectifier family they share, so each pair returns the same
        /// compatible list.
        /// </summary>
        public static IEnumerable<Rectifier> GetCompatibleRectifiers(this DmsXtranFrequencyDomainExtractionType extractionType)
        {
            switch (extractionType)
            {
                case DmsXtranFrequencyDomainExtractionType.BandEnergy:
                case DmsXtranFrequencyDomainExtractionType.Not1X:
                    return SystemRectifierProvider.FrequencyDomain.BandRms.Rms.CompatibleRectifiers;

                case DmsXtranFrequencyDomainExtractionType.BandPeak:
                case DmsXtranFrequencyDomainExtractionType.PeakHold:
                    return SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandPeak.CompatibleRectifiers;

                case DmsXtranFrequencyDomainExtractionType.Harmonics:
                case DmsXtranFrequencyDomainExtractionType.SubHarmonics:
                    return SystemRectifierProvider.FrequencyDomain.LinePeak.Rms.CompatibleRectifiers;

                default:
                    throw new NotSupportedException();
            }
        }

        #endregion Public Methods

        /// <summary>
        /// Only the BandEnergy case uses the rectifier argument; every other type ignores it.
        /// </summary>
        public static Rectifier GetMeasuredRectifier(this DmsXtranFrequencyDomainExtractionType extractionType, Int32 outputNumber, Rectifier rectifier)
        {
            // For outputs other than 0, only output 1 of BandPeak or Harmonics (the phase) gets a
            // rectifier. Every other non-zero number, including 2 and -1, yields null.
            if (outputNumber != 0)
            {
                if (outputNumber == 1)
                {
                    if (extractionType == DmsXtranFrequencyDomainExtractionType.BandPeak || extractionType == DmsXtranFrequencyDomainExtractionType.Harmonics)
                    {
                        return SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
                    }
                }
                if (outputNumber == 2)
                {
                    return null;
                }
                return null;
            }
            switch (extractionType)
            {
                case DmsXtranFrequencyDomainExtractionType.Not1X:
                    return SystemRectifierProvider.FrequencyDomain.BandRms.Rms;

                case DmsXtranFrequencyDomainExtractionType.BandEnergy:
                    // The static object.Equals is null-safe, so a null or any other rectifier
                    // matches none of the four BandRms choices and throws.
                    if (Equals(rectifier, SystemRectifierProvider.FrequencyDomain.BandRms.Rms)
                        || Equals(rectifier, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak)
                        || Equals(rectifier, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak)
                        || Equals(rectifier, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledAverage))
                    {
                        return rectifier;
                    }
                    throw new NotSupportedException();

                case DmsXtranFrequencyDomainExtractionType.Harmonics:
                case DmsXtranFrequencyDomainExtractionType.SubHarmonics:
                    return SystemRectifierProvider.FrequencyDomain.LinePeak.Peak;

                case DmsXtranFrequencyDomainExtractionType.BandPeak:
                case DmsXtranFrequencyDomainExtractionType.PeakHold:
                    return SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandPeak;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Reads output outputNumber from a data item whose runtime interface fits the type. A case
        /// that finds no matching item and number breaks out to the "Invalid measurement type"
        /// exception. Only an unknown type gets "Invalid channel type".
        /// </summary>
        public static Single GetValue(this DmsXtranFrequencyDomainExtractionType extractionType, ILantariaStaticDataItem item, Int32 outputNumber)
        {
            switch (extractionType)
            {
                case DmsXtranFrequencyDomainExtractionType.BandEnergy:
                case DmsXtranFrequencyDomainExtractionType.Not1X:
                case DmsXtranFrequencyDomainExtractionType.PeakHold:
                    // These single-output types accept only a scalar item at output 0.
                    if (item is ILantariaScalarDataItem && outputNumber == 0)
                    {
                        return ((ILantariaScalarDataItem)item).Value;
                    }
                    break;

                case DmsXtranFrequencyDomainExtractionType.Harmonics:
                case DmsXtranFrequencyDomainExtractionType.SubHarmonics:
                    // A vector item gives amplitude at 0 and phase at 1; any other number on a
                    // vector item goes on to the scalar check below.
                    if (item is ILantariaVectorDataItem)
                    {
                        if (outputNumber == 0)
                        {
                            return ((ILantariaVectorDataItem)item).Value.Amplitude;
                        }
                        if (outputNumber == 1)
                        {
                            return ((ILantariaVectorDataItem)item).Value.Phase;
                        }
                    }
                    // A scalar item answers every output number not above 1 with its single value,
                    // so outputs 0 and 1 read the same number.
                    if (item is ILantariaScalarDataItem && outputNumber <= 1)
                    {
                        return ((ILantariaScalarDataItem)item).Value;
                    }
                    break;

                case DmsXtranFrequencyDomainExtractionType.BandPeak:
                    // The checks run from the richest item kind down: a phasor gives all three
                    // outputs, and a vector gives only 0 and 1.
                    if (item is ILantariaPhasorDataItem)
                    {
                        if (outputNumber == 0)
                        {
                            return ((ILantariaPhasorDataItem)item).Value.Amplitude;
                        }
                        if (outputNumber == 1)
                        {
                            return ((ILantariaPhasorDataItem)item).Value.Phase;
                        }
                        if (outputNumber == 2)
                        {
                            return ((ILantariaPhasorDataItem)item).Value.Frequency;
                        }
                    }
                    else if (item is ILantariaVectorDataItem)
                    {
                        if (outputNumber == 0)
                        {
                            return ((ILantariaVectorDataItem)item).Value.Amplitude;
                        }
                        if (outputNumber == 1)
                        {
                            return ((ILantariaVectorDataItem)item).Value.Phase;
                        }
                    }
                    // A scalar item returns its one value for every output number up to 2.
                    if (item is ILantariaScalarDataItem && outputNumber <= 2)
                    {
                        return ((ILantariaScalarDataItem)item).Value;
                    }
                    // A frequency-line item has no phase, so output 1 on it reaches the break and
                    // throws.
                    if (item is ILantariaFrequencyLineDataItem)
                    {
                        if (outputNumber == 2)
                        {
                            return ((ILantariaFrequencyLineDataItem)item).Value.Frequency;
                        }
                        if (outputNumber == 0)
                        {
                            return ((ILantariaFrequencyLineDataItem)item).Value.Amplitude;
                        }
                    }
                    break;

                default:
                    throw new NotSupportedException("Invalid channel type");
            }
            throw new NotSupportedException("Invalid measurement type");
        }

        /// <summary>
        /// Follows the same output mapping as GetPhysicalQuantity, but gives the top of the display
        /// range. Output 0 keeps the caller's base value, and the frequency output ends at
        /// bandStop.
        /// </summary>
        public static PhysicalValue GetMaxFullDisplayValue(this DmsXtranFrequencyDomainExtractionType extractionType, Int32 outputNumber, PhysicalValue basePhysicalValue, SamplingMode samplingMode, PhysicalValue bandStop)
        {
            if (outputNumber == -1)
            {
                return null;
            }
            if (outputNumber == 0)
            {
                return basePhysicalValue;
            }
            if (extractionType == DmsXtranFrequencyDomainExtractionType.BandPeak)
            {
                switch (outputNumber)
                {
                    case 1:
                        // The phase range tops out at 360 degrees, converted into the default unit
                        // of the Phase quantity so it shares units with the phase output.
                        return new PhysicalValue(360f, SystemUnitsProvider.Units.Degree, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);
                    case 2:
                        return bandStop;
                }
                throw new NotSupportedException();
            }
            if (extractionType == DmsXtranFrequencyDomainExtractionType.Harmonics && outputNumber == 1)
            {
                return new PhysicalValue(360f, SystemUnitsProvider.Units.Degree, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Mirrors GetMaxFullDisplayValue. Amplitude starts at zero, phase at 0 degrees and
        /// frequency at bandStart.
        /// </summary>
        public static PhysicalValue GetMinFullDisplayValue(this DmsXtranFrequencyDomainExtractionType extractionType, Int32 outputNumber, PhysicalValue basePhysicalValue, SamplingMode samplingMode, PhysicalValue bandStart)
        {
            if (outputNumber == -1)
            {
                return null;
            }
            if (outputNumber == 0)
            {
                // With no base value there is no unit to build the zero in, so null is returned.
                if (basePhysicalValue == null)
                {
                    return null;
                }
                return new PhysicalValue(0f, basePhysicalValue.Unit, true);
            }
            if (extractionType == DmsXtranFrequencyDomainExtractionType.BandPeak)
            {
                switch (outputNumber)
                {
                    case 1:
                        return new PhysicalValue(0f, SystemUnitsProvider.Units.Degree, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);
                    case 2:
                        return bandStart;
                }
                throw new NotSupportedException();
            }
            if (extractionType == DmsXtranFrequencyDomainExtractionType.Harmonics && outputNumber == 1)
            {
                return new PhysicalValue(0f, SystemUnitsProvider.Units.Degree, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Amplitude is output 0 for every known type, which matches the amplitude branches in
        /// GetValue.
        /// </summary>
        public static int GetAmplitudeOutputNumber(this DmsXtranFrequencyDomainExtractionType extractionType)
        {
            switch (extractionType)
            {
                case DmsXtranFrequencyDomainExtractionType.BandEnergy:
                case DmsXtranFrequencyDomainExtractionType.Not1X:
                case DmsXtranFrequencyDomainExtractionType.Harmonics:
                case DmsXtranFrequencyDomainExtractionType.SubHarmonics:
                case DmsXtranFrequencyDomainExtractionType.BandPeak:
                case DmsXtranFrequencyDomainExtractionType.PeakHold:
                    return 0;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Phase exists only for BandPeak and Harmonics, at output 1. For the rest, -1 marks it
        /// absent, and passing that -1 to GetPhysicalQuantity or the range methods yields null.
        /// </summary>
        public static int GetPhaseOutputNumber(this DmsXtranFrequencyDomainExtractionType extractionType)
        {
            switch (extractionType)
            {
                case DmsXtranFrequencyDomainExtractionType.BandPeak:
                case DmsXtranFrequencyDomainExtractionType.Harmonics:
                    return 1;

                case DmsXtranFrequencyDomainExtractionType.BandEnergy:
                case DmsXtranFrequencyDomainExtractionType.Not1X:
                case DmsXtranFrequencyDomainExtractionType.SubHarmonics:
                case DmsXtranFrequencyDomainExtractionType.PeakHold:
                    return -1;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Only BandPeak has a frequency output, at 2.
        /// </summary>
        public static int GetFrequencyOutputNumber(this DmsXtranFrequencyDomainExtractionType extractionType)
        {
            switch (extractionType)
            {
                case DmsXtranFrequencyDomainExtractionType.BandPeak:
                    return 2;

                case DmsXtranFrequencyDomainExtractionType.BandEnergy:
                case DmsXtranFrequencyDomainExtractionType.Not1X:
                case DmsXtranFrequencyDomainExtractionType.Harmonics:
                case DmsXtranFrequencyDomainExtractionType.SubHarmonics:
                case DmsXtranFrequencyDomainExtractionType.PeakHold:
                    return -1;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Valid outputs run from 0 to count minus 1; for example BandPeak has 3 outputs, amplitude
        /// 0, phase 1 and frequency 2.
        /// </summary>
        public static int GetOutputCount(this DmsXtranFrequencyDomainExtractionType extractionType)
        {
            switch (extractionType)
            {
                case DmsXtranFrequencyDomainExtractionType.BandEnergy:
                case DmsXtranFrequencyDomainExtractionType.Not1X:
                case DmsXtranFrequencyDomainExtractionType.SubHarmonics:
                case DmsXtranFrequencyDomainExtractionType.PeakHold:
                    return 1;
                case DmsXtranFrequencyDomainExtractionType.Harmonics:
                    return 2;
                case DmsXtranFrequencyDomainExtractionType.BandPeak:
                    return 3;
                default:
                    throw new NotSupportedException();
            }
        }

        public static string GetOutputNumberText(this DmsXtranFrequencyDomainExtractionType extractionType, Int32 outputNumber)
        {
            // Output 0 is labelled Amplitude for every type before the type is checked.
            if (outputNumber == 0)
            {
                return Properties.Resources.DmsXtranFrequencyDomainExtrationOutputText_Amplitude;
            }
            if (extractionType == DmsXtranFrequencyDomainExtractionType.BandPeak)
            {
                switch (outputNumber)
                {
                    case 1:
                        return Properties.Resources.DmsXtranFrequencyDomainExtrationOutputText_Phase;
                    case 2:
                        return Properties.Resources.DmsXtranFrequencyDomainExtrationOutputText_Frequency;
                }
                throw new NotSupportedException();
            }
            if (extractionType == DmsXtranFrequencyDomainExtractionType.Harmonics && outputNumber == 1)
            {
                return Properties.Resources.DmsXtranFrequencyDomainExtrationOutputText_Phase;
            }
            // This check comes after the BandPeak switch. For BandPeak, -1 reaches that switch and
            // throws; for the other types it returns the None text.
            if (outputNumber == -1)
            {
                return Properties.Resources.DmsXtranFrequencyDomainExtrationOutputText_None;
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// True for types whose outputs are tied to shaft speed lines (harmonics, sub-harmonics,
        /// Not1X, band peak with phase). Band energy and peak hold work without a tachometer.
        /// </summary>
        public static Boolean IsTachoInputChannelNeeded(this DmsXtranFrequencyDomainExtractionType extractionType)
        {
            switch (extractionType)
            {
                case DmsXtranFrequencyDomainExtractionType.BandEnergy:
                case DmsXtranFrequencyDomainExtractionType.PeakHold:
                    return false;
                case DmsXtranFrequencyDomainExtractionType.Not1X:
                case DmsXtranFrequencyDomainExtractionType.Harmonics:
                case DmsXtranFrequencyDomainExtractionType.BandPeak:
                case DmsXtranFrequencyDomainExtractionType.SubHarmonics:
                    return true;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
