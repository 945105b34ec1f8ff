/*
 * Registers the server data interface factory, along with persistence definitions for both
 * specified and discovered server identifiers, so those identifiers can be stored and interfaces
 * created for them.
 */
using static ch.AlraBex.Lantaria.Client.ClientPersistence;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server
{
	internal class DiscoveredServerDataInterfaceComponentLoader : IDataInterfaceComponentLoader
	{
		/// <inheritdoc />
		public void Initialize ()
		{
			DataInterfaceProvider.Register(ServerDataInterfaceFactoryFactory.Instance);

			PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(SpecifiedServerIdentifier.PersistanceDefinition);
			PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DiscoveredServerIdentifier.PersistanceDefinition);
		}
	}
}
