/*
 * Loader with a single Initialize call for a data interface component.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public interface IDataInterfaceComponentLoader
    {
        void Initialize();
    }
}
