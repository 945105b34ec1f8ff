/*
 * Stores configuration objects in one SQLite table, one row per key. Each value is serialized by
 * BinaryFormatter into a BLOB kept next to its byte length and the local time, in ticks, when it
 * was written. All SQL goes through the inherited CreateCommand: lookups and deletes write the key
 * into a WHERE clause as a quoted literal, and inserts use a parameterized INSERT OR REPLACE.
 * RemoveOldest evicts by write time, and ContainsKey and GetElementCount report query failures as
 * false or zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Cache.Backends
{
	internal class LantariaDataCacheSystemSqLiteBackendT1<TC, TV> : LantariaDataCacheSystemSqLiteBackend<TC, TV> where TV : LantariaConfiguration
	{
		public LantariaDataCacheSystemSqLiteBackendT1(LantariaDataCacheSystemSqLiteBackendParameter connectionParam) : base(connectionParam)
		{
		}

		public LantariaDataCacheSystemSqLiteBackendT1(string filePath, string password) : base(new LantariaDataCacheSystemSqLiteBackendParameter(filePath, password))
		{
		}

		public LantariaDataCacheSystemSqLiteBackendT1(string filePath) : base(new LantariaDataCacheSystemSqLiteBackendParameter(filePath))
		{
		}

		protected override string CacheTableName
		{
			get
			{
				return "ConfigurationCacheTable";
			}
		}

		public override void Clear()
		{
			using (var sqLiteCommand = CreateCommand("DELETE FROM " + CacheTableName))
			{
				sqLiteCommand.ExecuteNonQuery();
			}
		}

		public override bool ContainsKey(TC key)
		{
			if (key.Equals(null))
			{
				throw new ArgumentNullException("key");
			}
			long value;
			// Counts rows matching the key; any query failure is read as a count of zero, so the
			// method answers false rather than throwing.
			using (var sqLiteCommand = CreateCommand(string.Concat("SELECT COUNT(*) FROM ", CacheTableName, " WHERE ", BuildWhereClause(key), ";")))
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
			return value != 0L;
		}

		public override void Add(TC key, TV value)
		{
			if (key.Equals(null))
			{
				throw new ArgumentNullException("key");
			}
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			// The value is serialized before the command is built; GetBuffer returns the stream's
			// whole internal array, which can be longer than the data, so bufferLength carries the
			// real byte count.
			var memoryStream = new MemoryStream();
			new BinaryFormatter().Serialize(memoryStream, value);
			using (var sqliteCommand = CreateParametrizedInsertCommand())
			{
				sqliteCommand.Parameters.Add(new SQLiteParameter("entityId", key));
				// Local ticks at insertion time; RemoveOldest orders rows by this column.
				sqliteCommand.Parameters.Add(new SQLiteParameter("requestAge", DateTime.Now.Ticks));
				sqliteCommand.Parameters.Add(new SQLiteParameter("bufferLength", memoryStream.Length));
				sqliteCommand.Parameters.Add(new SQLiteParameter("buffer", memoryStream.GetBuffer()));
				sqliteCommand.ExecuteNonQuery();
			}
			memoryStream.Close();
		}

		public override void Add(IEnumerable<KeyValuePair<TC, TV>> keyValuePairs)
		{
			if (keyValuePairs == null)
			{
				throw new ArgumentNullException("keyValuePairs");
			}
			// All rows are written in one transaction; if serialization or an insert throws,
			// Commit is never reached and none of the batch is kept.
			using (var sqliteTransaction = BeginTransaction())
			{
				using (var sqliteCommand = CreateParametrizedInsertCommand())
				{
					sqliteCommand.Transaction = sqliteTransaction;
					var binaryFormatter = new BinaryFormatter();
					var memoryStream = new MemoryStream();
					// The four parameters are added once and only their values change per pair;
					// the names must match the placeholders in CreateParametrizedInsertCommand.
					var value = new SQLiteParameter("entityId");
					var value2 = new SQLiteParameter("requestAge");
					var value3 = new SQLiteParameter("bufferLength");
					var value4 = new SQLiteParameter("buffer");
					sqliteCommand.Parameters.Add(value);
					sqliteCommand.Parameters.Add(value2);
					sqliteCommand.Parameters.Add(value3);
					sqliteCommand.Parameters.Add(value4);
					foreach (var keyValuePair in keyValuePairs)
					{
						// Truncating the shared stream makes each value start at offset zero, so
						// Length covers only the current value.
						memoryStream.SetLength(0);
						binaryFormatter.Serialize(memoryStream, keyValuePair.Value);
						value.Value = keyValuePair.Key;
						value2.Value = DateTime.Now.Ticks;
						value3.Value = memoryStream.Length;
						value4.Value = memoryStream.GetBuffer();
						sqliteCommand.ExecuteNonQuery();
					}
					memoryStream.Close();
				}
				sqliteTransaction.Commit();
			}
		}

		public override bool Remove(TC key)
		{
			if (key.Equals(null))
			{
				throw new ArgumentNullException("key");
			}
			// Only an exception from the delete yields false; a key with no matching row still
			// returns true.
			var result = true;
			using (var sqLiteCommand = CreateCommand("DELETE FROM " + CacheTableName + " WHERE " + BuildWhereClause(key)))
			{
				try
				{
					sqLiteCommand.ExecuteNonQuery();
				}
				catch
				{
					result = false;
				}
			}
			return result;
		}

		public override int RemoveOldest(int count)
		{
			if (count < 0)
			{
				throw new ArgumentException("removeCount", "count");
			}
			var elementCount = GetElementCount();
			// When count covers every row the table is cleared and the number of rows it held is
			// returned.
			if (elementCount <= count)
			{
				Clear();
			}
			else
			{
				elementCount = count;
				var dataSet = new DataSet("RequestDataSet");
				using (var sqLiteCommand = CreateCommand("SELECT requestAge FROM " + CacheTableName + " ORDER BY requestAge ASC"))
				{
					new SQLiteDataAdapter(sqLiteCommand).Fill(dataSet, "RequestDataSet");
				}
				// The requestAge of the count-th oldest row becomes the cutoff; with ages 10, 20,
				// 20, 30 and count 2 the cutoff is 20, so all three rows at or below it are
				// deleted while 2 is returned.
				var thresholdValue = (long)dataSet.Tables["RequestDataSet"].Rows[count - 1][0];
				using (var sqLiteCommand2 = CreateCommand(string.Format("DELETE FROM {0} WHERE requestAge<= {1}", CacheTableName, thresholdValue)))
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

		protected override void CreateDatabaseTable()
		{
			// entityId is the primary key, so INSERT OR REPLACE overwrites an existing row for the
			// same key.
			CreateCommand("CREATE TABLE IF NOT EXISTS " + CacheTableName + "(entityId CHARACTER(36), requestAge INTEGER, bufferLength INTEGER, buffer BLOB, PRIMARY KEY(entityId))").ExecuteNonQuery();
		}

		protected override string BuildWhereClause(TC key)
		{
			return string.Format("entityId='{0}'", EscapeSqlLiteral(key));
		}

		/// <summary>
		/// Joins one equality per key with OR and strips the trailing ' OR ' (four characters);
		/// keys a and b give WHERE entityId='a' OR entityId='b'.
		/// </summary>
		protected override string BuildWhereClause(ICollection<TC> keys)
		{
			var stringBuilder = new StringBuilder();
			stringBuilder.Append("WHERE ");
			foreach (var tc in keys)
			{
				stringBuilder.AppendFormat("entityId='{0}' OR ", EscapeSqlLiteral(tc));
			}
			stringBuilder.Remove(stringBuilder.Length - 4, 4);
			return stringBuilder.ToString();
		}

		private SQLiteCommand CreateParametrizedInsertCommand()
		{
			var commandText = "INSERT OR REPLACE INTO " + CacheTableName + " VALUES(:entityId, :requestAge, :bufferLength, :buffer)";
			return CreateCommand(commandText);
		}

		private static string EscapeSqlLiteral(object value)
		{
			// Doubles single quotes so a key such as it's becomes it''s inside the quoted SQL
			// literal.
			return Convert.ToString(value).Replace("'", "''");
		}
	}
}
