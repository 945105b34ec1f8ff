/*
 * Supplies the Hdf start file name as a string.
 */
namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IHdfStartFileLocator
    {
        string GetHdfStartFileName();
    }
}
