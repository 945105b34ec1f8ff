/*
 * Caches data items in a SQLite table keyed by three parts of each identifier: the entity id, its
 * configuration revision and the ticks of its time stamp. Values are serialized with
 * BinaryFormatter into a BLOB stored with its byte length and the local time of the write, which
 * RemoveOldest uses to evict the least recently written rows. Writes go through a parameterized
 * INSERT OR REPLACE inside a transaction. BuildWhereClause writes the key parts into WHERE text,
 * and the collection lookup passes its keys to an inherited CreateCommand overload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Cache.Backends
{
	[SuppressMessage("ReSharper", "ImpureMethodCallOnReadonlyValueField")]
	internal class LantariaDataCacheSystemSqLiteBackendT2<TC, TV> : LantariaDataCacheSystemSqLiteBackend<TC, TV> where TC : ILantariaDataItemIdentifier where TV : class, ILantariaDataItem
	{
		public LantariaDataCacheSystemSqLiteBackendT2(LantariaDataCacheSystemSqLiteBackendParameter connectionParam) : base(connectionParam)
		{
		}

		public LantariaDataCacheSystemSqLiteBackendT2(string filePath, string password) : base(new LantariaDataCacheSystemSqLiteBackendParameter(filePath, password))
		{
		}

		public LantariaDataCacheSystemSqLiteBackendT2(string filePath) : base(new LantariaDataCacheSystemSqLiteBackendParameter(filePath))
		{
		}

		protected override string CacheTableName
		{
			get
			{
				return "DataItemsCacheTable";
			}
		}

		public override void Clear()
		{
			using (var sqLiteCommand = CreateCommand("DELETE FROM " + CacheTableName))
			{
				sqLiteCommand.ExecuteNonQuery();
			}
		}

		public override ICollection<TV> GetValue(ICollection<TC> keys)
		{
			if (keys == null)
			{
				throw new ArgumentNullException("keys");
			}
			var list = new List<TV>(keys.Count);
			// The key collection goes to the inherited CreateCommand overload; rows come back in
			// the database's order, not the order of keys, and keys with no row add nothing, so
			// the list can be shorter than keys.
			using (var sqLiteCommand = CreateCommand("SELECT DATA_ITEM_CONFIGURATION_REVISION, BUFFER_LENGTH, BUFFER FROM " + CacheTableName + " ", keys))
			{
				using (var sqLiteDataReader = sqLiteCommand.ExecuteReader())
				{
					while (sqLiteDataReader.Read())
					{
						// Ordinal 1 is BUFFER_LENGTH and 2 is BUFFER; the revision at ordinal 0 is
						// selected but not used here.
						var @int = sqLiteDataReader.GetInt32(1);
						var array = new byte[@int];
						sqLiteDataReader.GetBytes(2, 0L, array, 0, @int);
						var memoryStream = new MemoryStream(array);
						// The as cast turns a deserialized object of another type into a null
						// entry instead of an exception.
						list.Add(new BinaryFormatter().Deserialize(memoryStream) as TV);
						memoryStream.Close();
					}
				}
			}
			return list;
		}

		public override void Add(IEnumerable<KeyValuePair<TC, TV>> keyValuePairs)
		{
			if (keyValuePairs == null)
			{
				throw new ArgumentNullException("keyValuePairs");
			}
			using (var sqliteTransaction = BeginTransaction())
			{
				using (var sqliteCommand = CreateParametrizedInsertCommand())
				{
					sqliteCommand.Transaction = sqliteTransaction;
					var binaryFormatter = new BinaryFormatter();
					var memoryStream = new MemoryStream();
					var value = new SQLiteParameter("dataItemId");
					var value2 = new SQLiteParameter("dataItemVersion");
					var value3 = new SQLiteParameter("dataItemAge");
					var value4 = new SQLiteParameter("requestAge");
					var value5 = new SQLiteParameter("bufferLength");
					var value6 = new SQLiteParameter("buffer");
					sqliteCommand.Parameters.Add(value);
					sqliteCommand.Parameters.Add(value2);
					sqliteCommand.Parameters.Add(value3);
					sqliteCommand.Parameters.Add(value4);
					sqliteCommand.Parameters.Add(value5);
					sqliteCommand.Parameters.Add(value6);
					foreach (var keyValuePair in keyValuePairs)
					{
						memoryStream.SetLength(0);
						binaryFormatter.Serialize(memoryStream, keyValuePair.Value);
						// The insert has no column list, so its placeholders fill columns in table
						// order: id, revision, item time stamp ticks, write time, length, bytes;
						// requestAge therefore lands in LAST_REQUEST_AGE.
						value.Value = keyValuePair.Key.EntityIdentifier.Id;
						value2.Value = keyValuePair.Key.EntityIdentifier.ConfigurationRevision;
						value3.Value = keyValuePair.Key.TimeStamp.Ticks;
						value4.Value = DateTime.Now.Ticks;
						value5.Value = memoryStream.Length;
						// GetBuffer can hand over more bytes than were written; GetValue reads
						// back only BUFFER_LENGTH of them.
						value6.Value = memoryStream.GetBuffer();
						sqliteCommand.ExecuteNonQuery();
					}
					memoryStream.Close();
				}
				sqliteTransaction.Commit();
			}
		}

		public override int RemoveOldest(int count)
		{
			if (count < 0)
			{
				throw new ArgumentException("removeCount", "count");
			}
			var elementCount = GetElementCount();
			// If count reaches the row count the table is cleared and the old row count is
			// returned.
			if (elementCount <= count)
			{
				Clear();
			}
			else
			{
				elementCount = count;
				var dataSet = new DataSet("RequestDataSet");
				using (var sqLiteCommand = CreateCommand("SELECT LAST_REQUEST_AGE FROM " + CacheTableName + " ORDER BY LAST_REQUEST_AGE ASC"))
				{
					new SQLiteDataAdapter(sqLiteCommand).Fill(dataSet, "RequestDataSet");
				}
				// The cutoff is LAST_REQUEST_AGE of the count-th oldest row; every row at or below
				// it is deleted, ties included, and count is returned unless the delete throws,
				// which returns zero.
				var thresholdValue = (long)dataSet.Tables["RequestDataSet"].Rows[count - 1][0];
				using (var sqLiteCommand2 = CreateCommand(string.Format("DELETE FROM {0} WHERE LAST_REQUEST_AGE<= {1}", CacheTableName, thresholdValue)))
				{
					try
					{
						sqLiteCommand2.ExecuteNonQuery();
					}
					catch
					{
						elementCount = 0L;
					}
				}
			}
			return (int)elementCount;
		}

		public override long GetElementCount()
		{
			long value;
			using (var sqLiteCommand = CreateCommand("SELECT COUNT(*) FROM " + CacheTableName))
			{
				try
				{
					value = (long)sqLiteCommand.ExecuteScalar();
				}
				catch
				{
					value = 0L;
				}
			}
			return value;
		}

		private SQLiteCommand CreateParametrizedInsertCommand()
		{
			var commandText = "INSERT OR REPLACE INTO " + CacheTableName + " VALUES(:dataItemId, :dataItemVersion, :dataItemAge, :requestAge, :bufferLength, :buffer)";
			return CreateCommand(commandText);
		}

		protected override string BuildWhereClause(TC key)
		{
			// The id is quoted with quotes doubled; revision and ticks are written as bare
			// numbers, e.g. DATA_ITEM_ID='x' AND DATA_ITEM_CONFIGURATION_REVISION=3 AND
			// DATA_ITEM_AGE=500.
			return string.Format("DATA_ITEM_ID='{0}' AND DATA_ITEM_CONFIGURATION_REVISION={1} AND DATA_ITEM_AGE={2}", EscapeSqlLiteral(key.EntityIdentifier.Id), key.EntityIdentifier.ConfigurationRevision, key.TimeStamp.Ticks);
		}

		protected override string BuildWhereClause(ICollection<TC> keys)
		{
			var stringBuilder = new StringBuilder();
			stringBuilder.Append("WHERE ");
			foreach (var tc in keys)
			{
				// Parentheses keep each three-part match together before the next OR; the final '
				// OR ' is cut off after the loop.
				stringBuilder.AppendFormat("(DATA_ITEM_ID='{0}' AND DATA_ITEM_CONFIGURATION_REVISION={1} AND DATA_ITEM_AGE={2}) OR ", EscapeSqlLiteral(tc.EntityIdentifier.Id), tc.EntityIdentifier.ConfigurationRevision, tc.TimeStamp.Ticks);
			}
			stringBuilder.Remove(stringBuilder.Length - 4, 4);
			return stringBuilder.ToString();
		}

		protected override void CreateDatabaseTable()
		{
			// The primary key spans all three key columns, so one id may hold several rows that
			// differ in revision or time stamp.
			CreateCommand("CREATE TABLE IF NOT EXISTS " + CacheTableName + " (DATA_ITEM_ID CHARACTER(36), DATA_ITEM_CONFIGURATION_REVISION INTEGER, DATA_ITEM_AGE INTEGER, LAST_REQUEST_AGE INTEGER, BUFFER_LENGTH INTEGER, BUFFER BLOB, PRIMARY KEY(DATA_ITEM_ID, DATA_ITEM_CONFIGURATION_REVISION, DATA_ITEM_AGE))").ExecuteNonQuery();
		}

		private static string EscapeSqlLiteral(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}
	}
}
