using System.Text.RegularExpressions;

namespace System.IO;

public static class LantariaServerUtilEx
{
    public static class Constants
    {
        public const string EXTENSION_SERVER_CONFIG_FILE = ".vssrvcfg";
        public const int SERVER_INSTANCE_NAME_LENGTH = 18;

        /// <summary>
        /// The {1,18} bound repeats SERVER_INSTANCE_NAME_LENGTH, so change both together or the
        /// regex and length check will disagree.
        /// </summary>
        public const string SERVER_NAME_REGULAR_EXPRESSION_WITHOUT_START_END = @"[a-zA-Z0-9_-]{1,18}";

        public const string SERVER_NAME_INVALID_CHARACTERS = @"[^a-zA-Z0-9_-]";

        /// <summary>
        /// The anchors make the whole name match, not just a substring.
        /// </summary>
        public static readonly string SERVER_NAME_REGULAR_EXPRESSION = @"^" + SERVER_NAME_REGULAR_EXPRESSION_WITHOUT_START_END + @"$";
    }

    /// <summary>
    /// Note: Name starting with digit works fine, but ProgId cannot start with a digit.
    /// </summary>
    public static bool IsValidServerInstanceName(string name, out ServerInstanceNameErrorType errorType)
    {
        errorType = ServerInstanceNameErrorType.None;
        // This runs first so null never reaches Regex.IsMatch, which throws on null.
        // Whitespace-only names count as empty.
        if (String.IsNullOrWhiteSpace(name))
        {
            errorType = ServerInstanceNameErrorType.NameEmpty;
        }
        else if (name.Length > Constants.SERVER_INSTANCE_NAME_LENGTH)
        {
            errorType = ServerInstanceNameErrorType.NameTooLong;
        }
        else if (!IsValidDatabaseName(name))
        {
            errorType = ServerInstanceNameErrorType.NameInvalid;
        }
        return errorType == ServerInstanceNameErrorType.None;
    }

    public static bool IsValidServerInstanceName(string name)
    {
        return IsValidServerInstanceName(name, out _);
    }

    public static bool IsValidDatabaseName(string name)
    {
        return Regex.IsMatch(name, Constants.SERVER_NAME_REGULAR_EXPRESSION);
    }

    /// <summary>
    /// Turn a name into a safe server instance name. E.g., Remove illegal characters, make sure it isn't too long.
    /// </summary>
    public static string SanitizeServerInstanceName(string name)
    {
        // The result can still fail validation, e.g. "!!!" becomes empty. "my server!" becomes
        // "myserver".
        return StringEx.Truncate(Regex.Replace(name, Constants.SERVER_NAME_INVALID_CHARACTERS, String.Empty), Constants.SERVER_INSTANCE_NAME_LENGTH);
    }
}
