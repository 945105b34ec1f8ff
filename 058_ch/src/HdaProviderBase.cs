/*
 * Shared base for HDA providers. It holds the data interface, passes connection state and checks
 * through to it, and turns connection loss and recovery callbacks into a ConnectionStatusChanged
 * event with Closed or Opened. Derived classes override the callbacks to drop or fetch their data
 * access objects, then call the base.
 */
using System;

internal abstract class HdaProviderBase : ch.AlraBex.Lantaria.Client.IProvider, IDisposable
{
	public event EventHandler<ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Connectivity.ConnectedObjectConnectionState>> ConnectionStatusChanged;

	public ch.AlraBex.Lantaria.Connectivity.ConnectedObjectConnectionState ConnectionState => this.HdaDataInterface.ConnectionState;

	/// <summary>
	/// Always typeof(HdaProviderBase), even for derived providers, since the initializer names the
	/// base type.
	/// </summary>
	public Type ProviderType { get; } = typeof(HdaProviderBase);

	public bool IsConnected => this.HdaDataInterface.IsConnected;

	protected ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.HdaDataInterface HdaDataInterface { get; }

	protected HdaProviderBase(ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.HdaDataInterface hdaDataInterface)
	{
		if (hdaDataInterface == null)
		{
			throw new ArgumentNullException(OVNFVDYUHH.HFGAXWSGYV(5705));
		}
		this.HdaDataInterface = hdaDataInterface;
	}

	public bool CheckConnection()
	{
		return this.HdaDataInterface.CheckConnection();
	}

	public virtual void Dispose()
	{
	}

	/// <summary>
	/// Only raised when a derived class or the loss callback calls it; the data interface state is
	/// not checked.
	/// </summary>
	protected void NotifyProviderConnectionLost()
	{
		this.ConnectionStatusChanged?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Connectivity.ConnectedObjectConnectionState>(ch.AlraBex.Lantaria.Connectivity.ConnectedObjectConnectionState.Closed));
	}

	protected void NotifyProviderConnectionRecovered()
	{
		this.ConnectionStatusChanged?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Connectivity.ConnectedObjectConnectionState>(ch.AlraBex.Lantaria.Connectivity.ConnectedObjectConnectionState.Opened));
	}

	/// <summary>
	/// Overrides should update their own state before calling this, so the event fires after the
	/// provider is consistent.
	/// </summary>
	protected virtual void OnDataInterfaceConnectionLost(ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface sender, EventArgs args)
	{
		this.NotifyProviderConnectionLost();
	}

	protected virtual void OnDataInterfaceConnectionRecovered(ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface sender, EventArgs args)
	{
		this.NotifyProviderConnectionRecovered();
	}

	/// <summary>
	/// Delegates the check to the data interface; each provider calls this before using its access
	/// objects.
	/// </summary>
	protected void CheckIsConnected()
	{
		this.HdaDataInterface.CheckIsConnected();
	}
}
