using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core
{
	public class AnalysisParametersManager : CoreComponent, IAnalysisParametersManager
	{
		private readonly IStorageManager _storageManager;
		private readonly IConfigurationManager _configurationManager;
		private readonly AnalysisParameterEntityCache _analysisParameterEntityCache;

		public override ComponentIdentifier ComponentId => ComponentIdentifierProvider.AnalysisParametersManager;

		public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[]
		{
			ComponentIdentifierProvider.StorageManager,
			ComponentIdentifierProvider.ConfigurationManager
		};

		public event EventHandler<EventArgs<AnalysisParameterItemChangedNotification>> AnalysisParameterItemChanged;

		public AnalysisParametersManager(IStorageManager storageManager, IConfigurationManager configurationManager)
		{
			_storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));
			_configurationManager = configurationManager ?? throw new ArgumentNullException(nameof(configurationManager));
			_analysisParameterEntityCache = new AnalysisParameterEntityCache(() => _configurationManager.ActiveConfiguration, () => _configurationManager.GetGatewayActiveConfigurations());
		}

		public IAnalysisParameterItem[] GetAnalysisParameters(AnalysisParameterType[] types, Guid[] configurationNodeIds, Guid[] definitionIds)
		{
			var analysisParameters = new List<IAnalysisParameterItem>(types.Length);
			for (int i = 0; i < types.Length; i++)
			{
				if (_storageManager.AnalysisParametersAccess.ReaderWriter.TryRead(types[i], configurationNodeIds[i], definitionIds[i], out var analysisParameterItem))
				{
					analysisParameters.Add(analysisParameterItem);
				}
			}
			return analysisParameters.ToArray();
		}

		public void SaveAnalysisParameter(IAnalysisParameterItem item)
		{
			var notificationType = _storageManager.AnalysisParametersAccess.ReaderWriter.Write(item);
			OnAnalysisParameterItemChanged(notificationType, item);
		}

		public void DeleteAnalysisParameter(IAnalysisParameterItem item)
		{
			_storageManager.AnalysisParametersAccess.ReaderWriter.Delete(item);
			OnAnalysisParameterItemChanged(LantariaItemNotificationType.Deletion, item);
		}

		public IAnalysisParameterEntity GetAnalysisParameterEntity(AnalysisParameterEntityIdentifier identifier)
		{
			return _analysisParameterEntityCache[identifier];
		}

		protected override void OnInitialize()
		{
			_configurationManager.ActiveConfigurationChanged += OnConfigurationChanged;
			_configurationManager.GatewayActiveConfigurationChanged += OnConfigurationChanged;
		}

		protected override void OnUninitialize()
		{
			_configurationManager.ActiveConfigurationChanged -= OnConfigurationChanged;
			_configurationManager.GatewayActiveConfigurationChanged -= OnConfigurationChanged;
			_analysisParameterEntityCache.Clear();
		}

		protected override bool OnStart()
		{
			return true;
		}

		protected override void OnStop()
		{
		}

		private void OnConfigurationChanged(object sender, ConfigurationChangedArgs e)
		{
			_analysisParameterEntityCache.Clear();
		}

		private void OnAnalysisParameterItemChanged(LantariaItemNotificationType notificationType, IAnalysisParameterItem item)
		{
			AnalysisParameterItemChanged?.Invoke(this, new EventArgs<AnalysisParameterItemChangedNotification>(new AnalysisParameterItemChangedNotification(notificationType, item.ConfigurationNodeId, item.DefinitionId, item)));
		}
	}
}
