/*
 * Wraps CsvGatewayDataFileCsvReader so each call reads one line and hands back its timestamp and
 * data items through out parameters; disposing the importer disposes the reader.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.CsvGateway.Data;

#endregion

namespace ch.AlraBex.Lantaria.Server.Gateway.Csv
{
	public class CsvGatewayDataFileCsvImporter : IDisposable
	{
		#region Fields

		private readonly CsvGatewayDataFileCsvReader _reader;

		#endregion

		#region Constructors

		public CsvGatewayDataFileCsvImporter( string filePath, CsvGateway.Configuration.CsvGateway csvGateway,
			IEnumerable<CsvGatewayDataEntity> csvGatewayDataEntitiesToRead )
		{
			_reader = new CsvGatewayDataFileCsvReader( filePath, csvGateway, csvGatewayDataEntitiesToRead );
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns whether the reader produced a line, not whether it was valid, so callers keep
		/// looping past invalid lines; for those and at the end, the timestamp is default and the
		/// items are null.
		/// </summary>
		public bool ReadLine( List<CsvResultInfo> lineResults, out bool isCurrentLineValid, out DateTime timestamp,
			out List<CsvGatewayDataItem> csvGatewayDataItems )
		{
			var canReadNextLine = _reader.Read( lineResults );
			if ( canReadNextLine && _reader.IsCurrentLineValid )
			{
				// A valid line is expected to carry a timestamp, since Value is read without a
				// check.
				timestamp = _reader.CsvValues.Timestamp.Value;
				csvGatewayDataItems = _reader.CsvValues.CsvGatewayDataItems;
				isCurrentLineValid = true;
				return canReadNextLine;
			}

			timestamp = default;
			csvGatewayDataItems = null;
			isCurrentLineValid = false;

			return canReadNextLine;
		}

		public void Dispose( )
		{
			_reader.Dispose( );
		}

		#endregion
	}
}
