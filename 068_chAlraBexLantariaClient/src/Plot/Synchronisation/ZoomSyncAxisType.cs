/*
 * Lists the axis kinds for zoom synchronisation: base, value or unknown.
 */
namespace ch.AlraBex.Lantaria.Client.Plot.Synchronisation
{
    public enum ZoomSyncAxisType
    {
        Base,
        Value,
        Unknown
    }
}
