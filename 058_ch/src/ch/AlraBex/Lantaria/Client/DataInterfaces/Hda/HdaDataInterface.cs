/*
 * Connects the client to a single Hda file. Connect opens the file as an HdaDataRepository and
 * Disconnect or Dispose closes it. Configuration, analysis parameter, historical data, events and
 * states providers are created on first access through GetProvider and keep a reference to this
 * object. The last three report their status back, and each report toggles its own flag.
 * IsConnected is derived from those flags together with a non-null repository. One recursive
 * ReaderWriterLockSlim guards the open and close transitions and most state reads, while
 * connection changes are raised on both the public and the sub-interface event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AccessRights;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Commands;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalData;
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Status;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Connectivity;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda
{
	/// <summary>
	/// Serves as its own and only sub data interface, so listeners on either view see the same
	/// connection state.
	/// </summary>
	public class HdaDataInterface : IDataInterface, ISubDataInterface
	{
		/// <summary>
		/// Backs the explicit IConnectedObject&lt;ISubDataInterface&gt;.ConnectionStateChanged and
		/// is raised next to the public ConnectionStateChanged in NotifyConnectionStateChange.
		/// </summary>
		private event EventHandler<ISubDataInterface, EventArgs<ConnectedObjectConnectionState>> SubDataInterfaceConnectionStateChanged;

		/// <summary>
		/// ReadXml and WriteXml both use these attribute names, so a project saved by one can be
		/// read by the other.
		/// </summary>
		private const string ATTRIBUTE_FILENAME = "Filename";
		private const string ATTRIBUTE_RELATIVE_FILE_PATH = "RelativeFilePath";
		private static readonly Logger _logger = LoggerProvider.GetLogger("HdaDataInterface");

		/// <summary>
		/// Null while no file is open; OpenFile assigns it and CloseFile disposes and clears it.
		/// </summary>
		internal HdaDataRepository DataRepository { get; private set; }

		public LantariaConfigurationIdentifier ConfigurationIdentifier
		{
			get
			{
				_lock.EnterReadLock();
				try
				{
					// Returns null instead of throwing while disconnected.
					return IsConnected ? DataRepository.GeneralInformationsAccess.ConfigurationIdentifier : null;
				}
				finally
				{
					_lock.ExitReadLock();
				}
			}
			set
			{
				// The setter throws when disconnected.
				if (!IsConnected)
				{
					throw new InvalidOperationException("Object must be connected before setting values");
				}
				DataRepository.GeneralInformationsAccess.ConfigurationIdentifier = value;
			}
		}

		public IConfigurationNode ActiveConfiguration
		{
			get
			{
				IEnumerable<ResultInfo> errors;
				IConfigurationSourceMetadata configurationSourceMetadata;
				// The errors and the source metadata reported by the provider are discarded; only
				// the configuration node is returned.
				return this.ConfigurationProvider.GetActiveConfiguration(out errors, out configurationSourceMetadata);
			}
		}

		public IConfigurationProvider ConfigurationProvider
		{
			// GetProvider creates this provider once on first access, and it is kept until
			// Dispose.
			get { return this.GetProvider(ref _configurationProvider, () => new HdaConfigurationProvider(this)); }
		}

		public IAnalysisParametersProvider AnalysisParametersProvider
		{
			get { return this.GetProvider(ref _analysisParametersProvider, () => new HdaAnalysisParametersProvider(this)); }
		}

		#region IMultiConnectedObject implementation

		public IEnumerable<ISubDataInterface> SubConnectedObjects
		{
			// The single sub connected object is this instance itself.
			get { return new[] {this}; }
		}

		#endregion

		#region IConnectedObject<ISubDataInterface> Implementation

		event EventHandler<ISubDataInterface, EventArgs<ConnectedObjectConnectionState>> IConnectedObject<ISubDataInterface>.ConnectionStateChanged
		{
			add { this.SubDataInterfaceConnectionStateChanged += value; }
			remove { this.SubDataInterfaceConnectionStateChanged -= value; }
		}

		#endregion

		#region IDataInterface implementation

		/// <summary>
		/// Occurs when [time zone info changed].
		/// </summary>
		public event System.EventHandler TimeZoneInfoChanged;


		/// <summary>
		/// Occurs when [data interface identifier changed].
		/// </summary>
		public event System.EventHandler<DataInterfaceIdentifierChangedEventArgs> DataInterfaceIdentifierChanged;

		/// <summary>
		/// Occurs when [connection state changed].
		/// </summary>
		public event EventHandler<IDataInterface, EventArgs<ConnectedObjectConnectionState>> ConnectionStateChanged;

		/// <summary>
		/// Occurs when [sub object connection state changed].
		/// </summary>
		public event EventHandler<IDataInterface, EventArgs<ISubDataInterface, ConnectedObjectConnectionState>> SubObjectConnectionStateChanged;

		/// <summary>
		/// Capability constants; IsEventsSupported and IsStatesSupported return the matching ones.
		/// </summary>
		public const bool IS_LIVE_DATA_SUPPORTED = false;
		public const bool IS_EVENTS_SUPPORTED = true;
		public const bool IS_COMMANDS_SUPPORTED = false;
		public const bool IS_STATES_SUPPORTED = true;
        /// <summary>
        /// Recursion is enabled because members re-enter the lock. For example, IsVersionCompatible
        /// holds the write lock and then calls Connect, which takes the upgradeable and write locks
        /// again.
        /// </summary>
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private HdaDataInterfaceIdentifier _identifier;
		/// <summary>
		/// User-facing text paired with the state in IDataInterface.ConnectionState. It starts as
		/// the file-closed message and is replaced by OpenFile or by a successful repository
		/// update.
		/// </summary>
		private string _connectionStateText = Properties.Resources.HdaDataInterface_ConnectionState_FileClosed;
		private HdaConfigurationProvider _configurationProvider;
		private HdaAnalysisParametersProvider _analysisParametersProvider;
		private HdaDataInterfaceHistoricalDataProvider _historicalDataProvider;
		/// <summary>
		/// One connected flag per data provider. IsConnected is true when the repository is open
		/// and any of the three flags is set.
		/// </summary>
		private bool _isHistoricalDataProviderConnected;
		private Requests.EventsRequest _eventsProvider;
		private bool _isEventsProviderConnected;
		private HdaDataInterfaceStateProvider _statesProvider;
		private bool _isStatesProviderConnected;

		public DataSupport HistoricalDataSupport
		{
			get
			{
				// Support depends only on the license flag; StaticDataSupport and
				// DynamicDataSupport follow the same pattern with their own flags.
				return LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, LicenseFlags.HdaFile)
					? DataSupport.Supported
					: DataSupport.NotLicensed;
			}
		}

		public IHistoricalDataProvider HistoricalDataProvider
		{
			get
			{
				// On first access the provider is created, marked connected and subscribed, so its
				// later status reports update the flag. GetProvider rechecks the field under the
				// lock.
				if (_historicalDataProvider == null)
				{
					this.GetProvider(ref _historicalDataProvider, () => new HdaDataInterfaceHistoricalDataProvider(this));
					_isHistoricalDataProviderConnected = true;
					_historicalDataProvider.ConnectionStatusChanged += OnHistoricalDataProviderConnectionStatusChanged;
				}
				return _historicalDataProvider;
			}
		}

		public IEventsProvider EventsProvider
		{
			get
			{
				if (_eventsProvider == null)
				{
					this.GetProvider(ref _eventsProvider, () => new Requests.EventsRequest(this));
					_isEventsProviderConnected = true;
					_eventsProvider.ConnectionStatusChanged += OnEventsProviderConnectionStatusChange;
				}
				return _eventsProvider;
			}
		}

		public bool IsEventsSupported => IS_EVENTS_SUPPORTED;

		public IStatesProvider StatesProvider
		{
			get
			{
				if (_statesProvider == null)
				{
					this.GetProvider(ref _statesProvider, () => new HdaDataInterfaceStateProvider(this));
					_isStatesProviderConnected = true;
					_statesProvider.ConnectionStatusChanged += OnStatesProviderConnectionStatusChanged;
				}
				return _statesProvider;
			}
		}

		public bool IsStatesSupported => IS_STATES_SUPPORTED;

		/// <summary>
		/// No status provider exists, and IsStatusSupported reports false to match.
		/// </summary>
		public IStatusProvider StatusProvider => null;

		public bool IsStatusSupported => false;

		public DataSupport StaticDataSupport
		{
			get
			{
				return LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, LicenseFlags.StaticDataInterface)
					? DataSupport.Supported
					: DataSupport.NotLicensed;
			}
		}

		public DataSupport DynamicDataSupport
		{
			get
			{
				return LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, LicenseFlags.DynamicDataInterface)
					? DataSupport.Supported
					: DataSupport.NotLicensed;
			}
		}

		public bool IsLocal
		{
			get
			{
				_lock.EnterReadLock();
				try
				{
					// For "C:\data\a.hda" the root is "C:\" and the result depends on the drive
					// type. A relative path gives an empty root, and a root that DriveInfo rejects
					// with ArgumentException falls through. Both cases report local.
					var driveRootPath = Path.GetPathRoot(_identifier.FilePath);
					if (!string.IsNullOrEmpty(driveRootPath))
					{
						try
						{
							var driveInfo = new DriveInfo(driveRootPath);
							return driveInfo.DriveType != DriveType.Network;
						}
						catch (ArgumentException)
						{
						}
					}
					return true; //Defaults to local if the above fails
				}
				finally
				{
					_lock.ExitReadLock();
				}
			}
		}

		public DataInterfaceType Type => HdaDataInterfaceIdentifier.DataInterfaceType;

		public string Name => Properties.Resources.DataInterfaceName;

		/// <summary>
		/// GetDirectoryName returns null for a root path, so an empty string is used instead.
		/// </summary>
		public string Location => Path.GetDirectoryName(_identifier.FilePath) ?? "";

		public string DisplayName => Path.GetFileName(_identifier.FilePath);

		public IDataInterfaceIdentifier Identifier => _identifier;

		public TimeZoneInfo TimeZoneInfo
		{
			get
			{
				_lock.EnterReadLock();
				try
				{
					// While disconnected, the local machine's time zone is reported.
					return IsConnected ? DataRepository.GeneralInformationsAccess.CurrentTimeZone : TimeZoneInfo.Local;
				}
				finally
				{
					_lock.ExitReadLock();
				}
			}
		}

		public string ConnectionName => _identifier.FilePath;

		public ConnectedObjectConnectionState ConnectionState
		{
			get
			{
				_lock.EnterReadLock();
				try
				{
					return IsConnected ? ConnectedObjectConnectionState.Connected : ConnectedObjectConnectionState.Disconnected;
				}
				finally
				{
					_lock.ExitReadLock();
				}
			}
		}

		/// <summary>
		/// Combines the plain connection state with the explanatory text.
		/// </summary>
		ConnectionState IDataInterface.ConnectionState => new ConnectionState(this.ConnectionState, _connectionStateText);
		
		public bool IsConnected
		{
			get
			{
				// Takes no lock itself. Members that need a consistent answer read it while
				// holding _lock.
				return DataRepository != null &&
				       (_isHistoricalDataProviderConnected || _isEventsProviderConnected || _isStatesProviderConnected);
			}
		}

		public bool IsReachable()
		{
			_lock.EnterReadLock();
			try
			{
				if (IsConnected)
				{
					return true;
				}
				// Probes the file by opening it for reading and closing it at once.
				// FileShare.ReadWrite lets the probe succeed while another handle writes to the
				// file. Only IOException is mapped to false; any other exception propagates.
				using (new SafeFinalizerFileStream(_identifier.FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {}
				return true;
			}
			catch (System.IO.IOException)
			{
				return false;
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Gets a value indicating whether [Hda version is compatible]. 
		/// (It's no error, if the Hda file is a little bit newer, than the currently used LANTARIA version.
		/// Because the Hda files support forward compatibility.
		/// Nevertheless, the Hda file version is compared to the LANTARIA version.
		/// If it is incompatible, then LANTARIA needs a newer version and LANTARIA should be updated.)
		/// </summary>
		/// <value><c>true</c> if [Hda version is compatible]; otherwise, <c>false</c>.</value>
		public bool IsVersionCompatible
		{
			get
			{
				// If disconnected, the file is opened temporarily under the write lock, checked,
				// and closed again, so the caller's state is unchanged. Connect and Disconnect
				// still raise their notifications, and those handlers run while this thread holds
				// the write lock.
				_lock.EnterUpgradeableReadLock();
				bool performInternalDisconnect = false;
				try
				{
					performInternalDisconnect = !IsConnected;
					if (performInternalDisconnect)
					{
						_lock.EnterWriteLock();
						Connect();
					}
					bool tooRecent;
					// Compatible only if no update is required and the file is not too recent. If
					// tooRecent is true, the result is false even when no update is required.
					var versionCompatible = !IsUpdateRequired(out tooRecent) && (!tooRecent);
					if (performInternalDisconnect)
					{
						Disconnect();
					}
					return versionCompatible;
				}
				finally
				{
					// The write lock is released before the upgradeable lock, also when Connect
					// throws.
					if(performInternalDisconnect)
					{
						_lock.ExitWriteLock();
					}
					_lock.ExitUpgradeableReadLock();
				}
			}
		}

		#endregion

		#region Live data

		public DataSupport LiveDataSupport => DataSupport.NotSupported;

		/// <summary>
		/// Unsupported providers throw NotSupportedException, unlike StatusProvider, which returns
		/// null.
		/// </summary>
		public ILiveDataProvider LiveDataProvider
		{
			get { throw new NotSupportedException("Data interface does not support live data"); }
		}
		#endregion

		#region Access rights

		public bool IsAccessRightsSupported => false;

		public IAccessRightsProvider AccessRightsProvider
		{
			get { throw new NotSupportedException("Data interface does not support access rights"); }
		}

		#endregion

		#region Commands

		public bool IsCommandSupported => false;

		public ICommandsProvider CommandProvider
		{
			get { throw new NotSupportedException("Data interface does not support commands"); }
		}

		#endregion

		#region Constructors

		public HdaDataInterface(HdaDataInterfaceIdentifier identifier)
		{
			// A null identifier is rejected here, because almost every member reads
			// _identifier.FilePath.
			_identifier = identifier ?? throw new ArgumentNullException("identifier");
		}

		/// <remarks>Format must match HdaDataInterface.WriteXml.</remarks> 
		public HdaDataInterface(XmlReader reader)
		{
			((IDataInterface) this).ReadXml(reader);
		}

		#endregion

		#region Open/Close file

		/// <summary>
		/// The upgradeable read lock lets only one thread decide to open while plain readers
		/// continue. The notification is raised after every lock is released, and only if this call
		/// opened the file. If OpenFile throws, the exception propagates and nothing is raised.
		/// </summary>
		public void Connect()
		{
			var performNotify = false;

            _lock.EnterUpgradeableReadLock();
            try
            {
                if (!IsConnected)
                {
                    _lock.EnterWriteLock();
					try
					{
                        OpenFile();
                        performNotify = true;
                    }
                    finally
                    {
                        _lock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }

            if(performNotify)
            {
                // OpenFile sets all three flags, so IsConnected is normally true here.
                if (IsConnected)
                {
                    NotifyConnectionStateChange(ConnectedObjectConnectionState.Connected);
                }
            }
        }

		/// <summary>
		/// Mirrors Connect. The file is closed only if currently connected, and Disconnected is
		/// raised after the locks are released.
		/// </summary>
		public void Disconnect()
		{
			var performNotify = false;
			_lock.EnterUpgradeableReadLock();
			try
			{
				if (IsConnected)
				{
					_lock.EnterWriteLock();
					try
					{
						CloseFile();
						performNotify = true;
					}
					finally
					{
						_lock.ExitWriteLock();
					}
				}
			}
			finally
			{
				_lock.ExitUpgradeableReadLock();
			}

			if (performNotify)
			{
				NotifyConnectionStateChange(ConnectedObjectConnectionState.Disconnected);
			}
		}

		/// <summary>
		/// Reports the current flag state without touching the file; IsReachable performs the
		/// actual probe.
		/// </summary>
		public bool CheckConnection()
		{
			return IsConnected;
		}

		/// <summary>
		/// Closes the repository without taking the lock and without raising a notification. Each
		/// data provider is unsubscribed before it is disposed, so its status reports no longer
		/// reach this object.
		/// </summary>
		public void Dispose()
		{
			CloseFile();

			if (_configurationProvider != null)
			{
				_configurationProvider.Dispose();
				_configurationProvider = null;
			}

			if (_analysisParametersProvider != null)
			{
				_analysisParametersProvider.Dispose();
				_analysisParametersProvider = null;
			}

			if (_historicalDataProvider != null)
			{
				_historicalDataProvider.ConnectionStatusChanged -= OnHistoricalDataProviderConnectionStatusChanged;
				_historicalDataProvider.Dispose();
				_historicalDataProvider = null;
			}

			if (_eventsProvider != null)
			{
				_eventsProvider.ConnectionStatusChanged -= OnEventsProviderConnectionStatusChange;
				_eventsProvider.Dispose();
				_eventsProvider = null;
			}

			if (_statesProvider != null)
			{
				_statesProvider.ConnectionStatusChanged -= OnStatesProviderConnectionStatusChanged;
				_statesProvider.Dispose();
				_statesProvider = null;
			}
		}

		#endregion

		#region Updates

		/// <summary>
		/// Subscribes to completion so that a successful update resets the state text and raises
		/// Connected. The handler removes itself afterwards. This needs an open repository.
		/// </summary>
		IBackgroundWorker IDataInterface.GetUpdater()
		{
			var repositoryUpdater = this.DataRepository.GetBackgroundWorkerUpdater();
			repositoryUpdater.RunWorkerCompleted += this.OnDataRepositoryUpdateBackgroundWorkerCompleted;
			return repositoryUpdater;
		}

		public bool IsUpdateRequired(out bool isDataRepositoryTooRecent)
		{
			IEnumerable<IDataRepositoryUpdaterDescriptor> unused;
			// The list of updater descriptors is discarded; only the two flags are used. This
			// needs DataRepository to be non-null.
			return this.DataRepository.IsUpdateRequired(out unused, out isDataRepositoryTooRecent);
		}

		#endregion

		#region IXmlSerializable (essentially: save/load to/from project file)

		void IDataInterface.ReadXml(XmlReader reader)
		{
			// Any element other than one with the local name "Hda" is rejected.
			if (reader.LocalName != "Hda")
			{
				throw new ArgumentException("Invalid Hda data", "reader");
			}

			// Missing attributes reach the identifier as null. The reader's base URI is passed
			// along with both paths.
			_identifier = new HdaDataInterfaceIdentifier(reader.GetAttribute(ATTRIBUTE_FILENAME),
				reader.GetAttribute(ATTRIBUTE_RELATIVE_FILE_PATH), reader.BaseURI);
		}

		void IDataInterface.WriteXml(XmlWriter writer, string projectPath)
		{
			// The project path is set on the identifier before RelativeFilePath is read for the
			// attribute.
			_identifier.SetProjectPath(projectPath);

			writer.WriteStartElement(HdaDataInterfaceIdentifier.XmlTag, HdaDataInterfaceIdentifier.XmlNamespace);

			writer.WriteAttributeString(ATTRIBUTE_FILENAME, _identifier.FilePath);
			writer.WriteAttributeString(ATTRIBUTE_RELATIVE_FILE_PATH, _identifier.RelativeFilePath);

			writer.WriteEndElement();
		}

		#endregion

		#region private methods

		/// <summary>
		/// Guard for internal callers. It throws ConnectionException carrying the identifier text
		/// when no file is open.
		/// </summary>
		internal void CheckIsConnected()
		{
			if (!IsConnected)
			{
				throw new ConnectionException("Action not valid for unconnected objects", Identifier.ToString());
			}
		}

		/// <summary>
		/// Any open repository is closed first. The version check picks the state text, and a
		/// required update takes precedence over a too-recent file. Either way the flags are set,
		/// so the object counts as connected and only the text differs.
		/// </summary>
		private void OpenFile()
		{
			try
			{
				CloseFile();
				DataRepository = HdaDataRepository.GetHdaDataRepository(
					new HdaDataRepositoryIdentifier(_identifier.FilePath), null);

				bool tooRecent;
				if (IsUpdateRequired(out tooRecent))
				{
					_connectionStateText = Properties.Resources.HdaDataInterface_Disconnected_UpdateRequired;
				}
				else if (tooRecent)
				{
					_connectionStateText = Properties.Resources.HdaDataInterface_Disconnected_TooRecent;
				}
				else
				{
					_connectionStateText = Properties.Resources.HdaDataInterface_ConnectionState_FileOpened;
				}

				// These flags are set only after the open and the version check succeed. If either
				// throws, CloseFile has left them false and IsConnected stays false, even if
				// DataRepository was already assigned.
				_isHistoricalDataProviderConnected = true;
				_isEventsProviderConnected = true;
				_isStatesProviderConnected = true;
			}
			catch (System.IO.FileFormatException exception)
			{
				_logger.Error(exception);
				throw new ApplicationException(exception.Message);
			}
			catch (System.IO.DirectoryNotFoundException exception)
			{
				_connectionStateText = exception.Message;
				// A period is appended only when missing; "Access denied" becomes "Access denied."
				// and a message already ending in a period is left unchanged.
				if (!_connectionStateText.EndsWith("."))
				{
					_connectionStateText += ".";
				}

				// Only a missing directory gets the extra solution hint in the state text.
				_connectionStateText += " " + Properties.Resources.HdaDataInterface_FileNotFoundSolution;

				_logger.Error(exception);
				throw new ApplicationException(exception.Message);
			}
			catch (FileNotFoundException exception)
			{
				_connectionStateText = exception.Message;
				if (!_connectionStateText.EndsWith("."))
				{
					_connectionStateText += ".";
				}
				_logger.Error(exception);
				throw new ApplicationException(exception.Message);
			}
			catch (System.IO.IOException exception)
			{
				_connectionStateText = exception.Message;
				if (!_connectionStateText.EndsWith("."))
				{
					_connectionStateText += ".";
				}
				_logger.Error(exception);
				throw new ApplicationException(exception.Message);
			}
		}

		/// <summary>
		/// Can be called when nothing is open; it then only clears the flags.
		/// </summary>
		private void CloseFile()
		{
			if (DataRepository != null)
			{
				DataRepository.Dispose();
				DataRepository = null;
			}
			_isHistoricalDataProviderConnected = false;
			_isEventsProviderConnected = false;
			_isStatesProviderConnected = false;
		}

		/// <summary>
		/// Double-checked creation. Callers are serialized by the upgradeable lock, so the
		/// constructor runs at most once per field. It runs under the write lock and may read
		/// locked members again thanks to recursion.
		/// </summary>
		private T GetProvider<T>(ref T provider, Func<T> constructor)
		{
			_lock.EnterUpgradeableReadLock();
			try
			{
				if (provider == null)
				{
					_lock.EnterWriteLock();
					try
					{
						provider = constructor();
					}
					finally
					{
						_lock.ExitWriteLock();
					}
				}

				return provider;
			}
			finally
			{
				_lock.ExitUpgradeableReadLock();
			}
		}

		/// <summary>
		/// Both events carry the same state, with this object as sender.
		/// </summary>
		private void NotifyConnectionStateChange(ConnectedObjectConnectionState state)
		{
			ConnectionStateChanged?.Invoke(this, new EventArgs<ConnectedObjectConnectionState>(state));
			SubDataInterfaceConnectionStateChanged?.Invoke(this, new EventArgs<ConnectedObjectConnectionState>(state));
		}

		/// <summary>
		/// The handler detaches itself while it runs and reattaches in finally, even when the
		/// switch throws. Any value other than Connected or Disconnected throws. A Disconnected
		/// report clears only this flag, so IsConnected may stay true through another flag while
		/// Disconnected is still announced.
		/// </summary>
		private void OnHistoricalDataProviderConnectionStatusChanged(object sender, EventArgs<ConnectedObjectConnectionState> args)
		{
			_historicalDataProvider.ConnectionStatusChanged -= OnHistoricalDataProviderConnectionStatusChanged;
			try
			{
				switch(args.Data)
				{
					case ConnectedObjectConnectionState.Disconnected:
						_isHistoricalDataProviderConnected = false;
						NotifyConnectionStateChange(ConnectedObjectConnectionState.Disconnected);
						break;
					case ConnectedObjectConnectionState.Connected:
						_isHistoricalDataProviderConnected = true;
						NotifyConnectionStateChange(ConnectedObjectConnectionState.Connected);
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
			finally
			{
				_historicalDataProvider.ConnectionStatusChanged += OnHistoricalDataProviderConnectionStatusChanged;
			}
		}
		/// <summary>
		/// Same scheme as the historical handler, applied to the events flag.
		/// </summary>
		private void OnEventsProviderConnectionStatusChange(object sender, EventArgs<ConnectedObjectConnectionState> args)
		{
			_eventsProvider.ConnectionStatusChanged -= OnEventsProviderConnectionStatusChange;
			try
			{
				switch (args.Data)
				{
					case ConnectedObjectConnectionState.Disconnected:
						_isEventsProviderConnected = false;
						NotifyConnectionStateChange(ConnectedObjectConnectionState.Disconnected);
						break;
					case ConnectedObjectConnectionState.Connected:
						_isEventsProviderConnected = true;
						NotifyConnectionStateChange(ConnectedObjectConnectionState.Connected);
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
			finally
			{
				_eventsProvider.ConnectionStatusChanged += OnEventsProviderConnectionStatusChange;
			}
		}
		/// <summary>
		/// Same scheme as the historical handler, applied to the states flag.
		/// </summary>
		private void OnStatesProviderConnectionStatusChanged(object sender, EventArgs<ConnectedObjectConnectionState> args)
		{
			_statesProvider.ConnectionStatusChanged -= OnStatesProviderConnectionStatusChanged;
			try
			{
				switch (args.Data)
				{
					case ConnectedObjectConnectionState.Disconnected:
						_isStatesProviderConnected = false;
						NotifyConnectionStateChange(ConnectedObjectConnectionState.Disconnected);
						break;
					case ConnectedObjectConnectionState.Connected:
						_isStatesProviderConnected = true;
						NotifyConnectionStateChange(ConnectedObjectConnectionState.Connected);
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
			finally
			{
				_statesProvider.ConnectionStatusChanged += OnStatesProviderConnectionStatusChanged;
			}
		}

		/// <summary>
		/// The handler detaches from the worker that raised it.
		/// </summary>
		private void OnDataRepositoryUpdateBackgroundWorkerCompleted(object sender,
			CompletionProgressChangedEventArgs completionProgressChangedEventArgs)
		{
			if (sender is IBackgroundWorker repositoryUpdater)
				repositoryUpdater.RunWorkerCompleted -= this.OnDataRepositoryUpdateBackgroundWorkerCompleted;
			// A null or empty error message counts as success. On error, the text and the state
			// are left as they were.
			if (string.IsNullOrEmpty(completionProgressChangedEventArgs.ErrorMessage))
			{
				_connectionStateText = Properties.Resources.HdaDataInterface_ConnectionState_FileOpened;
				NotifyConnectionStateChange(ConnectedObjectConnectionState.Connected);
			}
		}

		#endregion
	}
}
