/*
 * Gives the zero-based column positions in a waveform CSV line. After the ids and timestamp come
 * speed value, unit and rectifier, a synchronization index, amplitude values with their size, unit
 * and rectifier, initial order-tracked and fixed-frequency X values, sampling mode, rate and
 * bandwidth.
 */
namespace ch.AlraBex.Lantaria.DataManagement
{
    public static class WaveformAnalysisParametersCsvTransferablePackageDefinition
    {
        public const int CONFIGURATIONNODEID_INDEX = 0;
        public const int DEFINITIONID_INDEX = 1;
        public const int TIME_STAMP = 2;
        public const int SPEEDVALUE_INDEX = 3;
        public const int SPEEDUNIT_INDEX = 4;
        public const int SPEEDRECTIFIER_INDEX = 5;
        public const int SYNCHRONIZATIONINDEX_INDEX = 6;
        public const int AMPLITUDEVALUES_INDEX = 7;
        public const int WAVEFORMSIZE_INDEX = 8;
        public const int AMPLITUDEUNIT_INDEX = 9;
        public const int AMPLITUDERECTIFIER_INDEX = 10;
        public const int INITIALORDERTRACKEDXVALUE_INDEX = 11;
        public const int INITIALFIXEDFREQUENCYXVALUE_INDEX = 12;
        public const int SAMPLINGMODE_INDEX = 13;
        public const int RATE_INDEX = 14;
        public const int BANDWIDTH_INDEX = 15;
    }
}
