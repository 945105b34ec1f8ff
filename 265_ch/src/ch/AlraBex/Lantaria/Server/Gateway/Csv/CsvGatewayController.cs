/*
 * Imports CSV files found by the folder-watching base controller, turning each valid line into
 * timestamped ConsumedData that is passed to ProvideData. OnStart maps each provided data entity
 * identifier to its entity controller and, on the first start only, seeds a per-entity
 * last-imported timestamp; OnStop and OnDispose clear the controller map but keep the timestamps.
 * IsValidFile and TryImportFile both read through CsvGatewayDataFileCsvImporter, limited to
 * entities whose controller reports IsUsed, so they rely on the map filled in OnStart. Imports are
 * throttled by sleeping after a configured number of data points.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.CsvGateway.Data;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Common.Gateways;
using ch.AlraBex.Lantaria.Threading;

#endregion

namespace ch.AlraBex.Lantaria.Server.Gateway.Csv
{
	public class CsvGatewayController : FolderWatcherGatewayController
	{
		#region Fields

		private static Logger _logger = LoggerProvider.GetLogger(nameof(CsvGatewayController));

		private readonly CsvGateway.Configuration.CsvGateway _gateway;

		private readonly TimeSpan _intervalBetweenPackets;

		/// <summary>
		/// Filled in OnStart and indexed by GetDataEntitiesToRead with each provided CSV data
		/// entity identifier.
		/// </summary>
		private readonly Dictionary<ILantariaDataEntityIdentifier, IDataProviderDataEntityController>
			_controllersByDataEntityIdentifiers =
				new Dictionary<ILantariaDataEntityIdentifier, IDataProviderDataEntityController>( );

		private readonly int _packetSize;

		/// <summary>
		/// Null until the first OnStart and never cleared, so timestamps survive stop and start; an
		/// item is imported only if its line timestamp is later than the value stored here.
		/// </summary>
		private Dictionary<ILantariaDataEntityIdentifier, DateTime> _lastImportedTimestampByDataEntityIdentifiers;

		#endregion

		#region Constructors

		public CsvGatewayController(SortedSingleThreadWorker processFilesWorker, CsvGateway.Configuration.CsvGateway gateway,
			IStorageManager storageManager, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService,
			IServerConfigurationManager serverConfigurationManager )
			: base( processFilesWorker, gateway, storageManager, alarmEvaluatorFactoryService )
		{
			_gateway = gateway;
			// Number of data points sent before sleeping for _intervalBetweenPackets; with 100,
			// the sleep happens after the 100th, 200th, and so on.
			_packetSize = serverConfigurationManager.EditableServerConfiguration.GatewayPacketSize;
			_intervalBetweenPackets = serverConfigurationManager.EditableServerConfiguration
				.IntervalBetweenGatewayPackets;
		}

		#endregion

		#region Properties

		protected override bool RemoveInvalidFile => _gateway.RemoveInvalidFile;

		protected override bool RemoveSourceFile => _gateway.RemoveSourceFile;

		protected override string Folder => _gateway.InputDirectory;

		protected override string FileExtension { get; } = "csv";

		public override LantariaConfigurationIdentifier ConfigurationIdentifier { get; }

		public override string Name { get; } = nameof( CsvGatewayController );

		#endregion

		#region Methods

		protected override void OnDispose( )
		{
			base.OnDispose( );
			ClearControllers( );
		}

		/// <summary>
		/// Returns the earliest stored timestamp among the given entities, e.g. A at 10:00 and B at
		/// 09:00 gives 09:00; the nullable cast makes Min return null instead of throwing when none
		/// match, and DateTime.MinValue means nothing has been imported yet.
		/// </summary>
		public DateTime? GetLastImportedDataTimestampForSpecifiedEntities( IEnumerable<ILantariaEntity> entities )
		{
			return _lastImportedTimestampByDataEntityIdentifiers
				.Where( kvp => entities.Select( e => e.Identifier ).Contains( kvp.Key ) )
				.Min( kvp => ( DateTime? )kvp.Value );
		}

		protected override void OnStart( IDataProviderEntityControllersProvider dataProviderEntityControllersProvider )
		{
			// Remembers whether the dictionary was just created, so entities are seeded with
			// DateTime.MinValue only then and later starts keep their earlier timestamps.
			var lastImportedTimestampByDataEntityIdentifiersIsNull = false;
			if ( _lastImportedTimestampByDataEntityIdentifiers == null )
			{
				lastImportedTimestampByDataEntityIdentifiersIsNull = true;
				_lastImportedTimestampByDataEntityIdentifiers = new Dictionary<ILantariaDataEntityIdentifier, DateTime>( );
			}

			// Only data entity identifiers are mapped; event and state entities get no controller
			// entry or timestamp.
			foreach ( var entityIdentifier in ProvidedEntities.Keys.OfType<ILantariaDataEntityIdentifier>( ) )
			{
				if ( DataProviderEntityControllers.TryGetEntityController( entityIdentifier,
					out var controller ) )
				{
					// Add throws on a duplicate key, so the map must be cleared by OnStop or
					// OnDispose before another start.
					_controllersByDataEntityIdentifiers.Add( entityIdentifier, controller );
					if ( lastImportedTimestampByDataEntityIdentifiersIsNull )
					{
						_lastImportedTimestampByDataEntityIdentifiers[entityIdentifier] = DateTime.MinValue;
					}
				}
			}

			base.OnStart( dataProviderEntityControllersProvider );
		}

		protected override void OnStop( )
		{
			base.OnStop( );
			ClearControllers( );
		}

		/// <summary>
		/// Collects active data, event and state entities from every processing block, leaving out
		/// alarm events; ToDictionary throws if two distinct entities share an identifier.
		/// </summary>
		protected override IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> GetProvidedEntities( )
		{
			var dataEntities = _gateway.ProcessingBlocks.SelectMany( d => d.GetEntities<IDataEntity>( ).Values )
				.Where( e => e.IsEntityActive );

			var eventEntities = _gateway.ProcessingBlocks.SelectMany( d => d.GetEventEntities( ) )
				.Where( e => e.Type != LantariaEventType.Alarm && e.IsEntityActive );

			var stateEntities = _gateway.ProcessingBlocks.SelectMany( d => d.GetStateEntities( ) )
				.Where( e => e.IsEntityActive );

			return dataEntities.OfType<ILantariaEntity>( ).Union( eventEntities ).Union( stateEntities )
				.ToDictionary( e => e.Identifier );
		}

		/// <summary>
		/// Each valid line keeps only items whose timestamp is later than their entity's stored
		/// one: with 12:00 stored, a 12:00 line adds a warning, while a 12:01 line is kept and
		/// raises the stored value to 12:01.
		/// </summary>
		protected override bool TryImportFile( string file, out bool newGatewayConfigurationImported )
		{
			newGatewayConfigurationImported = false;
			var importFileSucceeded = true;

			try
			{
				var cptPacket = 0;
				long cptPoint = 0;
				var importResults = new List<CsvResultInfo>( );

				using ( var dataFileReader = new CsvGatewayDataFileCsvImporter( file, _gateway,
					GetDataEntitiesToRead( ) ) )
				{
					while ( dataFileReader.ReadLine( importResults, out var isCurrentLineValid, out var timestamp,
						out var csvGatewayDataItems ) )
					{
						if ( isCurrentLineValid )
						{
							var timestampedData = new List<CsvGatewayDataItem>( );
							foreach ( var csvGatewayDataItem in csvGatewayDataItems )
							{
								if ( _lastImportedTimestampByDataEntityIdentifiers[
									csvGatewayDataItem.EntityIdentifier ] >= timestamp )
								{
									importResults.Add( new CsvResultInfo(
										"Import result: the timestamp is smaller or equal to last imported timestamp.",
										Result.Warning, $"" ) );
								}
								else
								{
									timestampedData.Add( csvGatewayDataItem );
									_lastImportedTimestampByDataEntityIdentifiers[
										csvGatewayDataItem.EntityIdentifier ] = timestamp;
								}
							}

							// A line whose items were all stale sends nothing and does not count
							// toward the packet.
							if ( timestampedData.Any( ) )
							{
								var consumedData = new ConsumedData( timestamp, Identifier,
									DataCreationFlag.FixedReading );
								consumedData.AddItems( timestampedData );
								ProvideData( consumedData );

								cptPoint++;
								if ( ++cptPacket >= _packetSize )
								{
									// Blocks the calling thread to pace delivery; the counter then
									// restarts for the next packet.
									Thread.Sleep( _intervalBetweenPackets );
									cptPacket = 0;
								}
							}
						}
					}
				}

				// Results are logged only after the whole file was read, so an exception skips
				// them and logs the error instead.
				importResults.ForEach( ri => ri.LogResult( $"{ri.Result.ToString( )} - {file}: {ri.Message}",
					_logger ) );

				LastImportingOperationDate = LantariaEnvironment.Instance.Now;
				_logger.Debug( $"Succeeded to import {cptPoint}" );
			}
			catch ( Exception e )
			{
				// Any failure returns false, yet timestamps already advanced for data sent before
				// the failure stay advanced.
				_logger.Error( e, $"Failed to import the entirety of the file", Array.Empty<object>( ) );
				importFileSucceeded = false;
			}

			return importFileSucceeded;
		}

		/// <summary>
		/// A file is valid once any line parses validly; firstDateTime is that line's timestamp and
		/// reading stops there, while an empty file, no valid line or an exception gives false and
		/// the default date.
		/// </summary>
		protected override bool IsValidFile( string file, out DateTime firstDateTime )
		{
			try
			{
				using ( var dataFileReader = new CsvGatewayDataFileCsvImporter( file, _gateway,
					GetDataEntitiesToRead( ) ) )
				{
					var lineResults = new List<CsvResultInfo>( );
					while ( dataFileReader.ReadLine( lineResults, out var isCurrentLineValid, out var timestamp,
						out _ ) )
					{
						if ( isCurrentLineValid )
						{
							firstDateTime = timestamp;
							return true;
						}
					}
				}
			}
			catch ( Exception e )
			{
				_logger.Error( e, $"Exception while validating file", Array.Empty<object>( ) );
			}

			firstDateTime = default( DateTime );
			return false;
		}

		/// <summary>
		/// Keeps only entities whose controller reports IsUsed; ToArray fixes the selection before
		/// the reader enumerates it.
		/// </summary>
		private IEnumerable<CsvGatewayDataEntity> GetDataEntitiesToRead( )
		{
			return ProvidedEntities.Values.OfType<CsvGatewayDataEntity>( ).Where( e =>
				_controllersByDataEntityIdentifiers[e.Identifier].IsUsed ).ToArray( );
		}

		/// <summary>
		/// Clears only the controller map; the last-imported timestamps are kept.
		/// </summary>
		private void ClearControllers( )
		{
			_controllersByDataEntityIdentifiers.Clear( );
		}

		#endregion
	}
}
