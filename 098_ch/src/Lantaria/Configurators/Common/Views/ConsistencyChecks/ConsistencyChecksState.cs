/*
 * Lists the three outcomes a consistency check can report, with Good as the zero default.
 */
namespace Lantaria.Configurators.Common.Views.ConsistencyChecks
{
    public enum ConsistencyChecksState
    {
        Good,
        Warning,
        Error
    }
}
