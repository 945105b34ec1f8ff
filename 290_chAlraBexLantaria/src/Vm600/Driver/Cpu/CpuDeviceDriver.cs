/*
 * Connects to a VM600 CPU card over XNP sockets, resolves the card's network endpoints, and keeps
 * a background driver thread that tracks the device's connection state. The endpoints come from
 * one of three sources: a network node, a node identifier, or a host name or IP address. The
 * instance caches three endpoints: main service, card acquisition server and fieldbus server.
 * OnStart starts a thread running RunDeviceDriver, which connects and marks the device connected.
 * It then either raises ConfigurationChanged and ends, or pings the card every five seconds until
 * OnStop cancels it. Static Execute and ReadStringConfiguration helpers do one-off work on
 * short-lived connections without a driver instance.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Driver;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Vm600.Cpu.Configuration;
using ch.AlraBex.Lantaria.Vm600.Cpu.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Cpu.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xnp.Cpu;
using ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.V2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.V2.Ping;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Cpu
{
	public sealed class CpuDeviceDriver : DeviceDriver
	{
		/// <summary>
		/// Guards the Started check and update in OnStart and OnStop, so two concurrent starts
		/// cannot both launch a driver thread.
		/// </summary>
		private readonly object _sync = new();

		/// <summary>
		/// Raised on the driver thread, at most once per run, when the configuration was not read
		/// from the remote device; handlers run on that thread.
		/// </summary>
		public override event EventHandler<IDeviceDriver, EventArgs>? ConfigurationChanged;

		private const string NAME = "Cpu Card Driver";

		private static readonly Logger _logger = LoggerProvider.GetLogger( nameof(CpuDeviceDriver) );
		/// <summary>
		/// Static and shared by every driver instance and by the static helpers.
		/// </summary>
		private static readonly CpuDeviceCommunicator _communicator = new CpuDeviceCommunicator();

		/// <summary>
		/// These three cached endpoints are reused while all are set; the instance Connect clears
		/// all three on a failed connection, so the next attempt resolves them again.
		/// </summary>
		private IPEndPoint? _cardAcquisitionServerEndPoint;
		private IPEndPoint? _fieldbusServerEndPoint;
		private IPEndPoint? _mainServiceEndPoint;

		/// <summary>
		/// Pause after a failed run before reconnecting; it waits on the cancellation handle, so
		/// OnStop ends the wait early.
		/// </summary>
		private static readonly TimeSpan _waitTimeBetweenConnectionAttempts = TimeSpan.FromSeconds( 5.0 );
		private static readonly TimeSpan _waitTimeBetweenPings = TimeSpan.FromSeconds( 5.0 );

		private readonly string _hostNameOrIpAddress;

		private readonly CpuDevice _cpuDevice;
		private readonly CpuNetworkNode? _networkNode;
		private readonly CpuNetworkNodeIdentifier? _networkNodeIdentifier;

		/// <summary>
		/// Created in OnStart and cancelled in OnStop; RunDeviceDriver dereferences it without a
		/// null check, so the thread must only start after OnStart assigns it.
		/// </summary>
		private CancellationTokenSource? _driverThreadCancellationTokenSource;

		/// <summary>
		/// Read by RunDeviceDriver: only ReadFromRemoteDevice keeps the ping loop running; any
		/// other value makes the thread report a configuration change and end.
		/// </summary>
		private readonly ConfigurationReadStatus _configurationReadStatus;

		/// <summary>
		/// Fixed at zero; the setter discards any value assigned to it.
		/// </summary>
		public override TimeSpan MinimumUpdateRate
		{
			get
			{
				return TimeSpan.Zero;
			}
			protected set
			{
			}
		}

		public override TimeSpan DefaultMinimumUpdateRate => TimeSpan.Zero;

		public override string Name => NAME;

		public override bool Started { get; protected set; }

		public CpuDeviceDriver( IDevice device, INetworkNode networkNode, INetworkNodeIdentifier networkNodeIdentifier, string hostNameOrIpAddress,
		                        ConfigurationReadStatus configurationReadStatus )
			: base( device, AlarmEvaluatorFactoryService.Instance )
		{
			_cpuDevice = device as CpuDevice ?? throw new ArgumentNullException( nameof(device) );

			if( _cpuDevice == null )
			{
				throw new NotSupportedException( Name + ": device {" + device.DeviceType.Name + "} is not supported" );
			}

			_logger.Debug( Name + ": driver for device " + _cpuDevice.SerialNumber + " starting." );

			// Either of these is null when the caller passed another node type; the instance
			// ResolveEndPoint then falls through to the next endpoint source.
			_networkNode = networkNode as CpuNetworkNode;
			_networkNodeIdentifier = networkNodeIdentifier as CpuNetworkNodeIdentifier;
			_hostNameOrIpAddress = hostNameOrIpAddress;

			_configurationReadStatus = configurationReadStatus;

			_logger.Information( Name + ": successfully started driver for device " + _cpuDevice.SerialNumber + "." );
		}

		/// <summary>
		/// Each Execute overload connects, runs the function, and disposes the socket even when the
		/// function throws, so the function must not keep the socket after it returns.
		/// </summary>
		public static T Execute<T>( Func<IXnpSocket, T> function, string hostNameOrIpAddress, CancellationToken cancellationToken )
		{
			using( var socket = Connect( hostNameOrIpAddress, cancellationToken ) )
			{
				return function.Invoke( socket );
			}
		}

		public static T Execute<T>( Func<IXnpSocket, T> function, INetworkNode networkNode, CancellationToken cancellationToken )
		{
			using( var socket = Connect( networkNode.Identifier, cancellationToken ) )
			{
				return function.Invoke( socket );
			}
		}

		public static T Execute<T>( Func<IXnpSocket, T> function, INetworkNodeIdentifier networkNodeIdentifier, CancellationToken cancellationToken = default )
		{
			using( var socket = Connect( networkNodeIdentifier, cancellationToken ) )
			{
				return function.Invoke( socket );
			}
		}

		/// <summary>
		/// The device-info request fills the result through its out parameter; that filled result
		/// replaces the newly created instance.
		/// </summary>
		public static CompatibilityResult GetCompatibilityResult( IXnpSocket socket )
		{
			var compatibilityResult = new CompatibilityResult();
			global::ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.MainService.GetDeviceInfo.GetDeviceInfo.Execute( socket, out compatibilityResult );
			return compatibilityResult;
		}

		/// <summary>
		/// Uses the cached or freshly resolved acquisition and fieldbus endpoints, and throws
		/// InvalidOperationException when they cannot be resolved.
		/// </summary>
		public CpuDeviceConfiguration ReadDeviceConfiguration( CancellationToken cancellationToken )
		{
			ResolveEndPoint( cancellationToken );
			return _communicator.GetConfiguration( _cardAcquisitionServerEndPoint, _fieldbusServerEndPoint );
		}

		/// <summary>
		/// Already connected means true at once; otherwise a trial connection is opened and closed
		/// at once, and any exception, resolution failures included, yields false.
		/// </summary>
		public override bool CheckConnection()
		{
			if( IsConnected )
			{
				return true;
			}

			try
			{
				Connect( CancellationToken.None )
					.Dispose();

				return true;
			}
			catch( Exception )
			{
			}

			return false;
		}

		/// <summary>
		/// Only the second resolved endpoint is used here; the main service and fieldbus endpoints
		/// are discarded.
		/// </summary>
		public static string ReadStringConfiguration( INetworkNode networkNode, CancellationToken cancellationToken )
		{
			ResolveEndPoint( networkNode.Identifier, out _, out var cardConfigServerEndPoint, out _, cancellationToken );
			return _communicator.GetStringConfiguration( cardConfigServerEndPoint );
		}

		public static string ReadStringConfiguration( INetworkNodeIdentifier networkNodeIdentifier, CancellationToken cancellationToken )
		{
			ResolveEndPoint( networkNodeIdentifier, out _, out var cardConfigServerEndPoint, out _, cancellationToken );
			return _communicator.GetStringConfiguration( cardConfigServerEndPoint );
		}

		public static string ReadStringConfiguration( string hostNameOrIpAddress, CancellationToken cancellationToken )
		{
			ResolveEndPoint( hostNameOrIpAddress, out _, out var cardConfigServerEndPoint, out _, cancellationToken );
			return _communicator.GetStringConfiguration( cardConfigServerEndPoint );
		}

		protected override void OnStart( IDataProviderEntityControllersProvider dataProviderEntityControllersProvider )
		{
			// The token source is assigned before the thread starts, so RunDeviceDriver can read
			// it from its first loop check.
			_driverThreadCancellationTokenSource = new CancellationTokenSource();

			lock( _sync )
			{
				_logger.Information( Name + ": starting driver for device " + _cpuDevice!.SerialNumber + "..." );

				if( Started )
				{
					throw new InvalidOperationException( Name + ": driver for device " + _cpuDevice.SerialNumber + " was already started" );
				}

				Started = true;

				var t = new MonitoredThread( RunDeviceDriver, Name, false );
				t.Thread.Start();
			}
		}

		protected override void OnStop()
		{
			lock( _sync )
			{
				_logger.Information( Name + ": stopping driver for device " + _cpuDevice!.SerialNumber + "..." );

				if( !Started )
				{
					throw new InvalidOperationException( Name + ": driver for device " + _cpuDevice.SerialNumber + " was not started" );
				}

				// Cancelling only signals the thread; it stops at its next loop check or wait, not
				// in the middle of a Ping call, which takes no token.
				Started = false;

				_driverThreadCancellationTokenSource!.Cancel();
			}
		}

		protected override void OnDispose()
		{
			_logger.Information( Name + ": disposing driver for device " + _cpuDevice!.SerialNumber + "..." );
		}

		/// <summary>
		/// The token only reaches endpoint resolution; the socket connect itself gets a default
		/// token.
		/// </summary>
		private IXnpSocket Connect( CancellationToken cancellationToken )
		{
			ResolveEndPoint( cancellationToken );

			if( !XnpSocketsProvider.TryGetXnpSocket( ProtocolType.Tcp, CpuMessageFactory.ResponseFactory, out var xnpSocket ) )
			{
				// This throw happens before the try block, so the cached endpoints are kept.
				throw new NotSupportedException();
			}
			try
			{
				_logger.Debug( Name + ": connecting to " + ( _cpuDevice != null ? _cpuDevice.SerialNumber : _mainServiceEndPoint!.ToString() ) + "..." );

				xnpSocket.Connect( _mainServiceEndPoint!, default );

				_logger.Debug( $"{Name}: successfully connected to {( _cpuDevice != null ? _cpuDevice.SerialNumber : _mainServiceEndPoint!.ToString() )} via local IP port {( (IPEndPoint)xnpSocket.LocalEndPoint ).Port}." );

				return xnpSocket;
			}
			catch( Exception )
			{
				// Any failure clears every cached endpoint, disposes the socket and rethrows, so
				// the caller sees the original exception.
				_logger.Debug( Name + ": connection to " + ( _cpuDevice != null ? _cpuDevice.SerialNumber : _mainServiceEndPoint!.ToString() ) +
				               " failed." );
				_mainServiceEndPoint = null;
				_cardAcquisitionServerEndPoint = null;
				_fieldbusServerEndPoint = null;

				xnpSocket.Dispose();

				throw;
			}
		}

		/// <summary>
		/// Unlike the instance Connect, this creates the TCP socket directly and passes the
		/// caller's token to the connect.
		/// </summary>
		private static IXnpSocket Connect( IPEndPoint ipEndPoint, CancellationToken cancellationToken )
		{
			var xnpTcpSocket = new XnpTcpSocket( CpuMessageFactory.ResponseFactory );
			try
			{
				_logger.Debug( $"{NAME}: trying to connect to {ipEndPoint}..." );

				xnpTcpSocket.Connect( ipEndPoint, cancellationToken );

				_logger.Debug( $"{NAME}: successfully connected to {ipEndPoint}." );
			}
			catch( Exception )
			{
				_logger.Debug( $"{NAME}: connection to {ipEndPoint} failed." );
				throw;
			}

			return xnpTcpSocket;
		}

		private static IXnpSocket Connect( string hostNameOrIpAddress, CancellationToken cancellationToken = default )
		{
			// A false result from resolution becomes an InvalidOperationException; otherwise the
			// main service endpoint is used.
			if( !ResolveEndPoint( hostNameOrIpAddress, out var mainServiceEndPoint, out var _, out var _, cancellationToken ) )
			{
				throw new InvalidOperationException( "Failed to resolve endpoint based on specified host name or IP address" );
			}

			return Connect( mainServiceEndPoint!, cancellationToken );
		}

		private static IXnpSocket Connect( INetworkNodeIdentifier networkNodeIdentifier, CancellationToken cancellationToken )
		{
			if( !ResolveEndPoint( networkNodeIdentifier, out var mainServiceEndPoint, out _, out _, cancellationToken ) )
			{
				throw new InvalidOperationException( "Failed to resolve endpoint based on specified node identifier" );
			}

			return Connect( mainServiceEndPoint!, cancellationToken );
		}

		/// <summary>
		/// Sources are tried in order: the network node's first responding main endpoint, then the
		/// node identifier, then the host name. Whatever the Try methods return, the null check at
		/// the end throws if any endpoint is still missing.
		/// </summary>
		private void ResolveEndPoint( CancellationToken cancellationToken )
		{
			if( _mainServiceEndPoint == null || _cardAcquisitionServerEndPoint == null
			                                 || _fieldbusServerEndPoint == null )
			{
				_mainServiceEndPoint =
					_networkNode?.MainService.EndPoints.GetFirstRespondingEndPoint( null, cancellationToken );

				if( _mainServiceEndPoint != null )
				{
					_cardAcquisitionServerEndPoint = new IPEndPoint( _mainServiceEndPoint.Address, 16001 );
					_fieldbusServerEndPoint = new IPEndPoint( _mainServiceEndPoint.Address, 16002 );
				}

				else if( _networkNodeIdentifier != null )
				{
					_communicator.TryResolveConnectionEndPoints( _networkNodeIdentifier, out _mainServiceEndPoint, out _cardAcquisitionServerEndPoint,
					                                             out _fieldbusServerEndPoint, cancellationToken );
				}

				else
				{
					_communicator.TryGetConnectionEndPoints( _hostNameOrIpAddress, out _mainServiceEndPoint, out _cardAcquisitionServerEndPoint,
					                                         out _fieldbusServerEndPoint, cancellationToken );
				}

				if( _mainServiceEndPoint == null || _cardAcquisitionServerEndPoint == null || _fieldbusServerEndPoint == null )
				{
					throw new InvalidOperationException( $"{Name}: Failed to resolve network endpoint" );
				}
			}
		}

		private static bool ResolveEndPoint( string hostNameOrIpAddress, out IPEndPoint? mainServiceEndPoint, out IPEndPoint? cardConfServerEndPoint,
		                                     out IPEndPoint? fieldBusServerEndPoint, CancellationToken cancellationToken )
		{
			return _communicator.TryGetConnectionEndPoints( hostNameOrIpAddress, out mainServiceEndPoint, out cardConfServerEndPoint, out fieldBusServerEndPoint,
			                                                cancellationToken );
		}

		private static bool ResolveEndPoint( INetworkNodeIdentifier networkNodeIdentifier, out IPEndPoint? mainServiceEndPoint,
		                                     out IPEndPoint? cardConfServerEndPoint,
		                                     out IPEndPoint? fieldBusServerEndPoint, CancellationToken cancellationToken )
		{
			return _communicator.TryResolveConnectionEndPoints( networkNodeIdentifier, out mainServiceEndPoint, out cardConfServerEndPoint, out fieldBusServerEndPoint,
			                                                    cancellationToken );
		}

		/// <summary>
		/// The outer loop runs one connection per pass. A pass that fails on an
		/// InvalidOperationException, which includes resolution failures, logs a warning; other
		/// exceptions log an error. In both cases the thread waits five seconds before the next
		/// pass, unless cancelled. The finally block disconnects and disposes the socket on every
		/// pass.
		/// </summary>
		private void RunDeviceDriver()
		{
			try
			{
				while( !_driverThreadCancellationTokenSource!.IsCancellationRequested )
				{
					IXnpSocket? socket = null;
					try
					{
						socket = Connect( _driverThreadCancellationTokenSource.Token );

						if( !IsConnected )
						{
							// Marks the device connected only once per pass; the finally block
							// undoes it, so each new pass reports the connection again.
							HandleDeviceConnection();
						}

						if( _configurationReadStatus != ConfigurationReadStatus.ReadFromRemoteDevice )
						{
							_logger.Debug( Name + ": configuration of device " + _cpuDevice!.SerialNumber + " changed" );

							ConfigurationChanged?.Invoke( this, EventArgs.Empty );

							// Leaves the outer loop as well, so the thread ends after the finally
							// block reports the disconnection.
							break;
						}

						while( !_driverThreadCancellationTokenSource.IsCancellationRequested )
						{
							Ping.Execute( socket );

							// WaitOne returns true only when cancellation is signalled, which ends
							// the ping loop; the outer condition then ends the thread.
							if( _driverThreadCancellationTokenSource.Token.WaitHandle.WaitOne( _waitTimeBetweenPings ) )
							{
								break;
							}
						}
					}
					catch( Exception ex )
					{
						switch( ex )
						{
							case ThreadInterruptedException:
								// Rethrown so the outer handler ends the thread instead of
								// retrying.
								throw;
							case InvalidOperationException:
								_logger.Warning( Name + ": initializing card " + _cpuDevice!.SerialNumber + " timed out, resetting..." );
								break;
							default:
								_logger.Error( ex, $"{Name}: driver for card {_cpuDevice!.SerialNumber} failed with: {ex.Message}" );
								break;
						}

						if( _driverThreadCancellationTokenSource.Token.WaitHandle.WaitOne( _waitTimeBetweenConnectionAttempts ) )
						{
							break;
						}
					}
					finally
					{
						// Disconnection is reported on every exit path, including after a config
						// change, a failed ping or cancellation.
						if( IsConnected )
						{
							HandleDeviceDisconnection();
						}

						socket?.Dispose();

						_logger.Information( Name + ": finished run of driver for device " + _cpuDevice!.SerialNumber + "." );
					}
				}
			}
			catch( Exception ex )
			{
				// Reached only by the rethrown ThreadInterruptedException or by an exception
				// raised inside the inner catch or finally blocks; either way the thread ends.
				switch( ex )
				{
					case ThreadInterruptedException:
						_logger.Debug( $"{Name}: driver for device {_cpuDevice!.SerialNumber} was gracefully interrupted. Clean-up is done. Driver is terminating." );
						break;
					default:
						_logger.Error( ex, $"{Name}: driver for device {_cpuDevice!.SerialNumber} was forcefully interrupted. Clean-up is done. Driver is terminating." );
						break;
				}
			}
		}
	}
}
