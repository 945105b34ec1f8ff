/*
 * A byte-sized validation result for a server instance name.
 */
namespace System.IO
{
    public enum ServerInstanceNameErrorType : byte
    {
        None,
        NameEmpty,
        NameTooLong,
        NameInvalid
    }
}
