/*
 * Gives the zero-based column positions in a spectrum CSV line. After the ids and timestamp come
 * speed value, unit and rectifier, a synchronization index, amplitude values with size, unit and
 * rectifier, then phase values with unit and rectifier, initial frequency and order, sampling
 * mode, rate, bandwidth and a full-spectrum flag.
 */
namespace ch.AlraBex.Lantaria.DataManagement
{
    public static class SpectrumAnalysisParametersCsvTransferablePackageDefinition 
    {
        public const int CONFIGURATIONNODEID_INDEX = 0;
        public const int DEFINITIONID_INDEX = 1;
        public const int TIME_STAMP = 2;
        public const int SPEEDVALUE_INDEX = 3;
        public const int SPEEDUNIT_INDEX = 4;
        public const int SPEEDRECTIFIER_INDEX = 5;
        public const int SYNCHRONIZATIONINDEX_INDEX = 6;
        public const int AMPLITUDEVALUES_INDEX = 7;
        /// <summary>
        /// The size column sits between the amplitude values and their unit, and no separate size
        /// follows the phase values.
        /// </summary>
        public const int SPECTRUMSIZE_INDEX = 8;
        public const int AMPLITUDEUNIT_INDEX = 9;
        public const int AMPLITUDERECTIFIER_INDEX = 10;
        public const int PHASEVALUES_INDEX = 11;
        public const int PHASEUNIT_INDEX = 12;
        public const int PHASERECTIFIER_INDEX = 13;
        public const int INITIALFREQUENCYVALUE_INDEX = 14;
        public const int INITIALORDERVALUE_INDEX = 15;
        public const int SAMPLINGMODE_INDEX = 16;
        public const int RATE_INDEX = 17;
        public const int BANDWIDTH_INDEX = 18;
        public const int ISFULLSPECTRUM_INDEX = 19;
    }
}
