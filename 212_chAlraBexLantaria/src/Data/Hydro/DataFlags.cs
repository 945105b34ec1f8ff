/*
 * Quality and state bits for hydro data; FlagsAttribute allows several to be combined in one uint.
 */
using System;
namespace ch.AlraBex.Lantaria.Data.Hydro
{
    [FlagsAttribute]
    public enum DataFlags : uint
    {
        None = 0,
        MissingInputData = 0x0001,
        NoPoleDetected = 0x0002,
        PartialCalculation = 0x0004,
        BadInputData = 0x0008,
        UncertainInputData = 0x0010,
        DuplicatePoleDetectionError = 0x0020,
        MissingPoleDetectionError = 0x0040,
        NoRotationDirectionInformationOnInputData = 0x0080,
        FullRevolutionDetectedCorrectly = 0x0100,
        LessThan4InputValues = 0x0200,
        ChannelDisabled = 0x0400,
        WaveformDiscarded = 0x0800,
        GapTooSmall = 0x1000,
        SensorNotPlugged = 0x2000,
        SensorOutOfRange = 0x4000,
        SignalOutOfRange = 0x8000,
        NotMeasuredOrCalculated = 0x10000,
        Warning = 0x20000,
        Major = 0x40000,
        Excessive = 0x80000,
        PreProcessingDependencyViolated = 0x100000,

        OutOfScale = 0x10000000,

        /// <summary>
        /// Five detection failures OR'd together: 0x0080|0x0002|0x0020|0x0040|0x0200 = 0x02E2, so
        /// ANDing a value with it is nonzero if any is set.
        /// </summary>
        CalculationFailure = NoRotationDirectionInformationOnInputData | NoPoleDetected | DuplicatePoleDetectionError | MissingPoleDetectionError | LessThan4InputValues
    }
}
