/*
 * Loads the shared OPC servers configuration once from OpcConfigurations.xml in the common
 * application data folder, and hands out that single instance and a single publisher. A load that
 * reports a structure or version upgrade is written back right away. Any load failure falls back
 * to an empty default configuration.
 */
using System;
using System.IO;

using ch.AlraBex.Lantaria.OpcServer.Utils.Models;
using ch.AlraBex.Lantaria.OpcServer.Utils.Serialization;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.OpcServer.Utils
{
	public static class OpcServersUtils
	{
		#region Constructors

		static OpcServersUtils()
		{
			_publisher = new OpcServersPublisher();
			// The logger must be set before loading, because the save attempt below logs through
			// it.
			_logger = LoggerProvider.GetLogger(nameof(OpcServersUtils));

			_filePath = Path.Combine(LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.CommonApplicationData),
				"OpcConfigurations.xml");

			try
			{
				bool hasBeenUpdated;
				using (var stream = new SafeFinalizerFileStream(_filePath, FileMode.Open, FileAccess.Read))
				{
					_opcServersSystemConfiguration =
						OpcServerPersistanceManager.Instance.Load<OpcServersSystemConfiguration>(stream, out hasBeenUpdated);
				}

				// Persisting the upgraded form lets later loads skip the upgrade. If the save
				// fails, the upgraded configuration is still kept in memory.
				if (hasBeenUpdated)
				{
					try
					{
						SaveConfiguration();
					}
					catch (Exception ex)
					{
						_logger.Warning(ex, "Cannot save configuration after upgrade.");
					}
				}
			}
			catch (Exception ex)
			{
				_logger.Warning(ex, "Cannot load or upgrade configuration. Using default.");
				_opcServersSystemConfiguration = new OpcServersSystemConfiguration();
			}
		}

		#endregion

		#region Members

		public static OpcServersSystemConfiguration GetConfiguration()
		{
			return _opcServersSystemConfiguration;
		}

		public static void SaveConfiguration()
		{
			try
			{
				// FileMode.Create replaces the whole file. Errors are logged as warnings and are
				// not rethrown.
				using var stream = new SafeFinalizerFileStream(_filePath, FileMode.Create);
				OpcServerPersistanceManager.Instance.Save(stream, _opcServersSystemConfiguration);
			}
			catch (Exception ex)
			{
				_logger.Warning(ex, "Cannot save configuration.");
			}
		}

		public static OpcServersPublisher GetPublisher()
		{
			return _publisher;
		}

		#endregion

		#region Fields

		private static readonly OpcServersPublisher _publisher;
		private static readonly Logger _logger;
		private static readonly OpcServersSystemConfiguration _opcServersSystemConfiguration;
		private static readonly string _filePath;

		#endregion
	}
}
