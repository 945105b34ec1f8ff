using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Configuration.Hydro;

/// <remarks><inheritdoc cref="LantariaMath" path="/remarks"/></remarks>
public static partial class HydroMath
{
    private static readonly Logger _logger
        = LoggerProvider.GetLogger(nameof(HydroMath));

    
    /// <summary>
    ///     Checks if pole values in signature data type are increasing or decreasing based on the rotation direction
    ///     provided in parameters.
    /// </summary>
    /// <param name="shaftRotationDirection">Direction of shaft rotation.</param>
    /// <param name="polesNumerotation">Direction of pole count.</param>
    /// <returns>True if pole values are increasing always, false if pole values are decreasing always.</returns>
    public static bool ArePolesValuesIncreasing(RotationDirection shaftRotationDirection, RotationDirection polesNumerotation)
    {
        // Operator precedence makes this (shaft == Clockwise) == (numbering == AntiClockwise):
        // values increase when shaft and numbering run in opposite directions, or when neither is
        // in that pairing, e.g. shaft AntiClockwise with numbering Clockwise.
        return shaftRotationDirection == RotationDirection.Clockwise == (polesNumerotation == RotationDirection.CounterClockwise);
    }
    
    /// <summary>
    ///     Retrieves the indication information of each pole computed by crate based on the input data.
    ///     This method is computing pole values(numbers) correctly if it has the input data, where at least
    ///     one full revolution can be computed correctly.
    /// </summary>
    /// <param name="waveformDataEntity">Entity which holds information about waveform.</param>
    /// <param name="waveformDataItem">Data item with number of sorted amplitude values of specific pole.</param>
    /// <param name="dataFlagsToUseForCreatedItems">Flags which are used to preset computed pole values.</param>
    /// <param name="firstIndexOfMostRecentPoleNumberValues">
    ///     First index of pole with the most recent pole number(value), the rest of the values are older or invalid.
    /// </param>
    /// <param name="lastIndexOfMostRecentPoleNumberValues">
    ///     Last index of pole with the most recent pole number(value), the rest of the values are older or invalid.
    /// </param>
    /// <returns>Computed pole indexes and their values(numbers) with assigned angle values.</returns>
    public static IEnumerable<PoleIndexInformation> GetPoleIndexInformation(
        HydroWaveformDataEntity waveformDataEntity,
        Data.Hydro.IHydroWaveformDataItem waveformDataItem,
        out Data.Hydro.DataFlags dataFlagsToUseForCreatedItems,
        out int firstIndexOfMostRecentPoleNumberValues,
        out int lastIndexOfMostRecentPoleNumberValues)
    {
        // Out values are preset so every early return leaves defined flags and zero indexes.
        dataFlagsToUseForCreatedItems = Data.Hydro.DataFlags.None;
        firstIndexOfMostRecentPoleNumberValues = 0;
        lastIndexOfMostRecentPoleNumberValues = 0;

        var lantariaProbe = waveformDataEntity.Parent as IHydroProbeBase;

        if (lantariaProbe == null)
        {
            throw new ArgumentException(
                Properties.Resources.Error_taskContextLantariaProbeUnavailable,
                nameof(waveformDataEntity)
            );
        }
        
        var amplitudeValues = waveformDataItem.AmplitudeValues;
            
        // Without a usable rotation direction the numbering order is unknown, so no poles are
        // returned.
        if (amplitudeValues == null
            || waveformDataItem.RotationDirection == RotationDirection.Unknown
            || waveformDataItem.RotationDirection == RotationDirection.NotApplicable
            || waveformDataItem.RotationDirection == RotationDirection.InheritedRotationDirection)
        {
            dataFlagsToUseForCreatedItems |= Data.Hydro.DataFlags.NoPoleDetected | Data.Hydro.DataFlags.NoRotationDirectionInformationOnInputData;
            return Array.Empty<PoleIndexInformation>();
        }
        
        // Fewer than four samples only raises a flag; detection still runs and usually finds no
        // pole.
        if (amplitudeValues.Length < 4)
        {
            dataFlagsToUseForCreatedItems |= Data.Hydro.DataFlags.LessThan4InputValues;
        }
        
        var processingBlock = (HydroProcessingBlockBase)waveformDataEntity.ProcessingBlock;
        var poleCount = processingBlock.PoleCount;
        
        Func<float, float, bool> comp1, comp2;
      
        float passThroughValue, limitValueBelow, limitValueAbove;

        // The probe type decides the polarity. On an airgap probe a pole passes as a rise above
        // the threshold band; on a flux probe it passes as a drop below it, so the comparers and
        // limits are mirrored.
        switch (lantariaProbe)
        {
            case IHydroProbe hydroProbe:
                var maximalAirgap = processingBlock.MaximalAirgap.ConvertToReference().Value;
                var nominalAirgap = processingBlock.NominalAirgap.ConvertToReference().Value;
                // Threshold halfway between nominal and maximal gap, moved by the sensor
                // thickness. Example: maximal 20, nominal 10, thickness 2 gives 17, with a band of
                // ±1, so 16 to 18.
                passThroughValue = (maximalAirgap + nominalAirgap) / 2 + hydroProbe.SensorThickness.ConvertToReference().Value;
                limitValueAbove = (maximalAirgap - nominalAirgap) / 10;
                limitValueBelow = passThroughValue - limitValueAbove;
                limitValueAbove += passThroughValue;

                comp1 = (v1, v2) => v1 > v2;
                comp2 = (v1, v2) => v1 <= v2;
                break;
            case IHydroFluxProbe flux:
                var nominalMagneticFlux = processingBlock.NominalMagneticFlux.ConvertToReference().Value;
                // For flux the threshold is half the nominal flux with a band of one tenth of it.
                // Example: nominal 1.0 gives 0.5, limitValueBelow 0.6 and limitValueAbove 0.4,
                // swapped against the airgap case because the comparers are inverted.
                passThroughValue = nominalMagneticFlux / 2;
                limitValueAbove = nominalMagneticFlux / 10;
                limitValueBelow = passThroughValue + limitValueAbove;
                limitValueAbove = passThroughValue - limitValueAbove;

                comp1 = (v1, v2) => v1 < v2;
                comp2 = (v1, v2) => v1 >= v2;
                break;
            default:
                throw new ArgumentOutOfRangeException(
                    nameof(waveformDataEntity),
                    Properties.Resources.ArgumentOutOfRangeException_NotSupportedProbeType
                );
        }
        
        var polePositionInRawWaveForm = 0;

        var poles = new List<PoleIndexInformation>();
        
        var currentT = float.MinValue;
        var firstUndershootingT = float.MinValue;
        var lastUndershootingT = float.MinValue;
        
        var poleMinValues = new List<int> { 0 };
        var poleCounter = 0;
        var indexMinAmpl = 0.0f;

        var isBigger = false;
        
        var tempAmplitudeValue = 0.0f;
        var lastOvershootT = float.MinValue;
        var overshootT = float.MinValue;
        
        var firstIndexOfLastOvershoot = -1f;
        
        var firstInputValueCutOff = false;

        // Sweeps adjacent sample pairs. A crossing of passThroughValue arms firstInputValueCutOff,
        // and only an armed crossing of a limit counts, so noise inside the hysteresis band never
        // opens or closes a pole twice.
        for (var i = 1; i < amplitudeValues.Length; i++)
        {
            if (comp2(amplitudeValues[i - 1], passThroughValue)
                    && comp1(amplitudeValues[i], passThroughValue)
                || comp1(amplitudeValues[i - 1], passThroughValue)
                    && comp2(amplitudeValues[i], passThroughValue))
            {
                firstInputValueCutOff = true;
            }
            
            if (comp2(amplitudeValues[i - 1], limitValueAbove) && comp1(amplitudeValues[i], limitValueAbove)
                && firstInputValueCutOff)
            {
                var y2 = amplitudeValues[i];
                var y1 = amplitudeValues[i - 1];
       
                // Linear interpolation gives a fractional sample index, but it is measured against
                // passThroughValue, not the limit that was crossed. Example: y1 16.5, y2 17.5 at i
                // 10 with threshold 17 gives 9.5.
                overshootT =  i - (y2 - passThroughValue) / (y2 - y1);

                lastUndershootingT = overshootT;
                firstInputValueCutOff = false;
            }
            else if (!overshootT.Equals(float.MinValue)
                     && comp1(amplitudeValues[i - 1], limitValueBelow) && comp2(amplitudeValues[i], limitValueBelow) 
                     && firstInputValueCutOff)
            {
                var y1 = amplitudeValues[i - 1];
                var y2 = amplitudeValues[i];

                // The previous currentT is kept here because the pole being closed needs both the
                // old and the new crossing.
                tempAmplitudeValue = currentT;
                currentT = (y1 - passThroughValue) / (y1 - y2) + i - 1;

                var firstOvershootTemp = firstIndexOfLastOvershoot;
                // A pole edge is the midpoint between an overshoot and the following undershoot.
                // Consecutive edges bound one pole.
                firstIndexOfLastOvershoot = overshootT + (currentT - overshootT) / 2;
                
                //skip first overshoot
                if (!firstOvershootTemp.Equals(-1f) && poleCounter > 0)
                {
                    poles.Add(new PoleIndexInformation(
                        firstOvershootTemp,
                        firstIndexOfLastOvershoot,
                        polePositionInRawWaveForm++,
                        poleMinValues[poleCounter - 1],
                        lastOvershootT,
                        tempAmplitudeValue, 
                        overshootT,
                        currentT,
                        true, 
                        processingBlock.NumerotationDirection));
                    
                    lastUndershootingT = float.MinValue;
                }

                lastOvershootT = overshootT;
                overshootT = float.MinValue;
                firstInputValueCutOff = false;
            }
            else if (comp1(amplitudeValues[i - 1], limitValueBelow) && comp2(amplitudeValues[i], limitValueBelow)
                     && firstIndexOfLastOvershoot.Equals(-1f) && firstInputValueCutOff)
            {
                var y1 = amplitudeValues[i - 1];
                var y2 = amplitudeValues[i];

                firstUndershootingT = (y1 - passThroughValue) / (y1 - y2) + i - 1;
                firstInputValueCutOff = false;
            }

            // Minimum tracking starts only after the first edge or leading undershoot, so
            // poleMinValues lines up with poles added later.
            if (!firstIndexOfLastOvershoot.Equals(-1f) || !firstUndershootingT.Equals(float.MinValue))
            {
                if (isBigger == false)
                {
                    if (comp2(amplitudeValues[i], limitValueBelow))
                    {
                        isBigger = true;
                        // Seeding with passThroughValue means only samples past the threshold can
                        // become the extreme.
                        indexMinAmpl = passThroughValue;
                        poleMinValues[poleCounter] = i;
                    }
                }

                if (isBigger)
                {
                    if (comp1(amplitudeValues[i], limitValueAbove))
                    {
                        isBigger = false;
                        // Leaving the band closes the current pole's extreme search and opens a
                        // slot for the next pole.
                        poleCounter++;
                        poleMinValues.Add(0);
                    }

                    if (comp2(amplitudeValues[i], indexMinAmpl))
                    {
                        indexMinAmpl = amplitudeValues[i];
                        poleMinValues[poleCounter] = i;
                    }
                }
            }
        }
        
        // With no complete pole, the leading and trailing extrapolation below would have nothing
        // to copy.
        if (polePositionInRawWaveForm == 0)
        {
            dataFlagsToUseForCreatedItems |= Data.Hydro.DataFlags.NoPoleDetected;
            return Array.Empty<PoleIndexInformation>();
        }


        // Prepends poles that are one pole width apart until the first pole starts at or before
        // index 0, so the waveform start is covered.
        for (; poles.FirstOrDefault() is {} firstPoleLocal; )
        {
            if (firstPoleLocal.FirstDataIndex <= 0)
            {
                break;
            }
            
            
            var oldPoleDuration = firstPoleLocal.LastDataIndex - firstPoleLocal.FirstDataIndex;

            // A non-positive width would never move toward index 0 and the loop would not end.
            if (oldPoleDuration <= 0)
            {
                _logger.Warning("[getPolePositionIndexes] Pole duration cannot be zero or negative. Operation aborted.");
                break;
            }

            float firstIndexOfLastOvershootTemp;
            int indexMinAmplTemp;

            bool firstAnglesCalculatedByStandardMechanism;

            // Only the first pole added in front can use the measured leading undershoot. After
            // that it is cleared and every later pole is shifted by one width.
            if (firstUndershootingT.Equals(float.MinValue))
            {
                firstIndexOfLastOvershootTemp = firstPoleLocal.IndexAtLimitWhenPassingBelowTheLimitUsedToDetectBeginningOfPole - oldPoleDuration;
                indexMinAmplTemp = firstPoleLocal.PoleMinAmplitudeValueIndex - (int)oldPoleDuration;
                firstAnglesCalculatedByStandardMechanism = true;
            }
            else
            {
                firstIndexOfLastOvershootTemp = firstUndershootingT;
                indexMinAmplTemp = poleMinValues.First();
                firstUndershootingT = float.MinValue;
                firstAnglesCalculatedByStandardMechanism = false;
            }

            var firstPoleTemp = new PoleIndexInformation(
                firstPoleLocal.FirstDataIndex - oldPoleDuration,
                firstPoleLocal.FirstDataIndex,
                firstPoleLocal.PolePositionInRawWaveform - 1,
                indexMinAmplTemp,
                firstPoleLocal.IndexAtLimitWhenPassingAboveTheLimitUsedToDetectBeginningOfPole - oldPoleDuration,
                firstIndexOfLastOvershootTemp, 
                firstPoleLocal.IndexAtLimitWhenPassingAboveTheLimitUsedToDetectBeginningOfPole,
                firstPoleLocal.IndexAtLimitWhenPassingBelowTheLimitUsedToDetectBeginningOfPole,
                !firstAnglesCalculatedByStandardMechanism,
                processingBlock.NumerotationDirection)
            {
                IsComputedAccordingToOtherPoleIndexInformation = true
            };
            
            // Prepending keeps the list in waveform order, and the loop condition then looks at
            // the new first pole.
            poles.Insert(0, firstPoleTemp);
        }
        
        // Appends poles the same way until the last pole reaches the final sample.
        for (; poles.LastOrDefault() is {} lastPoleLocal;)
        {
            bool lastAnglesCalculatedByStandardMechanism;
            
            //waveform consists of one revolution then we added information about pole from other signals (all of the
            //pole indexes are on the edges of waveform (from 1st til last index))
            if (lastPoleLocal.LastDataIndex >= amplitudeValues.Length - 1)
            {
                break;
            }
            
            
            var lastPoleDuration = lastPoleLocal.LastDataIndex - lastPoleLocal.FirstDataIndex;
            if (lastPoleDuration <= 0)
            {
                _logger.Warning("[getPolePositionIndexes] Pole duration cannot be zero or negative. Operation aborted.");
                break;
            }

            float firstUndershootingTTemp;
            int indexMinAmplTemp;
            if (lastUndershootingT.Equals(float.MinValue))
            {
                firstUndershootingTTemp = lastPoleLocal.IndexAtLimitWhenPassingAboveTheLimitUsedToDetectEndOfPole + lastPoleDuration;
                indexMinAmplTemp = lastPoleLocal.PoleMinAmplitudeValueIndex + (int)lastPoleDuration;
                lastAnglesCalculatedByStandardMechanism = true;
            }
            else
            {
                firstUndershootingTTemp = lastUndershootingT;
                // Takes the minimum of the last counted pole, assuming poleCounter ≥ 1, which
                // holds once a pole was added.
                indexMinAmplTemp = poleMinValues[poleCounter - 1];
                lastUndershootingT = float.MinValue;
                lastAnglesCalculatedByStandardMechanism = false;
            }

            var lastPoleTemp = new PoleIndexInformation(
                lastPoleLocal.LastDataIndex,
                lastPoleLocal.LastDataIndex + lastPoleDuration,
                lastPoleLocal.PolePositionInRawWaveform + 1,
                indexMinAmplTemp,
                lastPoleLocal.IndexAtLimitWhenPassingAboveTheLimitUsedToDetectEndOfPole,
                lastPoleLocal.IndexAtLimitWhenPassingBelowTheLimitUsedToDetectEndOfPole,
                firstUndershootingTTemp,
                lastPoleLocal.IndexAtLimitWhenPassingBelowTheLimitUsedToDetectEndOfPole + lastPoleDuration,
                !lastAnglesCalculatedByStandardMechanism,
                processingBlock.NumerotationDirection)
            {
                IsComputedAccordingToOtherPoleIndexInformation = true
            };
            
            poles.Add(lastPoleTemp);
        }
        
        var configurationAngleValue = HydroAdapter.GetInputChannelAngleValue(waveformDataEntity)
            .ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical).ConvertToReference().Value;
        
        var configurationAngleOfTacho = HydroAdapter
                .GetTachoInputChannelAngleValue(lantariaProbe.Waveform)
                .ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical)
            .ConvertToReference().Value;
        
        var realProcessingBlockReferenceToNotchOffset = -lantariaProbe.GetProcessingBlock()
            .ReferenceToNotchOffset
            .ConvertValueTo(SystemUnitsProvider.Units.Radian);
        
        // Turns the channel angle, measured from the tacho and notch offset, into a fractional
        // pole position in [0, poleCount) for positive input; a negative input keeps its sign
        // under %. Example: 0.5 rad with 12 poles gives 0.955.
        var referenceToFirstPole = (configurationAngleValue - (configurationAngleOfTacho - realProcessingBlockReferenceToNotchOffset)) * poleCount / (2.0f * MathF.PI) % poleCount;
            
        var distanceBetweenPoles = 2.0f * MathF.PI / poleCount;

        // Clockwise or any other numbering counts angles and offsets in the negative direction.
        if (processingBlock.NumerotationDirection != RotationDirection.CounterClockwise)
        {
            distanceBetweenPoles = -distanceBetweenPoles;
            referenceToFirstPole = -referenceToFirstPole;
        }
        
        var poleCountPerIndex = GetPoleCountPerIndex(waveformDataItem, processingBlock);

        var indexedSignaturePoleAngleValue = new Dictionary<int, Tuple<PoleIndexInformation, int>>();
        
        PoleIndexInformation? previousPole = null;
        var poleCounterPosition = 0;
        
        foreach (var pole in poles)
        {
            // Pole positions away from the synchronization sample, using poles per sample.
            // Example: 0.01 poles per sample and 300 samples gives 3 poles.
            var referenceToSynchPolePosition = poleCountPerIndex * (waveformDataItem.SynchronizationIndex -
                                                                    pole.PoleCenterIndex);
            // C# % keeps the sign, so a negative remainder is moved into [0, poleCount) below.
            var numberOfPoles = (referenceToFirstPole - referenceToSynchPolePosition) % poleCount;

            if (numberOfPoles < 0)
            {
                numberOfPoles += poleCount;
            }

            // The whole part gives a 1-based pole number, and the fraction becomes an angle
            // offset.
            pole.PoleNumber = (int)numberOfPoles + 1;

            var angleOffsetBetweenPoles = (numberOfPoles - (int)numberOfPoles) * distanceBetweenPoles;

            pole.RelativeConfigurationAngle =
                CalculateSignatureConfigurationPoleAngle(pole.PoleNumber, distanceBetweenPoles, angleOffsetBetweenPoles);

            if (pole.CanBeUsedToDetermineMinAmplitudeValue)
            {
                // A later pole with the same number replaces an earlier one, so each pole number
                // keeps its latest position.
                indexedSignaturePoleAngleValue[pole.PoleNumber] = new Tuple<PoleIndexInformation, int>(pole, poleCounterPosition);
                poleCounterPosition++;
            }

            if (previousPole != null)
            {
                //Pole numerotation
                var poleCheckValue = ArePolesValuesIncreasing(waveformDataItem.RotationDirection, processingBlock.NumerotationDirection)
                    ? previousPole.PoleNumber + 1
                    : previousPole.PoleNumber - 1;

                //Check on enumeration
                if (poleCheckValue > poleCount)
                {
                    poleCheckValue = 1;
                }
                else if (poleCheckValue == 0)
                {
                    poleCheckValue = poleCount;
                }

                if (pole.PoleNumber == previousPole.PoleNumber)
                {
                    dataFlagsToUseForCreatedItems |= Data.Hydro.DataFlags.DuplicatePoleDetectionError;
                }
                else if (poleCheckValue != pole.PoleNumber)
                {
                    dataFlagsToUseForCreatedItems |= Data.Hydro.DataFlags.MissingPoleDetectionError;
                }
            }

            //Needed to compare the numbers of pole indexes and numbers after the compute stage.
            previousPole = pole;
        }

        // Fewer measurable poles than the machine has means the revolution is not complete.
        if (poles.Count(i => i.CanBeUsedToDetermineMinAmplitudeValue) < poleCount)
        {
            dataFlagsToUseForCreatedItems |= Data.Hydro.DataFlags.MissingPoleDetectionError;
        }
        
        if ((dataFlagsToUseForCreatedItems & Data.Hydro.DataFlags.DuplicatePoleDetectionError) == 0
            && (dataFlagsToUseForCreatedItems & Data.Hydro.DataFlags.MissingPoleDetectionError) == 0
            && poles.Count >= poleCount)
        {
            dataFlagsToUseForCreatedItems |= Data.Hydro.DataFlags.FullRevolutionDetectedCorrectly;
        }
            
        // Min over an empty dictionary throws. This holds whenever no pole can be used to find a
        // minimum.
        firstIndexOfMostRecentPoleNumberValues = indexedSignaturePoleAngleValue.Min(
            i => i.Value.Item2);
        lastIndexOfMostRecentPoleNumberValues = indexedSignaturePoleAngleValue.Max(
            i => i.Value.Item2);
        
        return poles;
    }
    
    /// <summary>
    /// Calculates the angle value for signature calculation of specified pole using formula:
    /// angleValueOfSpecifiedPole = (numberOfTheChosenPole - 1) * angleOffsetBetweenPoles + referenceToFirstPole
    /// </summary>
    /// <param name="poleNumber">Number of the chosen pole.</param>
    /// <param name="angleOffsetBetweenPolesInRadian">Angle difference between each pole (expressed in radian).</param>
    /// <param name="referenceToFirstPole">Offset to the first pole (expressed in radian).</param>
    public static float CalculateSignatureConfigurationPoleAngle(int poleNumber, float angleOffsetBetweenPolesInRadian,
        float referenceToFirstPole)
    {
        // Offset from pole 1, wrapped into [0, 2π). The loop lifts negatives first because C# %
        // would keep the sign. Example: pole 4, step -π/6, gives -π/2, which becomes 3π/2.
        var value = (poleNumber - 1) * angleOffsetBetweenPolesInRadian + referenceToFirstPole;
        for (; value < 0; value += 2 * MathF.PI)
        {
        }

        value %= 2 * MathF.PI;
        
        return value;
    }
    
    /// <summary>
    ///     Correct polar value by 90 degrees.
    /// </summary>
    /// <param name="polarValue">Polar value to correct.</param>
    /// <returns>Corrected polar value.</returns>
    public static LantariaPolarValue CorrectPolarValueForRotor(LantariaPolarValue polarValue)
    {
        var correctedAngleValue = CorrectAngleValueForRotor(polarValue.Phase);
        
        return new LantariaPolarValue(polarValue.Amplitude, correctedAngleValue);
    }
    
    /// <summary>
    ///     Correct angle value by 90 degrees.
    /// </summary>
    /// <param name="angleValue">Angle value to correct.</param>
    /// <returns>Corrected angle value.</returns>
    public static float CorrectAngleValueForRotor(float angleValue)
    {
        // Adds a quarter turn and wraps only above 2π. Exactly 2π stays, and negative input stays
        // negative.
        var phaseCorrected = angleValue + (float)(Math.PI / 2);
        
        if (phaseCorrected > 2 * MathF.PI)
        {
            phaseCorrected %= (float)(2 * Math.PI);
        }
        return phaseCorrected;
    }
    
    /// <summary>
    /// This method performs calculations to obtain pole's value which are used in,
    /// for example, in Rotor Signature to present relative configuration of shaft lines, imbalances etc.
    /// </summary>
    /// <param name="minGapValues">Array of min gap values used to compute,ellipticity,eccentricity,roundness, maximumMinGapValue, averageMinGapValue and minimumMinGapValue </param>
    /// <param name="poleValues">Array of pole values information.</param>
    /// <param name="angleValuesInRadian">Array of angle values in radian.</param>
    /// <param name="firstIndexOfMostRecentPoleNumberValues">
    ///     First index of pole with the most recent pole number(value), the rest of the values are older or invalid.
    /// </param>
    /// <param name="lastIndexOfMostRecentPoleNumberValues">
    ///     Last index of pole with the most recent pole number(value), the rest of the values are older or invalid.
    /// </param>
    /// <param name="expectedPoleCount">Number of poles installed in the machine, its based on the: processingBlock.PoleCount.</param>
    /// <param name="minimumGapValue">Minimum gap value of the collected data.</param>
    /// <param name="minimumGapValueAngle">Angle value of the collected minimum gap value.</param>
    /// <param name="minimumGapValuePoleNumber">Pole number of the collected minimum gap value.</param>
    /// <param name="maximumGapValue">Maximum gap value of the collected data.</param>
    /// <param name="maximumGapValueAngle">Angle value of the collected maximum gap value.</param>
    /// <param name="maximumGapValuePoleNumber">Pole number of the collected maximum gap value.</param>
    /// <param name="averageGapValue">Average gap value of the collected data.</param>
    /// <param name="roundnessValue">Computed roundness of the shaft based on input arguments like gap values and angle values.</param>
    /// <param name="eccentricity">Computed eccentricity of the shaft based on input arguments like gap values and angle values.</param>
    /// <param name="ellipticity">Computed ellipticity of the shaft based on input arguments like gap values and angle values.</param>
    public static void ExtractRotorSignatureComputedData(
        float[] minGapValues,
        int[] poleValues,
        float[] angleValuesInRadian,
        int firstIndexOfMostRecentPoleNumberValues,
        int lastIndexOfMostRecentPoleNumberValues,
        int expectedPoleCount,
        out float minimumGapValue,
        out float minimumGapValueAngle,
        out int minimumGapValuePoleNumber,
        out float maximumGapValue,
        out float maximumGapValueAngle,
        out int maximumGapValuePoleNumber,
        out float averageGapValue,
        out float roundnessValue,
        out LantariaPolarValue eccentricity,
        out LantariaPolarValue ellipticity)
    {
        
        minimumGapValue = 0.0f;
        minimumGapValueAngle = 0.0f;
        minimumGapValuePoleNumber = -1;

        maximumGapValue = 0.0f;
        maximumGapValueAngle = 0.0f;
        maximumGapValuePoleNumber = -1;

        averageGapValue = 0.0f;
        roundnessValue = 0.0f;
        eccentricity = new LantariaPolarValue();
        ellipticity = new LantariaPolarValue();
        
        // With no gap data every output keeps its preset zero or -1 value.
        if (minGapValues == null || !minGapValues.Any())
        {
            return;
        }

        // Only indexes from first to last, inclusive, are used. Both must lie inside all three
        // arrays.
        var poleCountForDisplayedData = lastIndexOfMostRecentPoleNumberValues - firstIndexOfMostRecentPoleNumberValues + 1;

        var indexMinGapValue = -1;
        var indexMaxGapValue = -1;
        var minimumGapValueForAveraging = float.MaxValue;
        var maximumGapValueForAveraging = float.MinValue;
        var averageMinGapValueForAveraging = 0.0f;

        double eccentricityInY = 0;
        double eccentricityInX = 0;
        double ellipticityInY = 0;
        double ellipticityInX = 0;

        //Taking only data from most recent pole number values
        for (var i = firstIndexOfMostRecentPoleNumberValues; i <= lastIndexOfMostRecentPoleNumberValues; i++)
        {
            var gapValue = minGapValues[i];
            var angleValue = angleValuesInRadian[i];

            averageMinGapValueForAveraging += gapValue;

            if (gapValue < minimumGapValueForAveraging)
            {
                minimumGapValueForAveraging = gapValue;
                indexMinGapValue = i;
            }

            if (gapValue > maximumGapValueForAveraging)
            {
                maximumGapValueForAveraging = gapValue;
                indexMaxGapValue = i;
            }

            // Components of the first harmonic (eccentricity) and second harmonic (ellipticity) of
            // the gap around the rotor. The minus sign points the result toward the smallest gap.
            eccentricityInY += -gapValue * Math.Cos(angleValue);
            eccentricityInX += -gapValue * Math.Sin(angleValue);
            ellipticityInY += -gapValue * Math.Cos(2 * angleValue);
            ellipticityInX += -gapValue * Math.Sin(2 * angleValue);
        }

        var actualSecondPoleCount = poleCountForDisplayedData;

        // If the range covers poleCount-1 entries from 0, the missing pole is estimated as the
        // mean of the two end entries in gap and angle.
        if (firstIndexOfMostRecentPoleNumberValues == 0 && lastIndexOfMostRecentPoleNumberValues == expectedPoleCount - 2)
        {
            //Calculate value between first and last element because at this two indexes only one pole information is available
            var tempGapValue = (minGapValues[0] + minGapValues[lastIndexOfMostRecentPoleNumberValues]) / 2;
            var tempAngleValue = LantariaMath.CalculateAngleMean(angleValuesInRadian[0], angleValuesInRadian[lastIndexOfMostRecentPoleNumberValues]);

            eccentricityInY += -tempGapValue * Math.Cos(tempAngleValue);
            eccentricityInX += -tempGapValue * Math.Sin(tempAngleValue);
            ellipticityInY += -tempGapValue * Math.Cos(2 * tempAngleValue);
            ellipticityInX += -tempGapValue * Math.Sin(2 * tempAngleValue);

            actualSecondPoleCount += 1;
        }

        // The factor 2/N turns the Fourier sums into amplitudes. Example: a pure cos gap of
        // amplitude a gives a sum of -aN/2, so -a.
        ellipticityInY = ellipticityInY * 2 / actualSecondPoleCount;
        ellipticityInX = ellipticityInX * 2 / actualSecondPoleCount;
        eccentricityInY = eccentricityInY * 2 / actualSecondPoleCount;
        eccentricityInX = eccentricityInX * 2 / actualSecondPoleCount;

        if (indexMinGapValue != -1)
        {
            minimumGapValue = minGapValues[indexMinGapValue];
            minimumGapValueAngle = angleValuesInRadian[indexMinGapValue];
            minimumGapValuePoleNumber = poleValues[indexMinGapValue];
        }

        if (indexMaxGapValue != -1)
        {
            maximumGapValue = minGapValues[indexMaxGapValue];
            maximumGapValueAngle = angleValuesInRadian[indexMaxGapValue];
            maximumGapValuePoleNumber = poleValues[indexMaxGapValue];
        }

        // A non-positive sum leaves the average at 0, which also avoids dividing by a zero count.
        if (averageMinGapValueForAveraging > 0)
        {
            averageGapValue = CheckNanAndInfinityValues(averageMinGapValueForAveraging / poleCountForDisplayedData, 0f);
        }

        // The argument order is reversed relative to the parameter names, so the X sum reaches the
        // Y parameter. Atan2 then receives (X, Y).
        eccentricity = ComputeEccentricity(eccentricityInX,
            eccentricityInY);
        ellipticity = ComputeEllipticity(actualSecondPoleCount,
            ellipticityInX,
            ellipticityInY);

        var minimumGapValueForRoundness = float.MaxValue;
        var maximumGapValueForRoundness = float.MinValue;

        //Data is taken starting from most recent pole number
        for (var i = firstIndexOfMostRecentPoleNumberValues; i <= lastIndexOfMostRecentPoleNumberValues; i++)
        {
            var amplitude = minGapValues[i];
            var angleValue = angleValuesInRadian[i];

            // Each pole's gap, corrected for eccentricity and the mean. Roundness is the spread,
            // max minus min, of these values.
            var interimValue = ComputeDistanceBetweenRotorEccentricityAndPole(
                amplitude,
                angleValue,
                eccentricity,
                averageGapValue
            );

            if (interimValue < minimumGapValueForRoundness)
            {
                minimumGapValueForRoundness = interimValue;
            }

            if (interimValue > maximumGapValueForRoundness)
            {
                maximumGapValueForRoundness = interimValue;
            }
        }

        if (!maximumGapValueForRoundness.Equals(float.MinValue))
        {
            roundnessValue = CheckNanAndInfinityValues(maximumGapValueForRoundness - minimumGapValueForRoundness, 0f);
        }
    }
    
    /// <summary>
    ///     Calculates the angle value for signature calculation of each pole obtained as argument
    /// </summary>
    /// <param name="processingBlock">Processing block holding pole count and pole rotation direction.</param>
    /// <param name="poleValues">Array of pole values information.</param>
    /// <param name="referenceToFirstPole">Offset to the first pole (expressed in radian).</param>
    /// <returns>Array with angle values for each pole's value provided as the argument.</returns>
    public static float[] CalculateSignatureDataItemConfigurationAngleValues(HydroProcessingBlockBase processingBlock, int[] poleValues, float referenceToFirstPole)
    {
        var poleCount = processingBlock.PoleCount;
        var angleValuesInRadian = new float[poleValues.Length];

        // Here only Clockwise numbering flips the step sign, which differs from the check in
        // GetPoleIndexInformation.
        var anglesBetweenPoles = 2.0f * MathF.PI / poleCount;
        if (processingBlock.NumerotationDirection == RotationDirection.Clockwise)
        {
            anglesBetweenPoles = -anglesBetweenPoles;
        }

        for (var i = 0; i < poleValues.Length; i++)
        {
            angleValuesInRadian[i] = CalculateSignatureConfigurationPoleAngle(poleValues[i], anglesBetweenPoles, referenceToFirstPole);
        }

        return angleValuesInRadian;
    }

    /// <remarks><inheritdoc cref="LantariaMath" path="/remarks"/></remarks>
    public static float CheckNanAndInfinityValues(
        float value, 
        float returnedValueIfNanOrInfinity)
    {
        return (float.IsInfinity(value) || float.IsNaN(value))
            ? returnedValueIfNanOrInfinity
            : value;
    }
    /// <summary>
    /// This method uses <a href="https://www.wikiwand.com/en/Trapezoidal_rule">Trapezoidal method</a> to calculate integration of the values.
    /// Depends on the rate value.
    /// Check if there are synchronization indexes, they should be marked in the crate as unsynchronized,
    /// integral over unsynchronized range is a wrong value!
    /// </summary>
    public static float[] Integrate(float[] amplitudes, float rate)
    {
        return Lantaria.SignalProcessing.SignalProcessing.Integrate(amplitudes, rate);
    }
    
    /// <summary>
    /// This method is used to calculate revolution DC of given amplitude values using
    /// past revolution values corresponding to the couple of revolutions. It is used
    /// to remove DC offset from the amplitude waveform.
    /// </summary>
    /// <param name="amplitudes">Waveform values (amplitude)</param>
    /// <param name="rate">Rate (Sampling rate) [Hz]</param>
    /// <param name="speed">Speed (Rotating frequency) [Hz]</param>
    /// <returns>Amplitude waveform with DC removed.</returns>
    public static float[] RemoveDc(float[] amplitudes, float rate, float speed)
    {
        // Window equals samples per revolution. Example: rate 1024 Hz and speed 2 Hz gives 512.
        // Speed 0 gives infinity, which the int cast does not guard against.
        var indexDcWindow = (int)Math.Round(rate / speed);
        return Lantaria.SignalProcessing.SignalProcessing.RemoveDc(amplitudes, indexDcWindow);
    }
    private static float ComputeDistanceBetweenRotorEccentricityAndPole(
        float amplitude,
        float angleValue,
        LantariaPolarValue eccentricity,
        float averageGapValue)
    {
        // Projects the eccentricity onto this pole's direction and removes the average gap.
        var result = amplitude + eccentricity.Amplitude * Math.Cos(eccentricity.Phase - angleValue) - averageGapValue;

        return (float)result;
    }
    
    private static LantariaPolarValue ComputeEllipticity(int numberOfElementUsedToComputeEllipticity,
        double ellipticityOfRotorInY, double ellipticityOfRotorInX)
    {
        var ellipticity = (float)Math.Sqrt(Math.Pow(ellipticityOfRotorInX, 2) + Math.Pow(ellipticityOfRotorInY, 2));
        // Halving the second-harmonic phase gives the axis angle, in (-π/2, π/2], which is then
        // lifted into [0, 2π).
        var ellipticityPhase = (float)Math.Atan2(ellipticityOfRotorInY, ellipticityOfRotorInX) / 2;

        if (ellipticityPhase < 0)
        {
            ellipticityPhase += 2 * MathF.PI;
        }

        // With only four elements the amplitude is halved. The shown code does not say why.
        if (numberOfElementUsedToComputeEllipticity == 4)
        {
            ellipticity /= 2;
        }

        return new LantariaPolarValue(
            CheckNanAndInfinityValues(ellipticity, 0f),
            CheckNanAndInfinityValues(ellipticityPhase, 0f));
    }

    private static LantariaPolarValue ComputeEccentricity(
        double eccentricityOfRotorInY,
        double eccentricityOfRotorInX)
    {
        // Any NaN or infinity is turned into 0 below so the outputs stay finite.
        var eccentricity = (float)Math.Sqrt(Math.Pow(eccentricityOfRotorInX, 2) + Math.Pow(eccentricityOfRotorInY, 2));
        var eccentricityPhase = (float)Math.Atan2(eccentricityOfRotorInY, eccentricityOfRotorInX);
                 
        if (eccentricityPhase < 0)
        {
            eccentricityPhase += 2 * MathF.PI;
        }
       
        return new LantariaPolarValue(
            CheckNanAndInfinityValues(eccentricity, 0f),
            CheckNanAndInfinityValues(eccentricityPhase, 0f));
    }
    
    private static float GetPoleCountPerIndex(ILantariaWaveformDataItem waveformDataItem,
        HydroProcessingBlockBase processingBlock)
    {
        float poleCountPerIndex;
        
        float? speed = waveformDataItem.IsSpeedAvailable ? waveformDataItem.Speed : null;

        switch (waveformDataItem.SamplingSettings.Mode)
        {
            case SamplingMode.FixedFrequency:
                //can be null, because not always the speed is available!
                if (!speed.HasValue)
                {
                    throw new NotSupportedException(
                               Properties.Resources.Exception_NotSupportedOperationSpeedValueUnavailable
                    );
                }

                // Poles passing per sample. Example: 2 Hz, 12 poles and 1024 Hz gives about
                // 0.0234.
                poleCountPerIndex = speed.Value 
                                    * processingBlock.PoleCount
                                    / waveformDataItem.SamplingSettings.Rate;
                break;
            case SamplingMode.OrderTracked:
                // Spectrum mode takes the sample rate as bandwidth × 2.56 and uses no speed
                // factor.
                poleCountPerIndex = processingBlock.PoleCount / (waveformDataItem.SamplingSettings.Bandwidth * 2.56F);
                break;
            default:
                throw new NotSupportedException(
                          Properties.Resources.Exception_NotSupportedOperationUnknowSignalAnalysisMode
                );
        }

        // The sign follows the numbering order, so pole numbers decrease when they run backwards.
        if (!ArePolesValuesIncreasing(waveformDataItem.RotationDirection, processingBlock.NumerotationDirection))
        {
            poleCountPerIndex *= -1;
        }
        
        return poleCountPerIndex;
    }
}
