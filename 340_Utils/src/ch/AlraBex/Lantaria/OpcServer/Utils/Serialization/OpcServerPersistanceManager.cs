/*
 * Lazily builds one persistence manager for the OpcConfigurations root. On first access it
 * registers the configuration types, the DataAccessType enum, the old-layout structure updater and
 * the 1.0 to 2.0 package upgrade. Every load and save in OpcServersUtils goes through Instance.
 */
using ch.AlraBex.Lantaria.OpcServer.Utils.Models;
using ch.AlraBex.Lantaria.OpcServer.Utils.Serialization.Updaters;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.OpcServer.Utils.Serialization
{
	public class OpcServerPersistanceManager
	{
		#region Fields

		public const string ROOT_NODE_NAME = "OpcConfigurations";

		private static PersistanceManager _instance;

		#endregion

		#region Properties

		public static PersistanceManager Instance
		{
			get
			{
				if (_instance is null)
				{
					// The field is assigned before the Register calls, because each of them works
					// through _instance.
					_instance = new PersistanceManager(ROOT_NODE_NAME);

					RegisterTypes();
					RegisterStructuralUpdater();
					RegisterUpdaters();
				}

				return _instance;
			}
		}

		#endregion

		#region Members

		private static void RegisterTypes()
		{
			_instance.ElementDefinitionRegistry.RegisterDefinition(OpcServerSystemConfiguration.PersistanceDefinition);
			_instance.ElementDefinitionRegistry.RegisterDefinition(OpcServersSystemConfiguration.PersistanceDefinition);

			_instance.ElementDefinitionRegistry.RegisterEnum<DataAccessType>(nameof(DataAccessType));
		}

		private static void RegisterStructuralUpdater()
		{
			_instance.StructureUpdaterManager.RegisterUpdater(new FirstStructureUpdater());
		}

		private static void RegisterUpdaters()
		{
			// The upgrade is keyed by GlobalProvider.PackageId, the same id that
			// FirstStructureUpdater writes into the identification.
			_instance.UpgradeManager.RegisterPackageUpgrade(GlobalProvider.PackageId, new UpdaterV0100ToV0200());
		}

		#endregion
	}
}
