using System.Collections.Concurrent;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
	internal class DmsReadbackReader
	{
		internal class ReadDeviceInformation
		{
			public object Source { get; }

			public DmsModule ReadDevice { get; }

			public int? ConfigId { get; }

			public int FormatVersion { get; }

			public ReadDeviceInformation(object source, DmsModule readDevice, int? configId, int formatVersion)
			{
				Source = source;
				ReadDevice = readDevice;
				ConfigId = configId;
				FormatVersion = formatVersion;
			}
		}

		private const string CONFIG_ID_ATTRIBUTE = "configId";

		private const string FORMAT_VERSION_ATTRIBUTE = "formatVersion";

		private readonly ConcurrentBag<ReadDeviceInformation> _successfullyReadDevices = new ConcurrentBag<ReadDeviceInformation>();

		public event Action<object, ResultInfo> DeviceReadChangeEvent;

		public IEnumerable<ReadDeviceInformation> SuccessfullyReadDevices => _successfullyReadDevices;

		public IEnumerable<DmsMeasurementBlock> ReadMeasurementBlocks => _successfullyReadDevices.Select(d => d.ReadDevice.MeasurementBlock).Where(b => b != null).Distinct();

		public void ReadConfigurations(IEnumerable<Tuple<object, string, string, int>> devicesConfigurations)
		{
			foreach (var deviceConfiguration in devicesConfigurations)
			{
				ReadConfiguration(deviceConfiguration.Item1, deviceConfiguration.Item2, deviceConfiguration.Item3, deviceConfiguration.Item4);
			}
			foreach (var sameNodeIdModules in _successfullyReadDevices.Where(d => d.ReadDevice.MeasurementBlock != null).GroupBy(d => new { d.ReadDevice.MeasurementBlock, d.ReadDevice.NodeId }).Where(g => g.Count() > 1))
			{
				foreach (var readDevice in sameNodeIdModules)
				{
					DeviceReadChangeEvent?.Invoke(readDevice.Source, new ResultInfo(string.Format(Properties.Resources.ReaderResult_ModuleWithSameNodeId, readDevice.ReadDevice.Name), Result.Warning));
				}
			}
		}

		private void ReadConfiguration(object source, string deviceName, string configuration, int minimumSchemaVersion)
		{
			try
			{
				XDocument document;
				try
				{
					document = XDocument.Parse(configuration);
				}
				catch (XmlException)
				{
					DeviceReadChangeEvent?.Invoke(source, new ResultInfo(string.Format(Properties.Resources.ReaderResult_ConfigurationNotValid, deviceName), Result.Error));
					return;
				}
				var root = document.Root;
				if (root == null || !int.TryParse((string)root.Attribute(FORMAT_VERSION_ATTRIBUTE), NumberStyles.Integer, CultureInfo.InvariantCulture, out var formatVersion) || formatVersion < minimumSchemaVersion)
				{
					DeviceReadChangeEvent?.Invoke(source, new ResultInfo(string.Format(Properties.Resources.ReaderResult_ConfigurationVersionInvalid, deviceName), Result.Error));
					return;
				}
				int? configId = int.TryParse((string)root.Attribute(CONFIG_ID_ATTRIBUTE), NumberStyles.Integer, CultureInfo.InvariantCulture, out var id) ? id : null;
				var softwareConfiguration = root.Elements().LastOrDefault(e => e.Name.NamespaceName == SharedDeviceSchema.CommonConfigurationSchemaNamespace);
				if (softwareConfiguration == null)
				{
					DeviceReadChangeEvent?.Invoke(source, new ResultInfo(string.Format(Properties.Resources.ReaderResult_ConfigurationDoesNotContainsSwConfiguration, deviceName), Result.Error));
					return;
				}
				var softwareDocument = new XDocument(new XElement(softwareConfiguration));
				foreach (var element in softwareDocument.Root.DescendantsAndSelf())
				{
					element.Name = XNamespace.None + element.Name.LocalName;
				}
				DmsModule module;
				try
				{
					module = ConfigurationPersistanceManager.Instance.Load<DmsModule>(softwareDocument, out _, out var unresolvedReferencingRequests, true, false);
					if (unresolvedReferencingRequests != null && unresolvedReferencingRequests.Any())
					{
						DeviceReadChangeEvent?.Invoke(source, new ResultInfo(string.Format(Properties.Resources.ReaderResult_UnresolvedReference, deviceName), Result.Warning));
					}
				}
				catch (Exception exception)
				{
					_logger.Warning(exception);
					DeviceReadChangeEvent?.Invoke(source, new ResultInfo(string.Format(Properties.Resources.ReaderResult_SoftwareConfigurationNotValid, deviceName), Result.Error));
					return;
				}
				if (module == null)
				{
					DeviceReadChangeEvent?.Invoke(source, new ResultInfo(string.Format(Properties.Resources.ReaderResult_SoftwareConfigurationNotValid, deviceName), Result.Error));
					return;
				}
				_successfullyReadDevices.Add(new ReadDeviceInformation(source, module, configId, formatVersion));
				DeviceReadChangeEvent?.Invoke(source, new ResultInfo(deviceName, Result.Information));
			}
			catch (Exception exception)
			{
				_logger.Warning(exception);
				DeviceReadChangeEvent?.Invoke(source, new ResultInfo(string.Format(Properties.Resources.ReaderResult_UnknownError, deviceName), Result.Error));
			}
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsReadbackReader));
	}
}
