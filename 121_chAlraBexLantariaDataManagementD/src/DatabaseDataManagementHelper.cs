using System.Data;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal static class DatabaseDataManagementHelper
	{
		private const string MAX_PRECISION_TIMESTAMP_FORMAT = "YYYY-MM-DD HH:NN:SS.SSSSSS";

		private const string DEFAULT_PRECISION_TIMESTAMP_FORMAT = "YYYY-MM-DD HH:NN:SS.SSS";

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DatabaseDataManagementHelper));

		internal static void SetTimestampFormatToMaxPrecision(DatabaseDataRepository dataRepository)
		{
			SetTimestampFormat(dataRepository, MAX_PRECISION_TIMESTAMP_FORMAT);
		}

		internal static void SetTimestampFormatToDefaultPrecision(DatabaseDataRepository dataRepository)
		{
			SetTimestampFormat(dataRepository, DEFAULT_PRECISION_TIMESTAMP_FORMAT);
		}

		internal static int GetTableRowCountLite(DatabaseDataRepository dataRepository, string tableName)
		{
			using (IDbCommand dbCommand = CreateCommand(dataRepository))
			{
				dbCommand.CommandText = "SELECT COUNT(*) FROM " + tableName;
				return Convert.ToInt32(dbCommand.ExecuteScalar());
			}
		}

		internal static int GetTableRowCount(DatabaseDataRepository dataRepository, string tableName, string timestampColumnName, DateTime from, DateTime to)
		{
			using (IDbCommand dbCommand = CreateCommand(dataRepository))
			{
				dbCommand.CommandText = "SELECT COUNT(*) FROM " + tableName + " WHERE " + timestampColumnName + " >= ? AND " + timestampColumnName + " <= ?";
				AddTimestampParameter(dbCommand, from);
				AddTimestampParameter(dbCommand, to);
				return Convert.ToInt32(dbCommand.ExecuteScalar());
			}
		}

		internal static int GetTableRowCount(DatabaseDataRepository dataRepository, string tableName, string timestampBeginColumnName, string timestampEndColumnName, DateTime from, DateTime to)
		{
			using (IDbCommand dbCommand = CreateCommand(dataRepository))
			{
				dbCommand.CommandText = "SELECT COUNT(*) FROM " + tableName + " WHERE " + timestampBeginColumnName + " <= ? AND (" + timestampEndColumnName + " >= ? OR " + timestampEndColumnName + " IS NULL)";
				AddTimestampParameter(dbCommand, to);
				AddTimestampParameter(dbCommand, from);
				return Convert.ToInt32(dbCommand.ExecuteScalar());
			}
		}

		internal static void GetTableMinMaxTimestamp(DatabaseDataRepository dataRepository, string tableName, string timestampColumnName, DateTime from, DateTime to, out DateTime? minTimestamp, out DateTime? maxTimestamp)
		{
			using (IDbCommand dbCommand = CreateCommand(dataRepository))
			{
				dbCommand.CommandText = "SELECT MIN(" + timestampColumnName + "), MAX(" + timestampColumnName + ") FROM " + tableName + " WHERE " + timestampColumnName + " >= ? AND " + timestampColumnName + " <= ?";
				AddTimestampParameter(dbCommand, from);
				AddTimestampParameter(dbCommand, to);
				ReadMinMax(dbCommand, out minTimestamp, out maxTimestamp);
			}
		}

		internal static void GetTableMinMaxTimestamp(DatabaseDataRepository dataRepository, string tableName, string timestampBeginColumnName, string timestampEndColumnName, DateTime from, DateTime to, bool includeRunningStates, out DateTime? minTimestamp, out DateTime? maxTimestamp)
		{
			using (IDbCommand dbCommand = CreateCommand(dataRepository))
			{
				string endCondition = includeRunningStates ? " AND (" + timestampEndColumnName + " >= ? OR " + timestampEndColumnName + " IS NULL)" : " AND " + timestampEndColumnName + " >= ?";
				dbCommand.CommandText = "SELECT MIN(" + timestampBeginColumnName + "), MAX(" + timestampEndColumnName + ") FROM " + tableName + " WHERE " + timestampBeginColumnName + " <= ?" + endCondition;
				AddTimestampParameter(dbCommand, to);
				AddTimestampParameter(dbCommand, from);
				ReadMinMax(dbCommand, out minTimestamp, out maxTimestamp);
			}
			if (includeRunningStates && minTimestamp.HasValue && (!maxTimestamp.HasValue || maxTimestamp.Value < to))
			{
				maxTimestamp = to;
			}
		}

		private static void SetTimestampFormat(DatabaseDataRepository dataRepository, string timestampFormat)
		{
			using (IDbCommand dbCommand = CreateCommand(dataRepository))
			{
				dbCommand.CommandText = "SET TEMPORARY OPTION timestamp_format = ?";
				IDbDataParameter parameter = dbCommand.CreateParameter();
				parameter.Value = timestampFormat;
				dbCommand.Parameters.Add(parameter);
				dbCommand.ExecuteNonQuery();
			}
			_logger.Trace("Timestamp format set to {0}", timestampFormat);
		}

		private static IDbCommand CreateCommand(DatabaseDataRepository dataRepository)
		{
			if (dataRepository == null)
			{
				throw new ArgumentNullException(nameof(dataRepository));
			}
			return dataRepository.CreateDbCommand();
		}

		private static void AddTimestampParameter(IDbCommand dbCommand, DateTime value)
		{
			IDbDataParameter parameter = dbCommand.CreateParameter();
			parameter.DbType = DbType.DateTime;
			parameter.Value = value;
			dbCommand.Parameters.Add(parameter);
		}

		private static void ReadMinMax(IDbCommand dbCommand, out DateTime? minTimestamp, out DateTime? maxTimestamp)
		{
			minTimestamp = null;
			maxTimestamp = null;
			using (IDataReader reader = dbCommand.ExecuteReader())
			{
				if (reader.Read())
				{
					if (!reader.IsDBNull(0))
					{
						minTimestamp = reader.GetDateTime(0);
					}
					if (!reader.IsDBNull(1))
					{
						maxTimestamp = reader.GetDateTime(1);
					}
				}
			}
		}
	}
}
