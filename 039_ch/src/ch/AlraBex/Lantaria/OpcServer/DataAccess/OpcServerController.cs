using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.OpcServer.OpcTree;
using ch.AlraBex.Lantaria.OpcServer.Utils;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.OpcServer.DataAccess
{
	/// <summary>
	/// Controls the communication and data transmissions between the OPC server and the LANTARIA collection server and provides coordination between OPC tags and 
	/// LANTARIA data entities.
	/// </summary>
	internal class OpcServerController : OpcServerControllerBase, IDisposable
	{
		/// <summary>
		/// Recursive so that configuration handlers holding the write lock can reach code that also
		/// takes the read lock.
		/// </summary>
		readonly ReaderWriterLockSlim _configurationLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		OpcServerConfiguration _serverConfiguration;
		Lantaria.Common.Configuration.LantariaConfiguration _lantariaServerConfiguration;
		bool _isRunning;
		/// <summary>
		/// Both the wait for data in the updater thread and the join in Stop use this limit, so the
		/// updater wakes at least every 15 seconds to check whether it is still running.
		/// </summary>
		static readonly TimeSpan _maximumWaitTime = TimeSpan.FromSeconds(15);
		/// <summary>
		/// A null value marks an entity whose last item has already been handed to the tags; the
		/// entry itself is kept.
		/// </summary>
		readonly Dictionary<Guid, ILantariaDataItem> _dataItemsCache = new Dictionary<Guid, ILantariaDataItem>();
		readonly Dictionary<Guid, OpcDataEntityController> _dataEntityControllers = new Dictionary<Guid, OpcDataEntityController>();
		/// <summary>
		/// Filled and emptied only through the TagCreated and TagDeleted events of the entity
		/// controllers.
		/// </summary>
		readonly Dictionary<int, OpcTag> _opcTags = new Dictionary<int, OpcTag>();
		MonitoredThread _dataUpdaterThread;
		IOpcServerConfigurationReader _configurationReader;
		LantariaLiveDataController _lantariaServerController;
		bool _lantariaServerInitialConnectionDone;
		static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcServerController));

		/// <summary>
		/// Gets or sets the OPC interface.
		/// </summary>
		public ITagServer OpcInterface { get; set; }

		/// <summary>
		/// Gets the rate at which the controller sends new updates on the configured vibration data.
		/// </summary>
		/// <value>The update rate.</value>
		public TimeSpan UpdateRate => _serverConfiguration?.UpdateRate ?? TimeSpan.Zero;

		/// <summary>
		/// Gets the branch delimiter.
		/// </summary>
		public char BranchDelemitter => '.';

		/// <summary>
		/// Initializes a new instance of the <see cref="OpcServerController" /> class.
		/// </summary>
		/// <param name="applicationId">The unique identifier assigned to the representation of this OPC server for the configuration tool.</param>
		public OpcServerController(Guid applicationId)
			: base(applicationId)
		{
			try
			{
				// Reading the configuration here lets UpdateRate be answered before Start; a
				// version mismatch is logged rather than thrown, leaving the configuration null.
				OpcServerDataAccessLayerManager databaseManager = new OpcServerDataAccessLayerManager(new FileInfo(ServerSystemConfiguration.DatabaseFileName));
				_serverConfiguration = databaseManager.ConfigurationAccess.GetReader().GetConfiguration();
			}
			catch (Lantaria.InvalidVersionException e)
			{
				_logger.Information(e, $"{nameof(OpcServerController)} has been launched in a configuration environment.");
			}
		}

		/// <summary>
		/// Starts the OPC server.
		/// </summary>
		public void Start()
		{
			// Set before the updater thread starts so its loop does not end at once.
			_isRunning = true;

			OpcServerDataAccessLayerManager dataAccess = new OpcServerDataAccessLayerManager(new FileInfo(ServerSystemConfiguration.DatabaseFileName));
			_configurationReader = dataAccess.ConfigurationAccess.GetReader();
			_configurationReader.ConfigurationChanged += OnOpcServerConfiguratonChanged;

			// Start the threads that will handle the transfer of the collected data to the appropriate OPC tags
			_dataUpdaterThread = new MonitoredThread(UpdateOpcInterfaceWithLastReceivedData, nameof(UpdateOpcInterfaceWithLastReceivedData), false);
			// The thread is started before the configuration is loaded, so data that arrives
			// during the first connection is already consumed.
			_dataUpdaterThread.Thread.Start();

			_serverConfiguration = _configurationReader.GetConfiguration();
			UpdateOpcServerConfiguration();
		}

		/// <summary>
		/// Stops this OPC server.
		/// </summary>
		public void Stop()
		{
			_isRunning = false;
			// A null configuration makes UpdateOpcServerConfiguration drop the server connection
			// and, through UpdateOpcTree, delete every tag.
			_serverConfiguration = null;
			UpdateOpcServerConfiguration();

			lock (_dataItemsCache)
			{
				_dataItemsCache.Clear();
				// Wakes the updater thread at once so it sees the cleared running flag instead of
				// waiting out the full timeout.
				Monitor.PulseAll(_dataItemsCache);
			}

			if (_dataUpdaterThread != null)
			{
				if (_dataUpdaterThread.Thread.IsAlive)
				{
					// Waits at most 15 seconds; the reference is dropped even if the thread is
					// still running.
					_dataUpdaterThread.Thread.Join(_maximumWaitTime);
				}

				_dataUpdaterThread = null;
			}

			if (_configurationReader != null)
			{
				_configurationReader.ConfigurationChanged -= OnOpcServerConfiguratonChanged;
				_configurationReader = null;
			}
		}

		/// <summary>
		/// Tries to get the value of a tag property.
		/// </summary>
		/// <param name="tagId">The tag id.</param>
		/// <param name="propertyId">The property id.</param>
		/// <param name="propertyValue">The property value.</param>
		/// <returns>The result of the lookup, telling whether the tag and the property exist.</returns>
		public TagAccessResult TryGetPropertyValue(int tagId, int propertyId, out object propertyValue)
		{
			_configurationLock.EnterReadLock();

			try
			{
				if (_opcTags.TryGetValue(tagId, out var tag))
				{
					// The property must be declared on the tag; otherwise UnknownPropertyId is
					// reported even though the tag exists.
					if (tag.Properties.FirstOrDefault(p => p.PropertyId == propertyId) != null)
					{
						propertyValue = tag.GetPropertyValue(propertyId);
						return TagAccessResult.Ok;
					}
					else
					{
						propertyValue = null;
						return TagAccessResult.UnknownPropertyId;
					}
				}
				else
				{
					propertyValue = null;
					return TagAccessResult.UnknownTagId;
				}
			}
			finally
			{
				_configurationLock.ExitReadLock();
			}
		}

		/// <summary>
		/// Gets the tag properties.
		/// </summary>
		/// <param name="tagId">The tag id.</param>
		/// <param name="properties">The properties.</param>
		/// <returns>TagAccessResult.</returns>
		public TagAccessResult GetProperties(int tagId, out IEnumerable<PropertyInfo> properties)
		{
			_configurationLock.EnterReadLock();

			try
			{
				if (_opcTags.TryGetValue(tagId, out var tag))
				{
					properties = tag.Properties;
					return TagAccessResult.Ok;
				}
				else
				{
					// An empty array is returned instead of null, so callers can always enumerate
					// the result.
					properties = new PropertyInfo[0];
					return TagAccessResult.UnknownTagId;
				}
			}
			finally
			{
				_configurationLock.ExitReadLock();
			}
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Stop();
		}

		/// <summary>
		/// Updates the OPC server configuration.
		/// </summary>
		void UpdateOpcServerConfiguration()
		{
			// If there was a connection with the LANTARIA server, but it is not used anymore
			if (_lantariaServerController != null)
			{
				// Acquisition and connection are stopped only if the first connection worked,
				// because they were never started otherwise.
				if (_lantariaServerInitialConnectionDone)
				{
					if (_lantariaServerController.IsAcquisitionRunning)
					{
						_lantariaServerController.StopAcquisition();
					}

					_lantariaServerController.UninitializeConnection();
				}

				// The controller is reused when the server identifier stays the same; it is
				// rebuilt only when the identifier changes or the configuration is gone.
				if ((_serverConfiguration == null) || !Equals(_serverConfiguration.ServerIdentifier, _lantariaServerController.ServerIdentifier))
				{
					_lantariaServerConfiguration = null;
					_lantariaServerController.Dispose();
					_lantariaServerController.ConnectionLost -= OnLantariaServerConnectionLost;
					_lantariaServerController.ConnectionRecovered -= OnLantariaServerConnectionRecovered;
					_lantariaServerController.ConfigurationChanged -= OnLantariaConfigurationChanged;
					_lantariaServerController.DataReceived -= OnDataReceived;
					_lantariaServerController = null;
					_lantariaServerInitialConnectionDone = false;
				}
			}

			if (_serverConfiguration != null)
			{
				// Check if new LANTARIA server controller needs to be created
				if (_lantariaServerController == null)
				{
					_lantariaServerController = new LantariaLiveDataController(_serverConfiguration.ServerIdentifier) { UpdateRate = _serverConfiguration.UpdateRate };
					_lantariaServerController.ConnectionLost += OnLantariaServerConnectionLost;
					_lantariaServerController.ConnectionRecovered += OnLantariaServerConnectionRecovered;
					_lantariaServerController.ConfigurationChanged += OnLantariaConfigurationChanged;
					_lantariaServerController.DataReceived += OnDataReceived;

					// If this fails, the tree stays empty until ConnectionRecovered loads the
					// server configuration and finishes the setup.
					_lantariaServerInitialConnectionDone = _lantariaServerController.TryConnect();

					if (_lantariaServerInitialConnectionDone)
					{
						_lantariaServerConfiguration = _lantariaServerController.GetActiveConfiguration();
					}
				}
				else
				{
					_lantariaServerController.UpdateRate = _serverConfiguration.UpdateRate;
				}
			}

			// Runs before subscribing, so the subscriptions follow the entity controllers that
			// have just been rebuilt.
			UpdateOpcTree();

			if ((_lantariaServerController != null) && _lantariaServerInitialConnectionDone)
			{
				_lantariaServerController.UpdateSubscriptions(_dataEntityControllers.Keys);
				_lantariaServerController.InitializeConnection();
				_lantariaServerController.StartAcquisition();
			}
		}

		/// <summary>
		/// Updates the OPC tree.
		/// </summary>
		void UpdateOpcTree()
		{
			// Without either configuration the tree is empty, which removes every entity
			// controller and its tags.
			var opcTreeNodes = _serverConfiguration == null || _lantariaServerConfiguration == null
				? new OpcTreeNode[0]
				: _serverConfiguration.GenerateOpcTree(_lantariaServerConfiguration, true);

			var measurementOpcTreeNodes = new Dictionary<Guid, List<OpcTreeNode>>();
			foreach (var opcTreeNode in opcTreeNodes)
			{
				FindMeasurementOpcTreeNodes(opcTreeNode, measurementOpcTreeNodes);
			}

			// This may empty the dictionary, in which case every existing controller is removed
			// below.
			CheckLicense(measurementOpcTreeNodes);

			// Process removed points
			foreach (var controller in _dataEntityControllers.Values.Where(c => !measurementOpcTreeNodes.ContainsKey(c.DataEntityId)).ToArray())
			{
				// Disposed while still subscribed, so the TagDeleted events reach OnTagDeleted and
				// the id map stays in step.
				controller.Dispose();
				controller.TagCreated -= OnTagCreated;
				controller.TagDeleted -= OnTagDeleted;
				_dataEntityControllers.Remove(controller.DataEntityId);
			}

			// Process new or updated points
			foreach (var pair in measurementOpcTreeNodes)
			{
				if (!_dataEntityControllers.TryGetValue(pair.Key, out var controller))
				{
					// Create controller
					controller = new OpcDataEntityController(pair.Key, OpcInterface);
					_dataEntityControllers.Add(controller.DataEntityId, controller);
					// Subscribed before UpdateTags so the creation events of the new tags are
					// caught.
					controller.TagCreated += OnTagCreated;
					controller.TagDeleted += OnTagDeleted;
				}

				controller.UpdateTags(pair.Value);
			}
		}

		/// <summary>
		/// Called when a new set of data is received from LANTARIA.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		/// <param name="e">An <see cref="EventArgs{T}" /> instance containing the event data.</param>
		void OnDataReceived(LantariaLiveDataController sender, EventArgs<IEnumerable<ILantariaDataItem>> e)
		{
			lock (_dataItemsCache)
			{
				foreach (var dataItem in e.Data)
				{
					// A newer item for the same entity replaces an older unconsumed one, so only
					// the latest value is delivered.
					_dataItemsCache[dataItem.Configuration.Id] = dataItem;
				}

				// Pulse wakes only the single updater thread that waits on this object.
				Monitor.Pulse(_dataItemsCache);
			}

			_logger.Debug("{0} update(s) received from LANTARIA.", e.Data.Count());
		}

		/// <summary>
		/// Called when LANTARIA server configuration has changed.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		/// <param name="e">An <see cref="EventArgs" /> instance containing the event data.</param>
		void OnLantariaConfigurationChanged(object sender, System.EventArgs e)
		{
			_logger.Information("Updating LANTARIA server configuration...");

			// Set write lock
			_configurationLock.EnterWriteLock();

			try
			{
				// Check if last conection was successful
				if (_lantariaServerController != null)
				{
					// Update configuration
					_lantariaServerController.StopAcquisition();
					_lantariaServerController.UninitializeConnection();
					_lantariaServerConfiguration = _lantariaServerController.GetActiveConfiguration();

					// Update OPC tree
					UpdateOpcTree();
					_lantariaServerController.UpdateSubscriptions(_dataEntityControllers.Keys);

					// Reinitialize and restart acquisition
					_lantariaServerController.InitializeConnection();
					_lantariaServerController.StartAcquisition();
				}
			}
			finally
			{
				// Release lock
				_configurationLock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Called when the connection with the LANTARIA server has been lost.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		/// <param name="e">An <see cref="EventArgs" /> instance containing the event data.</param>
		void OnLantariaServerConnectionLost(object sender, System.EventArgs e)
		{
			_logger.Warning("Connection with the LANTARIA server lost.");

			foreach (var pair in _opcTags)
			{
				pair.Value.NotifyDisconnection();
			}
		}

		/// <summary>
		/// Called when the connection with the LANTARIA server has been recovered.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		/// <param name="e">An <see cref="EventArgs" /> instance containing the event data.</param>
		void OnLantariaServerConnectionRecovered(object sender, System.EventArgs e)
		{
			_logger.Information("Connection with the LANTARIA server recovered.");

			_configurationLock.EnterWriteLock();

			try
			{
				if (!_lantariaServerInitialConnectionDone)
				{
					// Completes the setup skipped in UpdateOpcServerConfiguration when the first
					// connection failed.
					_lantariaServerConfiguration = _lantariaServerController.GetActiveConfiguration();
					UpdateOpcTree();
					_lantariaServerController.UpdateSubscriptions(_dataEntityControllers.Keys);
					_lantariaServerController.InitializeConnection();
					_lantariaServerInitialConnectionDone = true;
				}
			}
			finally
			{
				_configurationLock.ExitWriteLock();
			}

			_lantariaServerController.StartAcquisition();
		}

		/// <summary>
		/// Updates the OPC Server configuration.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		/// <param name="args">The <see cref="EventArgs" /> instance containing the event data.</param>
		void OnOpcServerConfiguratonChanged(IOpcServerConfigurationReader sender, System.EventArgs args)
		{
			// Set write lock
			_configurationLock.EnterWriteLock();

			try
			{
				_serverConfiguration = _configurationReader.GetConfiguration();
				UpdateOpcServerConfiguration();
			}
			finally
			{
				// Release lock
				_configurationLock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Called when a new tag has been created.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		/// <param name="e">An <see cref="EventArgs{T}" /> instance containing the event data.</param>
		void OnTagCreated(OpcDataEntityController sender, EventArgs<OpcTag> e)
		{
			_opcTags.Add(e.Data.TagId, e.Data);
		}

		/// <summary>
		/// Called when a tag has been deleted.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		/// <param name="e">An <see cref="EventArgs{T}" /> instance containing the event data.</param>
		void OnTagDeleted(OpcDataEntityController sender, EventArgs<int> e)
		{
			_opcTags.Remove(e.Data);
		}

		/// <summary>
		/// Checks the license.
		/// </summary>
		/// <param name="measurementOpcTreeNodes">The measurement OPC tree nodes.</param>
		static void CheckLicense(Dictionary<Guid, List<OpcTreeNode>> measurementOpcTreeNodes)
		{
			// A failed license lookup is treated like exceeding the limit. Example: 12 points with
			// a limit of 10 publishes none, not 10.
			if (!LicenseManager.TryGetInformation(OpcProductInfoParser.Instance, 0, out int maximumMeasureChannels) ||
				measurementOpcTreeNodes.Count > maximumMeasureChannels)
			{
				_logger.Warning("Current OPC license only allows {0} defined measurement points, currently {1} defined.", maximumMeasureChannels, measurementOpcTreeNodes.Count);

				// Clear all measurement points
				measurementOpcTreeNodes.Clear();
			}
		}

		/// <summary>
		/// Updates the OPC interface with the last received data. This method runs on a dedicated thread.
		/// </summary>
		void UpdateOpcInterfaceWithLastReceivedData()
		{
			try
			{
				List<ILantariaDataItem> dataItems = new List<ILantariaDataItem>();
				while (_isRunning)
				{
					lock (_dataItemsCache)
					{
						// The wait times out after 15 seconds even without a pulse, so a stop is
						// noticed.
						Monitor.Wait(_dataItemsCache, _maximumWaitTime);

						dataItems.AddRange(_dataItemsCache.Values.Where(v => v != null));
						// Entries are set to null instead of removed, so the same item is not
						// delivered twice.
						dataItems.ForEach(v => _dataItemsCache[v.Configuration.Id] = null);
					}

					_configurationLock.EnterReadLock();
					try
					{
						foreach (var dataItem in dataItems)
						{
							if (_dataEntityControllers.TryGetValue(dataItem.Configuration.Id, out var controller))
							{
								controller.SetValue(dataItem);
							}
							else
							{
								// Data can reach an entity before its controller exists; such
								// items are dropped and not retried.
								_logger.Warning("Could not find a controller for the data entity with id '{0}' [Thread: {1}]. This occurs when the controller has not yet created the tag when data is received.",
									dataItem.Configuration.Id,
									Thread.CurrentThread.Name);
							}
						}
					}
					// ReSharper disable once RedundantCatchClause
					catch (ThreadAbortException)
					{
						// Rethrown so abort and interrupt reach the outer handlers and end the
						// thread instead of being logged and looped.
						throw;
					}
					// ReSharper disable once RedundantCatchClause
					catch (ThreadInterruptedException)
					{
						throw;
					}
					catch (Exception e)
					{
						_logger.Error(e, "An error occured while updating OPC items with last received data [Thread: {0}].", Thread.CurrentThread.Name);
					}
					finally
					{
						_configurationLock.ExitReadLock();
					}

					// The list is reused on each pass and must be empty before the next batch.
					dataItems.Clear();
				}
			}
			catch (ThreadAbortException)
			{
				_logger.Debug("'{0}' thread was aborted.", Thread.CurrentThread.Name);
			}
			catch (ThreadInterruptedException)
			{
				_logger.Debug("'{0}' thread was interrupted.", Thread.CurrentThread.Name);
			}
			catch (Exception e)
			{
				_logger.Error(e, "'{0}' thread has been aborted due to an error that occurred during execution.", Thread.CurrentThread.Name);
			}
		}


	}
}
