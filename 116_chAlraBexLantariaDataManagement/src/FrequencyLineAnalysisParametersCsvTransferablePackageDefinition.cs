/*
 * Gives the zero-based column positions in a frequency line CSV line: the node and definition ids,
 * a timestamp, then value, unit and rectifier for amplitude and then for frequency.
 */
namespace ch.AlraBex.Lantaria.DataManagement
{
    public static class FrequencyLineAnalysisParametersCsvTransferablePackageDefinition
    {
        public const int CONFIGURATIONNODEID_INDEX = 0;
        public const int DEFINITIONID_INDEX = 1;
        public const int TIME_STAMP = 2;
        public const int AMPLITUDEVALUE_INDEX = 3;
        public const int AMPLITUDEUNIT_INDEX = 4;
        public const int AMPLITUDERECTIFIER_INDEX = 5;
        public const int FREQUENCYVALUE_INDEX = 6;
        public const int FREQUENCYUNIT_INDEX = 7;
        public const int FREQUENCYRECTIFIER_INDEX = 8;
    }
}
