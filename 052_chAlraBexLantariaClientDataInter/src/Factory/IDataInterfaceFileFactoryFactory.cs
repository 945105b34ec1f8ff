/*
 * Variant whose Create hides the base one and yields a file factory.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Factory
{
    public interface IDataInterfaceFileFactoryFactory : IDataInterfaceFactoryFactory
    {
        new IDataInterfaceFileFactory Create();
    }
}
