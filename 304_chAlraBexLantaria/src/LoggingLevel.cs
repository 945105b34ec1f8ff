/*
 * Logging severities rising from Trace to Fatal, with Off as zero.
 */
namespace ch.AlraBex.Lantaria
{
    public enum LoggingLevel
    {
        Off = 0,
        Trace = 1,
        Debug = 2,
        Information = 3,
        Warning = 4,
        Error = 5,
        Fatal = 6
    }
}
