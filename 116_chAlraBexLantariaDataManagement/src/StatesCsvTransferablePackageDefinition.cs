/*
 * Gives the zero-based column positions in a state CSV line. Unlike the other layouts, the begin
 * timestamp comes first and the end timestamp last.
 */
namespace ch.AlraBex.Lantaria.DataManagement
{
    public static class StatesCsvTransferablePackageDefinition
    {
        public const int TIMESTAMPBEGIN_INDEX = 0;
        public const int CONFIGURATIONNODEID_INDEX = 1;
        public const int CONFIGURATIONNODEREVISION_INDEX = 2;
        public const int DEFINITIONID_INDEX = 3;
        public const int STATEVALUEID_INDEX = 4;
        public const int TIMESTAMPEND_INDEX = 5;
    }
}
