using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Cache.Backends
{
	internal abstract class LantariaDataCacheSystemSqLiteBackend<TC, TV> : IPersistentCacheStore<TC, TV>
	{
		private SQLiteConnection m_connection;

		private readonly LantariaDataCacheSystemSqLiteBackendParameter m_connectionParam;

		protected abstract string CacheTableName { get; }

		public bool IsOpen
		{
			get
			{
				if (m_connection != null)
				{
					return m_connection.State == System.Data.ConnectionState.Open;
				}
				return false;
			}
		}

		public int Capacity
		{
			get
			{
				return m_connectionParam.PageSize * m_connectionParam.MaximumPageCount;
			}
			set
			{
				if (IsOpen)
				{
					throw new InvalidOperationException("The database is open. Capacity cannot be changed.");
				}
				if (value == 0)
				{
					m_connectionParam.MaximumPageCount = 0;
				}
				else
				{
					m_connectionParam.MaximumPageCount = value / m_connectionParam.PageSize + 1;
				}
			}
		}

		protected LantariaDataCacheSystemSqLiteBackend(LantariaDataCacheSystemSqLiteBackendParameter connectionParam)
		{
			if (connectionParam == null)
			{
				throw new ArgumentNullException("connectionParam");
			}
			m_connectionParam = connectionParam;
		}

		public abstract void Clear();

		public abstract void Add(IEnumerable<KeyValuePair<TC, TV>> keyValuePairs);

		public abstract int RemoveOldest(int count);

		public abstract long GetElementCount();

		protected abstract void CreateDatabaseTable();

		protected abstract string BuildWhereClause(TC key);

		protected abstract string BuildWhereClause(ICollection<TC> keys);

		public virtual bool ContainsKey(TC key)
		{
			using (SQLiteCommand sqLiteCommand = CreateCommand("SELECT COUNT(*) FROM " + CacheTableName + " WHERE " + BuildWhereClause(key)))
			{
				return (long)sqLiteCommand.ExecuteScalar() != 0L;
			}
		}

		public virtual TV GetValue(TC key)
		{
			TryGetValue(key, out var value);
			return value;
		}

		public virtual bool TryGetValue(TC key, out TV value)
		{
			using (SQLiteCommand sqLiteCommand = CreateCommand("SELECT buffer FROM " + CacheTableName + " ", key))
			{
				using (SQLiteDataReader sqLiteDataReader = sqLiteCommand.ExecuteReader())
				{
					if (sqLiteDataReader.Read())
					{
						value = Deserialize((byte[])sqLiteDataReader[0]);
						return true;
					}
				}
			}
			value = default(TV);
			return false;
		}

		public virtual ICollection<TV> GetValue(ICollection<TC> keys)
		{
			if (keys == null)
			{
				throw new ArgumentNullException("keys");
			}
			List<TV> list = new List<TV>(keys.Count);
			using (SQLiteCommand sqLiteCommand = CreateCommand("SELECT buffer FROM " + CacheTableName + " ", keys))
			{
				using (SQLiteDataReader sqLiteDataReader = sqLiteCommand.ExecuteReader())
				{
					while (sqLiteDataReader.Read())
					{
						list.Add(Deserialize((byte[])sqLiteDataReader[0]));
					}
				}
			}
			return list;
		}

		public virtual void Add(TC key, TV value)
		{
			Add(new KeyValuePair<TC, TV>[1]
			{
				new KeyValuePair<TC, TV>(key, value)
			});
		}

		public virtual bool Remove(TC key)
		{
			using (SQLiteCommand sqLiteCommand = CreateCommand("DELETE FROM " + CacheTableName + " WHERE " + BuildWhereClause(key)))
			{
				return sqLiteCommand.ExecuteNonQuery() > 0;
			}
		}

		public void Open()
		{
			if (!IsOpen)
			{
				m_connection = new SQLiteConnection(BuildConnectionString(m_connectionParam));
				m_connection.Open();
				CreateDatabaseTable();
			}
		}

		public void Close()
		{
			if (m_connection != null)
			{
				m_connection.Close();
				m_connection.Dispose();
			}
		}

		public virtual void Dispose()
		{
			Close();
		}

		protected SQLiteTransaction BeginTransaction()
		{
			return m_connection.BeginTransaction();
		}

		protected SQLiteCommand CreateCommand(string commandText)
		{
			SQLiteCommand sqLiteCommand = m_connection.CreateCommand();
			sqLiteCommand.CommandText = commandText;
			sqLiteCommand.CommandType = CommandType.Text;
			sqLiteCommand.CommandTimeout = 300;
			return sqLiteCommand;
		}

		protected SQLiteCommand CreateCommand(string commandText, TC key)
		{
			return CreateCommand(commandText + "WHERE " + BuildWhereClause(key));
		}

		protected SQLiteCommand CreateCommand(string commandText, ICollection<TC> keys)
		{
			return CreateCommand(commandText + BuildWhereClause(keys));
		}

		private static TV Deserialize(byte[] buffer)
		{
			using (MemoryStream serializationStream = new MemoryStream(buffer))
			{
				return (TV)new BinaryFormatter().Deserialize(serializationStream);
			}
		}

		private static string BuildConnectionString(LantariaDataCacheSystemSqLiteBackendParameter param)
		{
			SQLiteConnectionStringBuilder sqLiteConnectionStringBuilder = new SQLiteConnectionStringBuilder
			{
				DataSource = param.FilePath,
				MaxPageCount = param.MaximumPageCount,
				CacheSize = param.CacheSize,
				PageSize = param.PageSize
			};
			if (!string.IsNullOrEmpty(param.Password))
			{
				sqLiteConnectionStringBuilder.Password = param.Password;
			}
			return sqLiteConnectionStringBuilder.ConnectionString;
		}
	}
}
