/*
 * Enumerates a server's lifecycle states, each given an explicit numeric value.
 */
namespace ch.AlraBex.Lantaria.Server.Communication.Common.Data
{
    public enum ServerStatus
    {
        Stopped = 0,
        Starting = 1,
        Running = 2,
        Stopping = 3,
        Error = 4,
        Undefined = 5
    }
}
