/*
 * Gives the zero-based column positions in a user event CSV line: node id and revision, definition
 * id, timestamp, user comment, acknowledgment fields, message, level, acknowledgeable flag, last
 * update and user name.
 */
namespace ch.AlraBex.Lantaria.DataManagement
{
    public static class UserEventsCsvTransferablePackageDefinition
    {
        public const int CONFIGURATIONNODEID_INDEX = 0;
        public const int CONFIGURATIONNODEREVISION_INDEX = 1;
        public const int DEFINITIONID_INDEX = 2;
        public const int TIMESTAMP_INDEX = 3;
        public const int USERCOMMENT_INDEX = 4;
        public const int ACKNOWLEDGMENTTIMESTAMP_INDEX = 5;
        public const int ACKNOWLEDGMENTUSER_INDEX = 6;
        public const int ACKNOWLEDGMENTCOMMENT_INDEX = 7;
        public const int USERMESSAGE_INDEX = 8;
        public const int LEVEL_INDEX = 9;
        public const int ACKNOWLEDGEABLE_INDEX = 10;
        public const int LASTUPDATE_INDEX = 11;
        public const int USERNAME_INDEX = 12;
    }


}
