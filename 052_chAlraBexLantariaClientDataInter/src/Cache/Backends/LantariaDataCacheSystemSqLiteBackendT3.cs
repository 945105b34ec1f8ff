/*
 * Caches images in a SQLite table keyed by resource id and server version. Each image is
 * serialized with BinaryFormatter into a BLOB stored beside its byte length and the UTC time of
 * the write. Reads fetch the length and BLOB, copy exactly that many bytes and deserialize them
 * back into an Image. ContainsKey and Remove build their WHERE text through BuildWhereClause,
 * while the other lookups pass the key or keys to an inherited CreateCommand overload. Writes use
 * a parameterized INSERT OR REPLACE, one row at a time or in a single transaction for a batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Resource;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Cache.Backends
{
	internal class LantariaDataCacheSystemSqLiteBackendT3 : LantariaDataCacheSystemSqLiteBackend<ILantariaVersionedResourceIdentifier, Image>
	{
		protected override string CacheTableName
		{
			get
			{
				return "ResourcesCacheTable";
			}
		}

		public LantariaDataCacheSystemSqLiteBackendT3(LantariaDataCacheSystemSqLiteBackendParameter connectionParam) : base(connectionParam)
		{
		}

		public LantariaDataCacheSystemSqLiteBackendT3(string filePath, string password) : base(new LantariaDataCacheSystemSqLiteBackendParameter(filePath, password))
		{
		}

		public LantariaDataCacheSystemSqLiteBackendT3(string filePath) : base(new LantariaDataCacheSystemSqLiteBackendParameter(filePath))
		{
		}

		public override void Clear()
		{
			using (var sqLiteCommand = CreateCommand("DELETE FROM " + CacheTableName))
			{
				sqLiteCommand.ExecuteNonQuery();
			}
		}

		public override bool ContainsKey(ILantariaVersionedResourceIdentifier key)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
			long value;
			// The key is embedded as SQL text; an exception during the count is read as zero, so
			// the key is reported absent.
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

		public override Image GetValue(ILantariaVersionedResourceIdentifier key)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
			Image image = null;
			using (var sqLiteCommand = CreateCommand("SELECT BUFFER_LENGTH, BUFFER FROM " + CacheTableName + " ", key))
			{
				using (var sqLiteDataReader = sqLiteCommand.ExecuteReader())
				{
					// Read is called once; HasRows tells whether the query matched anything, and
					// only the first matching row is used.
					sqLiteDataReader.Read();
					if (sqLiteDataReader.HasRows)
					{
						// BUFFER_LENGTH gives how many bytes to copy, since the stored BLOB may
						// hold trailing bytes from the stream's internal buffer.
						var @int = sqLiteDataReader.GetInt32(0);
						var array = new byte[@int];
						sqLiteDataReader.GetBytes(1, 0L, array, 0, @int);
						var memoryStream = new MemoryStream(array);
						image = new BinaryFormatter().Deserialize(memoryStream) as Image;
						memoryStream.Close();
					}
				}
			}
			// Null when no row matched or the stored object is not an Image.
			return image;
		}

		public override bool TryGetValue(ILantariaVersionedResourceIdentifier key, out Image value)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
			using (var sqLiteCommand = CreateCommand("SELECT BUFFER_LENGTH, BUFFER FROM " + CacheTableName + " ", key))
			{
				using (var sqLiteDataReader = sqLiteCommand.ExecuteReader())
				{
					// Same read as GetValue, but a missing row yields false and a null out value;
					// a found row whose object is not an Image still returns true with a null
					// value.
					sqLiteDataReader.Read();
					if (sqLiteDataReader.HasRows)
					{
						var @int = sqLiteDataReader.GetInt32(0);
						var array = new byte[@int];
						sqLiteDataReader.GetBytes(1, 0L, array, 0, @int);
						var memoryStream = new MemoryStream(array);
						value = (new BinaryFormatter().Deserialize(memoryStream) as Image);
						memoryStream.Close();
						return true;
					}
					value = null;
					return false;
				}
			}
		}

		public override ICollection<Image> GetValue(ICollection<ILantariaVersionedResourceIdentifier> keys)
		{
			if (keys == null)
			{
				throw new ArgumentNullException("keys");
			}
			var list = new List<Image>(keys.Count);
			// Rows arrive in database order and missing keys are skipped, so the result need not
			// line up with keys.
			using (var sqLiteCommand = CreateCommand("SELECT BUFFER_LENGTH, BUFFER FROM " + CacheTableName + " ", keys))
			{
				using (var sqLiteDataReader = sqLiteCommand.ExecuteReader())
				{
					while (sqLiteDataReader.Read())
					{
						var @int = sqLiteDataReader.GetInt32(0);
						var array = new byte[@int];
						sqLiteDataReader.GetBytes(1, 0L, array, 0, @int);
						var memoryStream = new MemoryStream(array);
						list.Add(new BinaryFormatter().Deserialize(memoryStream) as Image);
						memoryStream.Close();
					}
				}
			}
			return list;
		}

		public override void Add(ILantariaVersionedResourceIdentifier key, Image value)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			var memoryStream = new MemoryStream();
			new BinaryFormatter().Serialize(memoryStream, value);
			using (var sqliteCommand = CreateParameterizedInsertCommand())
			{
				// Bound by name to the placeholders in CreateParameterizedInsertCommand, whose
				// VALUES list follows the table's column order.
				sqliteCommand.Parameters.Add(new SQLiteParameter("RESOURCE_ID", key.ResourceId));
				sqliteCommand.Parameters.Add(new SQLiteParameter("SERVER_VERSION", key.ServerVersion));
				sqliteCommand.Parameters.Add(new SQLiteParameter("BUFFER_LENGTH", memoryStream.Length));
				sqliteCommand.Parameters.Add(new SQLiteParameter("BUFFER", memoryStream.GetBuffer()));
				// This table stores a UTC DateTime as the request time, unlike the tick values
				// written by the other backends.
				sqliteCommand.Parameters.Add(new SQLiteParameter("REQUEST_AGE", DateTime.UtcNow));
				sqliteCommand.ExecuteNonQuery();
			}
			memoryStream.Close();
		}

		public override void Add(IEnumerable<KeyValuePair<ILantariaVersionedResourceIdentifier, Image>> keyValuePairs)
		{
			if (keyValuePairs == null)
			{
				throw new ArgumentNullException("keyValuePairs");
			}
			// One transaction covers the batch; an exception before Commit leaves none of the rows
			// written.
			using (var sqliteTransaction = BeginTransaction())
			{
				using (var sqliteCommand = CreateParameterizedInsertCommand())
				{
					sqliteCommand.Transaction = sqliteTransaction;
					var binaryFormatter = new BinaryFormatter();
					var memoryStream = new MemoryStream();
					var value = new SQLiteParameter("RESOURCE_ID");
					var value2 = new SQLiteParameter("SERVER_VERSION");
					var value3 = new SQLiteParameter("BUFFER_LENGTH");
					var value4 = new SQLiteParameter("BUFFER");
					var value5 = new SQLiteParameter("REQUEST_AGE");
					sqliteCommand.Parameters.Add(value);
					sqliteCommand.Parameters.Add(value2);
					sqliteCommand.Parameters.Add(value3);
					sqliteCommand.Parameters.Add(value4);
					sqliteCommand.Parameters.Add(value5);
					foreach (var keyValuePair in keyValuePairs)
					{
						// The shared stream is truncated so each image is serialized from offset
						// zero and Length reflects only that image.
						memoryStream.SetLength(0);
						binaryFormatter.Serialize(memoryStream, keyValuePair.Value);
						value.Value = keyValuePair.Key.ResourceId;
						value2.Value = keyValuePair.Key.ServerVersion;
						value3.Value = memoryStream.Length;
						value4.Value = memoryStream.GetBuffer();
						value5.Value = DateTime.UtcNow;
						sqliteCommand.ExecuteNonQuery();
					}
					memoryStream.Close();
				}
				sqliteTransaction.Commit();
			}
		}

		public override bool Remove(ILantariaVersionedResourceIdentifier key)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
			// False only when the delete throws; deleting a key that has no row still returns
			// true.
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

		public override int RemoveOldest(int days)
		{
			return 0;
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

		private SQLiteCommand CreateParameterizedInsertCommand()
		{
			var commandText = "INSERT OR REPLACE INTO " + CacheTableName + " VALUES(:RESOURCE_ID, :SERVER_VERSION, :BUFFER_LENGTH, :BUFFER,:REQUEST_AGE)";
			return CreateCommand(commandText);
		}

		protected override string BuildWhereClause(ILantariaVersionedResourceIdentifier key)
		{
			// The resource id is quoted with quotes doubled and the version is appended as a bare
			// number, e.g. RESOURCE_ID='r1' AND SERVER_VERSION=4.
			return "RESOURCE_ID='" + EscapeSqlLiteral(key.ResourceId) + "' AND SERVER_VERSION=" + key.ServerVersion + "";
		}

		protected override string BuildWhereClause(ICollection<ILantariaVersionedResourceIdentifier> keys)
		{
			var stringBuilder = new StringBuilder();
			stringBuilder.Append("WHERE ");
			foreach (var lantariaVersionedResourceIdentifier in keys)
			{
				// No parentheses are needed because AND binds tighter than OR: keys (a,1) and
				// (b,2) give WHERE RESOURCE_ID='a' AND SERVER_VERSION=1 OR RESOURCE_ID='b' AND
				// SERVER_VERSION=2 once the trailing ' OR ' is removed.
				stringBuilder.AppendFormat("RESOURCE_ID='{0}' AND SERVER_VERSION={1} OR ", EscapeSqlLiteral(lantariaVersionedResourceIdentifier.ResourceId), lantariaVersionedResourceIdentifier.ServerVersion);
			}
			stringBuilder.Remove(stringBuilder.Length - 4, 4);
			return stringBuilder.ToString();
		}

		protected override void CreateDatabaseTable()
		{
			// Resource id and server version form the primary key, so INSERT OR REPLACE overwrites
			// the image stored for the same pair.
			CreateCommand("CREATE TABLE IF NOT EXISTS " + CacheTableName + " (RESOURCE_ID CHARACTER(36), SERVER_VERSION INTEGER,  BUFFER_LENGTH INTEGER, BUFFER BLOB,REQUEST_AGE DATETIME, PRIMARY KEY(RESOURCE_ID, SERVER_VERSION))").ExecuteNonQuery();
		}

		private static string EscapeSqlLiteral(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}
	}
}
