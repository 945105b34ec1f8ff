/*
 * Keeps analysis parameter items in memory, keyed first by configuration node id and then by
 * definition id. Saving or deleting an item raises AnalysisParameterItemChanged. Reads look up
 * both keys and skip identifiers that have no stored item. Dispose empties the store but leaves
 * event subscribers attached.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
	public class DevicesAnalysisParametersProvider : BaseProvider, IAnalysisParametersProvider
	{
		/// <summary>
		/// The outer key is ConfigurationNodeId and the inner key is DefinitionId. A node's inner
		/// dictionary is created on the first save for that node and stays even after deletes empty
		/// it.
		/// </summary>
		private readonly Dictionary<Guid, Dictionary<Guid, IAnalysisParameterItem>> _analysisParameterItems =
			new Dictionary<Guid, Dictionary<Guid, IAnalysisParameterItem>>();

		public DevicesAnalysisParametersProvider(IDevicesDataInterface dataInterface)
			: base(dataInterface)
		{
		}

		/// <inheritdoc />
		public IEnumerable<IAnalysisParameterItem> GetAnalysisParameters(
			IEnumerable<AnalysisParameterEntityIdentifier> identifiers)
		{
			var items = new List<IAnalysisParameterItem>();
			foreach (var identifier in identifiers)
			{
				// An identifier with an unknown node or definition adds nothing, so the result can
				// be shorter than the input. Found items keep the input order.
				if (_analysisParameterItems.TryGetValue(identifier.ConfigurationNodeId, out var configurationNodeParameterItems) 
				    && configurationNodeParameterItems.TryGetValue(identifier.DefinitionId, out var item))
				{
					items.Add(item);
				}
			}

			return items;
		}

		/// <inheritdoc />
		public void SaveAnalysisParameter(IAnalysisParameterItem item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}

			if (!_analysisParameterItems.TryGetValue(item.ConfigurationNodeId, out var configurationNodeParameterItems))
			{
				configurationNodeParameterItems = new Dictionary<Guid, IAnalysisParameterItem>();
				_analysisParameterItems.Add(item.ConfigurationNodeId, configurationNodeParameterItems);
			}

			// This is checked before the assignment so that the event reports Addition for a new
			// definition id and Update when an existing item is replaced.
			bool parameterItemExisted = configurationNodeParameterItems.ContainsKey(item.DefinitionId);
			configurationNodeParameterItems[item.DefinitionId] = item;
			AnalysisParameterItemChanged?.Invoke(this, new EventArgs<AnalysisParameterItemChangedNotification>(
				new AnalysisParameterItemChangedNotification(
					parameterItemExisted ? LantariaItemNotificationType.Update : LantariaItemNotificationType.Addition,
					item.ConfigurationNodeId,
					item.DefinitionId,
					item)));
		}

		/// <inheritdoc />
		public void DeleteAnalysisParameter(IAnalysisParameterItem item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}

			// When the node is known, a Deletion notification is raised even if that definition id
			// was never stored. An unknown node raises nothing.
			if (_analysisParameterItems.TryGetValue(item.ConfigurationNodeId, out var configurationNodeParameterItems))
			{
				configurationNodeParameterItems.Remove(item.DefinitionId);
				AnalysisParameterItemChanged?.Invoke(this, new EventArgs<AnalysisParameterItemChangedNotification>(
					new AnalysisParameterItemChangedNotification(
						LantariaItemNotificationType.Deletion,
						item.ConfigurationNodeId,
						item.DefinitionId,
						item)));
			}
		}

		/// <inheritdoc />
		public bool AnalysisParametersSupported => true;

		/// <summary>
		/// Raised when an analysis parameter item has changed.
		/// </summary>
		public event EventHandler<IAnalysisParametersProvider, EventArgs<AnalysisParameterItemChangedNotification>>
			AnalysisParameterItemChanged;

		/// <inheritdoc />
		public override void Dispose()
		{
			_analysisParameterItems.Clear();
		}
	}
}
