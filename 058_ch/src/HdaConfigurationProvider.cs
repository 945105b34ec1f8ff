/*
 * Gives read-only access to configurations stored behind an HDA data interface. A configuration
 * reader is fetched from the data repository whenever the connection is recovered, or at
 * construction if already connected, and cleared when the connection is lost. Read members run the
 * connection check and then delegate to that reader. Every write, lock, history and revert member
 * throws NotSupportedException, and several interface members do nothing. Loading the active or
 * current configuration updates one shared operation status.
 */
using System;
using System.Collections.Generic;
using System.Threading;

internal sealed class HdaConfigurationProvider : HdaProviderBase, ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider
{
	/// <summary>
	/// Null while disconnected; read members depend on the connection check passing before they use
	/// it.
	/// </summary>
	private ch.AlraBex.Lantaria.DataRepository.IConfigurationReader _configurationReader;

	/// <summary>
	/// Shared by GetActiveConfiguration and GetCurrentConfiguration, so both report progress
	/// through the same status object.
	/// </summary>
	private readonly ch.AlraBex.Lantaria.OperationInfo _loadConfigurationOperationInfo;

	public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationVersionInfo>> CurrentConfigurationChanged;

	public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationVersionInfo>> ActiveConfigurationChanged;

	public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationVersionInfo, ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationIdentifier>> GatewayActiveConfigurationChanged;

	public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider, ch.AlraBex.Lantaria.EventArgs<IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationIdentifier>, IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationIdentifier>>> GatewayConfigurationsAddedOrRemoved;

	public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration>> ConfigurationLoaded;

	public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface, ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict.ConfigurationConflictEventArgs> ConfigurationConflict;

	/// <summary>
	/// Matches the write members, which all throw NotSupportedException.
	/// </summary>
	public bool IsWritingSupported => false;

	/// <summary>
	/// Returns LantariaConfigurationVersionInfo.None when the reader has no active configuration
	/// information; otherwise it builds the value from its revision and last modification.
	/// </summary>
	public ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationVersionInfo ActiveConfigurationVersionInfo
	{
		get
		{
			this.CheckIsConnected();
			if (!this._configurationReader.TryGetActiveConfigurationInformation(out var information))
			{
				return ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationVersionInfo.None;
			}
			return new ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationVersionInfo(information.Revision, information.LastModification);
		}
	}

	/// <summary>
	/// Same pattern as ActiveConfigurationVersionInfo, using the current configuration information.
	/// </summary>
	public ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationVersionInfo CurrentConfigurationVersionInfo
	{
		get
		{
			this.CheckIsConnected();
			if (!this._configurationReader.TryGetCurrentConfigurationInformation(out var information))
			{
				return ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationVersionInfo.None;
			}
			return new ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationVersionInfo(information.Revision, information.LastModification);
		}
	}

	/// <summary>
	/// Builds a new one-element array on each access, always wrapping the same operation info.
	/// </summary>
	IEnumerable<ch.AlraBex.Lantaria.IOperationInfo> ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider.GettingConfigurationOperations => new ch.AlraBex.Lantaria.IOperationInfo[1] { this._loadConfigurationOperationInfo };

	/// <summary>
	/// Exposes the underlying HDA interface from the base class.
	/// </summary>
	ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider.DataInterface => base.HdaDataInterface;

	/// <summary>
	/// The operation info is created before the connection check so it exists even while
	/// disconnected.
	/// </summary>
	public HdaConfigurationProvider(ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.HdaDataInterface hdaDataInterface)
		: base(hdaDataInterface)
	{
		// Marked as not cancellable, and GetActiveConfiguration never reads its cancellation
		// token.
		this._loadConfigurationOperationInfo = new ch.AlraBex.Lantaria.OperationInfo(ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.Properties.Resources.LoadingConfigurationOperationInfoText, isCancellable: false);
		// If already connected, the reader is fetched now, because no recovery callback would fire
		// for an existing connection.
		if (hdaDataInterface.IsConnected)
		{
			this.OnDataInterfaceConnectionRecovered(hdaDataInterface, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Does nothing here; the entity provider is not stored.
	/// </summary>
	public void SetConfigurationEntityProvider(ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationEntityProvider entityProvider)
	{
	}

	/// <summary>
	/// Does nothing and ignores the token.
	/// </summary>
	public void CheckStatus(CancellationToken cancellationToken)
	{
	}

	/// <summary>
	/// Marks the load as Running. If the connection check throws, the status becomes Canceled and
	/// the exception is rethrown. Otherwise results are an empty array, the metadata is null, and
	/// the status becomes Completed before the reader call returns the configuration.
	/// </summary>
	public ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration GetActiveConfiguration(out IEnumerable<ch.AlraBex.Lantaria.ResultInfo> results, out ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationSourceMetadata configurationSourceMetadata, CancellationToken cancellationToken = default(CancellationToken))
	{
		this._loadConfigurationOperationInfo.CurrentStatus = ch.AlraBex.Lantaria.OperationStatus.Running;
		// The status must leave Running on failure, or listeners would keep seeing an unfinished
		// load.
		try
		{
			this.CheckIsConnected();
		}
		catch
		{
			this._loadConfigurationOperationInfo.CurrentStatus = ch.AlraBex.Lantaria.OperationStatus.Canceled;
			throw;
		}
		results = new ch.AlraBex.Lantaria.ResultInfo[0];
		this._loadConfigurationOperationInfo.CurrentStatus = ch.AlraBex.Lantaria.OperationStatus.Completed;
		configurationSourceMetadata = null;
		return this._configurationReader.GetActiveConfiguration();
	}

	/// <summary>
	/// Same status handling as GetActiveConfiguration, without the metadata output.
	/// </summary>
	public ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration GetCurrentConfiguration(out IEnumerable<ch.AlraBex.Lantaria.ResultInfo> results)
	{
		this._loadConfigurationOperationInfo.CurrentStatus = ch.AlraBex.Lantaria.OperationStatus.Running;
		try
		{
			this.CheckIsConnected();
		}
		catch
		{
			this._loadConfigurationOperationInfo.CurrentStatus = ch.AlraBex.Lantaria.OperationStatus.Canceled;
			throw;
		}
		results = new ch.AlraBex.Lantaria.ResultInfo[0];
		this._loadConfigurationOperationInfo.CurrentStatus = ch.AlraBex.Lantaria.OperationStatus.Completed;
		return this._configurationReader.GetCurrentConfiguration();
	}

	/// <summary>
	/// Unlike the two getters above, it leaves the shared operation status untouched. The results
	/// are always empty.
	/// </summary>
	public ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration GetConfiguration(int revision, out IEnumerable<ch.AlraBex.Lantaria.ResultInfo> results)
	{
		this.CheckIsConnected();
		results = new ch.AlraBex.Lantaria.ResultInfo[0];
		return this._configurationReader.GetConfiguration(revision);
	}

	/// <summary>
	/// Passes the identifiers straight to the reader and adds no filtering of its own.
	/// </summary>
	public IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationContainer> GetActiveGatewayConfigurations(IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationIdentifier> configurationIdentifiers)
	{
		this.CheckIsConnected();
		return this._configurationReader.GetGatewayActiveConfigurations(configurationIdentifiers);
	}

	/// <summary>
	/// The overload without identifiers uses the reader's own overload without arguments.
	/// </summary>
	public IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationContainer> GetActiveGatewayConfigurations()
	{
		this.CheckIsConnected();
		return this._configurationReader.GetGatewayActiveConfigurations();
	}

	/// <summary>
	/// This and the three members after it throw NotSupportedException with a message; the two
	/// after those throw it without one.
	/// </summary>
	public void SaveCurrentConfiguration(ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration currentConfiguration, bool overwrite)
	{
		throw new NotSupportedException(OVNFVDYUHH.HFGAXWSGYV(5758));
	}

	public void ActivateCurrentConfiguration()
	{
		throw new NotSupportedException(OVNFVDYUHH.HFGAXWSGYV(5187));
	}

	public bool AcquireWriteLock()
	{
		throw new NotSupportedException(OVNFVDYUHH.HFGAXWSGYV(5159));
	}

	public bool ReleaseWriteLock()
	{
		throw new NotSupportedException(OVNFVDYUHH.HFGAXWSGYV(5262));
	}

	public IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.ConfigurationInformation> GetConfigurationsHistory()
	{
		throw new NotSupportedException();
	}

	public void RevertToActiveConfiguration()
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// Does nothing.
	/// </summary>
	public void HandleConfigurationChanged()
	{
	}

	/// <summary>
	/// The reader is fetched before the base raises Opened, so listeners can use read members right
	/// away. The cast throws InvalidCastException if the repository returns a different reader
	/// type.
	/// </summary>
	protected override void OnDataInterfaceConnectionRecovered(ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface sender, EventArgs args)
	{
		this._configurationReader = (ch.AlraBex.Lantaria.DataRepository.IConfigurationReader)base.HdaDataInterface.DataRepository.ConfigurationAccess.GetReader();
		base.OnDataInterfaceConnectionRecovered(sender, args);
	}

	/// <summary>
	/// The reader is cleared before the base raises Closed.
	/// </summary>
	protected override void OnDataInterfaceConnectionLost(ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface sender, EventArgs args)
	{
		this._configurationReader = null;
		base.OnDataInterfaceConnectionLost(sender, args);
	}
}
