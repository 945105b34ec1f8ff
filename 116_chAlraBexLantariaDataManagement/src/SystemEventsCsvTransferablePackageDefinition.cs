/*
 * Gives the zero-based column positions in a system event CSV line. Columns 0 to 8 match the alarm
 * event layout, but last update sits at 9 because there are no severity columns.
 */
namespace ch.AlraBex.Lantaria.DataManagement
{
    public static class SystemEventsCsvTransferablePackageDefinition
    {
        public const int CONFIGURATIONNODEID_INDEX = 0;
        public const int CONFIGURATIONNODEREVISION_INDEX = 1;
        public const int DEFINITIONID_INDEX = 2;
        public const int TIMESTAMP_INDEX = 3;
        public const int PARAMETERS_INDEX = 4;
        public const int USERCOMMENT_INDEX = 5;
        public const int ACKNOWLEDGMENTTIMESTAMP_INDEX = 6;
        public const int ACKNOWLEDGMENTUSER_INDEX = 7;
        public const int ACKNOWLEDGMENTCOMMENT_INDEX = 8;
        public const int LASTUPDATE_INDEX = 9;
    }
}
