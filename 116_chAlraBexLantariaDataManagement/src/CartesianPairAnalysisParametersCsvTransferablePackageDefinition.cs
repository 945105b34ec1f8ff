/*
 * Gives the zero-based column positions in a cartesian pair CSV line: the node and definition ids,
 * a timestamp, then value, unit and rectifier for X and for Y.
 */
namespace ch.AlraBex.Lantaria.DataManagement
{
    public static class CartesianPairAnalysisParametersCsvTransferablePackageDefinition
    {
        public const int CONFIGURATIONNODEID_INDEX = 0;
        public const int DEFINITIONID_INDEX = 1;
        public const int TIME_STAMP = 2;
        public const int XVALUE_INDEX = 3;
        public const int XUNIT_INDEX = 4;
        public const int XRECTIFIER_INDEX = 5;
        public const int YVALUE_INDEX = 6;
        public const int YUNIT_INDEX = 7;
        public const int YRECTIFIER_INDEX = 8;

    }
}
