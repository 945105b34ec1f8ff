/*
 * Exposes analysis parameter reads, writes and deletes over an HDA data interface. Each public
 * member first runs the connection check, then uses reader, writer and access fields. Those fields
 * are cleared when the connection is lost, and a null reader or writer turns a call into
 * NotSupportedException. Entities are looked up by identifier in an entity cache before their
 * items are read. A writer change notification is re-raised with this provider as sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class HdaAnalysisParametersProvider : HdaProviderBase, ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters.IAnalysisParametersProvider, ch.AlraBex.Lantaria.Client.IProvider
{
	/// <summary>
	/// All five data-access fields are set to null on connection loss, so every member re-checks
	/// them after the connection check.
	/// </summary>
	private ch.AlraBex.Lantaria.DataRepository.Hda.IHdaAnalysisParametersAccess _analysisParametersAccess;

	private ch.AlraBex.Lantaria.DataRepository.IAnalysisParametersReader _analysisParametersReader;

	private ch.AlraBex.Lantaria.DataRepository.Hda.IHdaAnalysisParametersWriter _analysisParametersWriter;

	private ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterEntityCache _analysisParameterEntityCache;

	private ch.AlraBex.Lantaria.DataRepository.Hda.IHdaConfigurationAccess _configurationAccess;

	private ch.AlraBex.Lantaria.DataRepository.IConfigurationReader _configurationReader;

	public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters.IAnalysisParametersProvider, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterItemChangedNotification>> AnalysisParameterItemChanged;

	/// <summary>
	/// True only when the access object reports both read and write support.
	/// </summary>
	public bool AnalysisParametersSupported
	{
		get
		{
			this.CheckIsConnected();
			return this._analysisParametersAccess.SupportsRead && this._analysisParametersAccess.SupportsWrite;
		}
	}

	/// <summary>
	/// When the interface is already connected, it runs the recovery path at once so that
	/// ConnectionStatusChanged reports Opened.
	/// </summary>
	public HdaAnalysisParametersProvider(ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.HdaDataInterface hdaDataInterface)
		: base(hdaDataInterface)
	{
		if (hdaDataInterface.IsConnected)
		{
			this.OnDataInterfaceConnectionRecovered(hdaDataInterface, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Returns an array with one item for each identifier whose entity exists and whose read
	/// succeeds. Identifiers without an entity, or whose TryRead fails, are skipped without error,
	/// so the result can be shorter than the input.
	/// </summary>
	public IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterItem> GetAnalysisParameters(IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterEntityIdentifier> identifiers)
	{
		this.CheckIsConnected();
		if (this._analysisParametersReader == null)
		{
			throw new NotSupportedException(OVNFVDYUHH.HFGAXWSGYV(5896));
		}
		if (identifiers == null)
		{
			throw new ArgumentNullException(OVNFVDYUHH.HFGAXWSGYV(5212));
		}
		// The input is enumerated twice, once by Count here and once by the loop.
		List<ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterItem> list = new List<ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterItem>(identifiers.Count());
		foreach (ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterEntityIdentifier identifier in identifiers)
		{
			ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterEntity analysisParameterEntity = this.GetAnalysisParameterEntity(identifier);
			ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterItem item;
			// The read is keyed by the entity's type, configuration node id and definition id.
			if (analysisParameterEntity != null && this._analysisParametersReader.TryRead(analysisParameterEntity.Type, analysisParameterEntity.ConfigurationNode.Id, analysisParameterEntity.Definition.Id, out item))
			{
				list.Add(item);
			}
		}
		// An empty input gives an empty array.
		return list.ToArray();
	}

	/// <summary>
	/// Passes the item to the writer unchanged after the connection check and the writer check.
	/// </summary>
	public void SaveAnalysisParameter(ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterItem item)
	{
		this.CheckIsConnected();
		if (this._analysisParametersWriter == null)
		{
			throw new NotSupportedException(OVNFVDYUHH.HFGAXWSGYV(4309));
		}
		this._analysisParametersWriter.Write(item);
	}

	/// <summary>
	/// Mirrors SaveAnalysisParameter, but calls Delete on the writer.
	/// </summary>
	public void DeleteAnalysisParameter(ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterItem item)
	{
		this.CheckIsConnected();
		if (this._analysisParametersWriter == null)
		{
			throw new NotSupportedException(OVNFVDYUHH.HFGAXWSGYV(4592));
		}
		this._analysisParametersWriter.Delete(item);
	}

	/// <summary>
	/// The fields are cleared before the base class raises the Closed status, so listeners see a
	/// provider that no longer holds access objects.
	/// </summary>
	protected override void OnDataInterfaceConnectionLost(ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface sender, EventArgs args)
	{
		this._analysisParametersWriter = null;
		this._analysisParametersReader = null;
		this._analysisParametersAccess = null;
		this._configurationReader = null;
		this._configurationAccess = null;
		base.OnDataInterfaceConnectionLost(sender, args);
	}

	/// <summary>
	/// Returns whatever the entity cache indexer gives for the identifier; GetAnalysisParameters
	/// treats a null result as not found.
	/// </summary>
	private ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterEntity GetAnalysisParameterEntity(ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterEntityIdentifier identifier)
	{
		return this._analysisParameterEntityCache[identifier];
	}

	/// <summary>
	/// The payload is rewrapped in a new EventArgs and this provider is passed as the sender.
	/// </summary>
	private void OnAnalysisParametersWriterAnalysisParameterItemChanged(object sender, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterItemChangedNotification> eventArgs)
	{
		if (this.AnalysisParameterItemChanged != null)
		{
			this.AnalysisParameterItemChanged(this, new ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterItemChangedNotification>(eventArgs.Data));
		}
	}
}
