/*
 * Gives the zero-based column positions in a scalar CSV line: node id, definition id, timestamp,
 * value, unit and rectifier.
 */
namespace ch.AlraBex.Lantaria.DataManagement
{
    public static class ScalarAnalysisParametersCsvTransferablePackageDefinition
    {
        public const int CONFIGURATIONNODEID_INDEX = 0;
        public const int DEFINITIONID_INDEX = 1;
        public const int TIME_STAMP = 2;
        public const int VALUE_INDEX = 3;
        public const int UNIT_INDEX = 4;
        public const int RECTIFIER_INDEX = 5;
    }
}
