/*
 * Gives names to numeric error codes so that callers can compare results against a named constant
 * instead of a bare number.
 */
namespace ML.Ipac.Serial.Services
{
    internal static class SqlAnywhereErrorCodes
    {
        public const int SQLE_PRIMARY_KEY_NOT_UNIQUE = -193;
        public const int SQLE_INDEX_NOT_UNIQUE = -196;
        public const int SQLE_COLUMN_CANNOT_BE_NULL_LOAD_TABLE = -184;
        public const int SQLE_TOO_MANY_CONNECTIONS = -102;
        public const int SQLE_INVALID_USERID_OR_PASSWORD = -103;
        public const int SQLE_SPECIFIED_DB_NOT_FOUND = -83;
        /// <summary>
        /// These two codes are uint because 0x80004005 is above int.MaxValue and cannot be an int
        /// constant.
        /// </summary>
        public const uint SQLE_UNABLE_TO_START_DATABASE_SERVER_ERROR_CODE = 0x80004005;
        public const uint SQLE_INVALID_COMMAND_LINE_ERROR_CODE = 0x80004001;
    }
}
