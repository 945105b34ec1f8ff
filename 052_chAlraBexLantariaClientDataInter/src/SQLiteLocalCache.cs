/*
 * Stores cached resource data in a SQLite file and hands it to the client through a cache that can
 * be switched off and takes a lock on every call. An abstract base owns the connection, builds the
 * connection string from the backend parameters and creates commands. A string-valued subclass
 * keeps rows keyed by resource id and server version in one table. A wrapper runs each storage
 * call under one lock object, which it shares with a timer-driven housekeeping object, so trimming
 * never overlaps another wrapper call. The culture-specific caches open the store and start
 * housekeeping when they are built, but they answer nothing until Enabled is set to true.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Text;
using System.Timers;

using ch.AlraBex.Lantaria.Client.DataInterfaces.CacheManagement;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Resource;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Cache.Backends;

#endregion

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    /// <summary>
    /// Holds the connection lifecycle and command creation shared by concrete stores, which supply
    /// the table name, the schema and the WHERE clauses built from keys.
    /// </summary>
    internal abstract class SQLiteLocalCacheBase<TKeyType, TData> : IPersistentCacheStore<TKeyType, TData>, IDisposable
    {
        #region Abstract Methods

        public abstract void Clear();

        public abstract bool ContainsKey(TKeyType key);

        public abstract TData GetValue(TKeyType key);

        public abstract bool TryGetValue(TKeyType key, out TData value);

        public abstract ICollection<TData> GetValue(ICollection<TKeyType> keys);

        public abstract void Add(TKeyType key, TData value);

        public abstract void Add(IEnumerable<KeyValuePair<TKeyType, TData>> keyValuePairs);

        public abstract bool Remove(TKeyType key);

        public abstract int RemoveOldest(int count);

        public abstract long GetElementCount();

        protected abstract void CreateDatabaseTable();

        #endregion

        #region Abstract Properties

        protected abstract string CacheTableName { get; }

        #endregion

        #region Methods

        protected abstract string BuildWhereClause(TKeyType key);

        protected abstract string BuildWhereClause(ICollection<TKeyType> keys);

        #endregion

        #region Constructors

        /// <summary>
        /// Only the parameter object is kept here; no connection exists until Open is called.
        /// </summary>
        protected SQLiteLocalCacheBase(LantariaDataCacheSystemSqLiteBackendParameter connectionParam)
        {
            if (connectionParam == null)
            {
                throw new ArgumentNullException("connectionParam");
            }

            m_connectionParam = connectionParam;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Reads false both before the first Open and after Close, because a closed connection
        /// reports a state other than Open.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return m_connection != null && m_connection.State.Equals(System.Data.ConnectionState.Open);
            }
        }

        /// <summary>
        /// Capacity in bytes is page size times maximum page count, and these settings only reach
        /// SQLite through the connection string built in Open.
        /// </summary>
        public int Capacity
        {
            get
            {
                return m_connectionParam.PageSize*m_connectionParam.MaximumPageCount;
            }

            set 
            {
                if( IsOpen )
                {
                    // The page count is fixed into the connection string when it is opened, so a
                    // change made now would have no effect until the next Open.
                    throw new InvalidOperationException("The database is open. Capacity cannot be changed.");
                }

                if( value == 0 )
                {
                    m_connectionParam.MaximumPageCount = 0;
                    return;
                }

                // Rounds up by always adding one page. With PageSize 4096, a value of 10000 gives
                // 2 + 1 = 3 pages, and Capacity then reads 12288. An exact 8192 also gives 3
                // pages.
                m_connectionParam.MaximumPageCount = (value/m_connectionParam.PageSize) + 1;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Calling it again while open does nothing. Otherwise a new connection is built, opened,
        /// and the table is made sure to exist before any command runs.
        /// </summary>
        public void Open()
        {
            if (IsOpen)
            {
                return;
            }
                
            m_connection = new SQLiteConnection(BuildConnectionString(m_connectionParam));
            
            m_connection.Open();

            // Must come after Open on the connection, since it issues a command over that
            // connection.
            CreateDatabaseTable();
        }

        /// <summary>
        /// The field keeps the disposed connection, but IsOpen then reads false, so a later Open
        /// builds a fresh one.
        /// </summary>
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


        #endregion

        #region Private Methods

        /// <summary>
        /// Maps the backend parameters onto the System.Data.SQLite connection string keys; the file
        /// path becomes the data source.
        /// </summary>
        private static string BuildConnectionString(LantariaDataCacheSystemSqLiteBackendParameter param)
        {
            var connectionStringBuilder = new SQLiteConnectionStringBuilder
            {
                DataSource = param.FilePath,
                MaxPageCount = param.MaximumPageCount,
                CacheSize = param.CacheSize,
                PageSize = param.PageSize
            };

            // A Password key is added only when one is given, so an unencrypted file is opened
            // without it.
            if (!string.IsNullOrEmpty(param.Password))
            {
                connectionStringBuilder.Password = param.Password;
            }

            return connectionStringBuilder.ConnectionString;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Like the CreateCommand overloads, this needs Open to have run first; before that the
        /// connection field is null.
        /// </summary>
        protected SQLiteTransaction BeginTransaction()
        {
            return m_connection.BeginTransaction();
        }

        protected SQLiteCommand CreateCommand(string commandText)
        {
            SQLiteCommand command = m_connection.CreateCommand();

            command.CommandText = commandText;
            command.CommandType = CommandType.Text;
            command.CommandTimeout = 300; // time out is in seconds

            return command;
        }

        /// <summary>
        /// Builds "SELECT expression FROM table WHERE clause". For example, "Data" with key id 42
        /// and version 7 gives "SELECT Data FROM StringCache WHERE (ResourceId = 42 AND Timestamp =
        /// 7)".
        /// </summary>
        protected SQLiteCommand CreateCommand(string expression, TKeyType key)
        {
            string commandText = "SELECT " + expression + " FROM " + CacheTableName + " WHERE " + BuildWhereClause(key);

            return CreateCommand(commandText);
        }

        protected SQLiteCommand CreateCommand(string expression, ICollection<TKeyType> keys)
        {
            string commandText = "SELECT " + expression + " FROM " + CacheTableName + " WHERE " + BuildWhereClause(keys);

            return CreateCommand(commandText);
        }

        #endregion

        #region Fields

        private SQLiteConnection m_connection;
        private readonly LantariaDataCacheSystemSqLiteBackendParameter m_connectionParam;

        #endregion
    }

    /// <summary>
    /// String store that keeps one row per resource id and server version in the StringCache table,
    /// adding the UTC time each row was written.
    /// </summary>
    internal class SQLiteLocalCacheOfTStringForTKeyILantariaResourceIdentifier : SQLiteLocalCacheBase<ILantariaVersionedResourceIdentifier, string>
    {
        #region Properties

        protected override string CacheTableName
        {
            get { return "StringCache"; }
        }

        #endregion

        #region Constructors

        public SQLiteLocalCacheOfTStringForTKeyILantariaResourceIdentifier(LantariaDataCacheSystemSqLiteBackendParameter connectionParam)
            : base(connectionParam)
        {
        }

        public SQLiteLocalCacheOfTStringForTKeyILantariaResourceIdentifier(string filePath, string password)
            : base(new LantariaDataCacheSystemSqLiteBackendParameter(filePath, password))
        {
        }

        public SQLiteLocalCacheOfTStringForTKeyILantariaResourceIdentifier(string filePath)
            : base(new LantariaDataCacheSystemSqLiteBackendParameter(filePath))
        {
        }

        #endregion

        #region Methods

        public override void Clear()
        {
            // The single-string overload runs the text as given, so this deletes every row while
            // the table itself remains.
            using (SQLiteCommand command = CreateCommand("DELETE FROM " + CacheTableName))
            {
                command.ExecuteNonQuery();
            }
        }

        public override bool ContainsKey(ILantariaVersionedResourceIdentifier key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            
            long result;
            
            // The EXISTS query always returns exactly one row with 1 or 0, which SQLite hands back
            // as a 64-bit integer, hence the cast to long.
            using (SQLiteCommand command = CreateCommand("SELECT CASE WHEN EXISTS(SELECT * FROM " + CacheTableName + " WHERE " + BuildWhereClause(key) + ") THEN 1 ELSE 0 END"))
            {
                try
                {
                    result = (long)command.ExecuteScalar();
                }
                catch
                {
                    // Any failure while running the query is reported as "not present" rather than
                    // thrown.
                    result = 0;
                }
            }

            return result != 0;
        }
        
        public override string GetValue(ILantariaVersionedResourceIdentifier key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }            

            string value = null;
            
            using (SQLiteCommand command = CreateCommand("Data", key))
            {
                using (SQLiteDataReader dataReader = command.ExecuteReader())
                {
                    // Only the first matching row is read. Add deletes an earlier row with the
                    // same id and version before inserting, so one row is expected.
                    dataReader.Read();

                    if (dataReader.HasRows)
                    {
                        // Returns null when no row matches, so a caller cannot tell a miss from a
                        // failure other than by an exception.
                        value = dataReader.GetString(0);
                    }
                }
            }

            return value;
        }
        
        public override bool TryGetValue(ILantariaVersionedResourceIdentifier key, out string value)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            // Same lookup as GetValue, but the miss case is reported as false with a null value
            // instead of a null result.
            using (SQLiteCommand command = CreateCommand("Data", key))
            {
                using (SQLiteDataReader dataReader = command.ExecuteReader())
                {
                    dataReader.Read();

                    if (dataReader.HasRows)
                    {
                        value = dataReader.GetString(0);
                        return true;
                    }
                }
            }

            value = null;
            return false;
        }

        public override ICollection<string> GetValue(ICollection<ILantariaVersionedResourceIdentifier> keys)
        {
            if (keys == null)
            {
                throw new ArgumentNullException("keys");
            }            

            // Rows come back in database order, not key order, and keys with no row are simply
            // absent. The list can therefore be shorter than keys and cannot be matched back to
            // them, since only Data is selected.
            var strings = new List<string>(keys.Count);

            using (SQLiteCommand command = CreateCommand("Data", keys))
            {
                using (SQLiteDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        strings.Add(dataReader.GetString(0));
                    }
                }
            }
            
            return strings;
        }

        public override void Add(ILantariaVersionedResourceIdentifier key, string value)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Every parameter is bound on a fresh command, and the write time is stamped in UTC
            // for this row alone.
            using (SQLiteCommand insertCommand = CreateParameterizedInsertCommand())
            {
                insertCommand.Parameters.Add(new SQLiteParameter("@ResourceId", key.ResourceId));
                insertCommand.Parameters.Add(new SQLiteParameter("@Timestamp", key.ServerVersion));
                insertCommand.Parameters.Add(new SQLiteParameter("@Data", value));
                insertCommand.Parameters.Add(new SQLiteParameter("@CachedTimestamp", DateTime.UtcNow));

                insertCommand.ExecuteNonQuery();
            }            
        }

        public override void Add(IEnumerable<KeyValuePair<ILantariaVersionedResourceIdentifier, string>> keyValuePairs)
        {
            if (keyValuePairs == null)
            {
                throw new ArgumentNullException("keyValuePairs");
            }
            
            // All pairs are inserted in one transaction. If any pair throws, for example a null
            // key, Commit is never reached and disposing the transaction rolls the whole batch
            // back.
            using (SQLiteTransaction transaction = BeginTransaction())
            {
                using (SQLiteCommand insertCommand = CreateParameterizedInsertCommand())
                {
                    insertCommand.Transaction = transaction;

                    // One command is prepared once and its four parameter objects are reused, with
                    // only their values swapped for each pair.
                    var resourceIdParam = new SQLiteParameter("@ResourceId");
                    var timestampParam = new SQLiteParameter("@Timestamp");
                    var dataParam = new SQLiteParameter("@Data");
                    var cachedTimestampParam = new SQLiteParameter("@CachedTimestamp");

                    insertCommand.Parameters.Add(resourceIdParam);
                    insertCommand.Parameters.Add(timestampParam);
                    insertCommand.Parameters.Add(dataParam);
                    insertCommand.Parameters.Add(cachedTimestampParam);

                    foreach (KeyValuePair<ILantariaVersionedResourceIdentifier, string> keyValuePair in keyValuePairs)
                    {                        
                        resourceIdParam.Value = keyValuePair.Key.ResourceId;
                        timestampParam.Value = keyValuePair.Key.ServerVersion;
                        dataParam.Value = keyValuePair.Value;
                        // Each row gets its own UtcNow, so rows in one batch can carry slightly
                        // different write times.
                        cachedTimestampParam.Value = DateTime.UtcNow;

                        insertCommand.ExecuteNonQuery();
                    }
                }

                transaction.Commit();
            }
        }

        public override bool Remove(ILantariaVersionedResourceIdentifier key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            // The affected row count is ignored, so a key with no row still returns true. Only an
            // exception while deleting yields false.
            var result = true;

            using (SQLiteCommand command = CreateCommand("DELETE FROM " + CacheTableName + " WHERE " + BuildWhereClause(key)))
            {
                try
                {
                    command.ExecuteNonQuery();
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
            long result;
            
            // COUNT always yields one 64-bit value, even for an empty table. A failure is reported
            // as zero.
            using (SQLiteCommand command = CreateCommand("SELECT COUNT(1) FROM " + CacheTableName))
            {
                try
                {
                    result = (long)command.ExecuteScalar();
                }
                catch
                {
                    result = 0;
                }
            }

            return result;
        }

        #endregion

        #region Private Methods

        private SQLiteCommand CreateParameterizedInsertCommand()
        {
            // INSERT OR REPLACE only replaces a row when a unique constraint conflicts, and the
            // table declares no key, so the row of a repeated resource id and version is deleted
            // first.
            string commandText = "DELETE FROM " + CacheTableName + " WHERE ResourceId = @ResourceId AND Timestamp = @Timestamp; INSERT OR REPLACE INTO " + CacheTableName + " (ResourceId, Timestamp, Data, CachedTimestamp) VALUES (@ResourceId, @Timestamp, @Data, @CachedTimestamp)";

            return CreateCommand(commandText);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Key values are written into the SQL text as their string forms. For example, id 42 and
        /// version 7 give "(ResourceId = 42 AND Timestamp = 7)".
        /// </summary>
        protected override string BuildWhereClause(ILantariaVersionedResourceIdentifier key)
        {
            return "(ResourceId = " + key.ResourceId + " AND Timestamp = " + key.ServerVersion + ")";
        }

        /// <summary>
        /// Matches a resource id across all of its versions; the string is inserted into the SQL
        /// text unchanged.
        /// </summary>
        protected string BuildWhereClause(string key)
        {
            return "(ResourceId = " + key + ")";
        }

        /// <summary>
        /// ORs one clause per key inside outer parentheses. For example, keys (1,5) and (2,6) give
        /// "((ResourceId = 1 AND Timestamp = 5) OR (ResourceId = 2 AND Timestamp = 6))".
        /// </summary>
        protected override string BuildWhereClause(ICollection<ILantariaVersionedResourceIdentifier> keys)
        {
            var resultQueryBuilder = new StringBuilder();

            resultQueryBuilder.Append("(");

            foreach (ILantariaVersionedResourceIdentifier key in keys)
            {
                resultQueryBuilder.AppendFormat("(ResourceId = {0} AND Timestamp = {1}) OR ", key.ResourceId, key.ServerVersion);
            }

            // With an empty collection the builder holds only "(", so this Remove gets start index
            // -3 and throws ArgumentOutOfRangeException.
            resultQueryBuilder.Remove(resultQueryBuilder.Length - 4, 4); // remove the last ' OR ' (4 characters) after the last query
            resultQueryBuilder.Append(")");
            
            return resultQueryBuilder.ToString();
        }

        protected override void CreateDatabaseTable()
        {
            // IF NOT EXISTS keeps existing rows when a file is reopened. No primary key or unique
            // constraint is declared.
            string commandText = "CREATE TABLE IF NOT EXISTS " + CacheTableName + " (ResourceId INTEGER NOT NULL, Timestamp INT64 NOT NULL, Data TEXT NOT NULL NOT NULL, CachedTimestamp INTEGER NOT NULL)";

            using (SQLiteCommand cacheSchemaCommand = CreateCommand(commandText))
            {
                cacheSchemaCommand.ExecuteNonQuery();
            }
        }

        #endregion
    }

    /// <summary>
    /// Serializes every storage call on m_syncObj, and lets derived caches and housekeeping lock
    /// the same object. It starts disabled: ContainsKey then reports false, both GetValue overloads
    /// throw, and Add calls are silently dropped. TryGetValue, Clear, Remove, RemoveOldest and
    /// GetElementCount still go to storage.
    /// </summary>
    internal class LocalCacheThreadSafeWrapper<TKeyType, TData> : ICache<TKeyType, TData>, IDisposable, ICacheCleaner
    {
        #region Constructors

        public LocalCacheThreadSafeWrapper(IPersistentCacheStore<TKeyType, TData> localStorage)
        {
            m_syncObj = new object();
            Initialize(localStorage);    
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens the store if it is not already open, so the store is usable as soon as the
        /// constructor returns, even though the cache stays disabled.
        /// </summary>
        private void Initialize(IPersistentCacheStore<TKeyType, TData> localStorage)
        {
            lock (m_syncObj)
            {
                m_enabled = false;
                m_storage = localStorage;

                if (!m_storage.IsOpen)
                {
                    m_storage.Open();
                }                
            }
        }
        #endregion

        #region Properties

        public bool Enabled
        {
            get
            {
                lock (m_syncObj)
                {
                    return m_enabled;
                }
            }

            set
            {
                lock (m_syncObj)
                {
                    m_enabled = value;
                }
            }
        }


        #endregion

        #region Methods

        public bool ContainsKey(TKeyType key)
        {
            lock (m_syncObj)
            {
                if (!m_enabled)
                {
                    return false;
                }

                return m_storage.ContainsKey(key);
            }
        }

        public TData GetValue(TKeyType key)
        {
            lock (m_syncObj)
            {
                if (!m_enabled)
                {
                    throw new InvalidOperationException("This cache is temporarily unavailable.");
                }

                return m_storage.GetValue(key);
            }
        }

        public bool TryGetValue(TKeyType key, out TData value)
        {
            lock (m_syncObj)
            {
                // No Enabled check here, so this lookup still reaches storage while the cache is
                // disabled.
                return m_storage.TryGetValue(key, out value);
            }
        }

        public ICollection<TData> GetValue(ICollection<TKeyType> keys)
        {
            lock (m_syncObj)
            {
                if (!m_enabled)
                {
                    throw new InvalidOperationException("This cache is temporarily unavailable.");
                }

                return m_storage.GetValue(keys);
            }
        }
        
        public void Add(TKeyType key, TData value)
        {
            lock (m_syncObj)
            {
                if (!m_enabled)
                {
                    return;
                }

                m_storage.Add(key, value);
            }
        }
        
        public void Add(List<KeyValuePair<TKeyType, TData>> keyValuePairs)
        {
            if (keyValuePairs == null)
            {
                throw new ArgumentNullException("keyValuePairs");
            }

            // An empty list returns before taking the lock, so no empty transaction is started in
            // storage.
            if (keyValuePairs.Count <= 0)
            {
                return;
            }
            lock (m_syncObj)
            {
                if (!m_enabled)
                {
                    return;
                }

                m_storage.Add(keyValuePairs);
            }
        }

        public void Clear()
        {
            lock (m_syncObj)
            {
                m_storage.Clear();
            }
        }

        public bool Remove(TKeyType key)
        {
            lock (m_syncObj)
            {
                return m_storage.Remove(key);
            }
        }

        public int RemoveOldest(int count)
        {
            lock (m_syncObj)
            {
                return m_storage.RemoveOldest(count);
            }
        }

        public long GetElementCount()
        {
            lock (m_syncObj)
            {
                return m_storage.GetElementCount();
            }
        }

        /// <summary>
        /// Turns the cache off before closing, so later calls behave as disabled rather than
        /// reaching a closed connection. The store's Close runs only if it is still open.
        /// </summary>
        public void Dispose()
        {
            lock (m_syncObj)
            {
                m_enabled = false;
                
                if (m_storage != null && m_storage.IsOpen)
                {
                    m_storage.Close();
                }
            }
        }
        #endregion

        #region Fields

        private IPersistentCacheStore<TKeyType, TData> m_storage;
        /// <summary>
        /// Protected so that subclasses and the HouseKeeping they create lock the very same object
        /// as the wrapper's own calls.
        /// </summary>
        protected object m_syncObj;
        protected bool m_enabled;

        #endregion
    }

    /// <summary>
    /// Periodically calls RemoveOldest on a cache with a fixed criteria value, under a lock
    /// supplied by the owner. That lets trimming serialize with the cache's other calls.
    /// </summary>
    internal class HouseKeeping
    {
        #region Constants

        /// <summary>
        /// Defaults: criteria 10 with a one-minute period. The criteria-only constructor uses a
        /// one-hour period instead.
        /// </summary>
        private const int DefaultMaxNumberOfEntries = 10;
        private const double DefaultExecutionPeriodInMs = 60000;
        private const double LongExecutionPeriodInMs = 3600000;

        #endregion

        #region Constructors

        public HouseKeeping(ICacheCleaner cache, object syncObject)
        {
            Initialize(cache, syncObject, DefaultMaxNumberOfEntries, DefaultExecutionPeriodInMs);
        }

        public HouseKeeping(ICacheCleaner cache, object syncObject, int criteria)
        {
            Initialize(cache, syncObject, criteria, LongExecutionPeriodInMs);
        }

        public HouseKeeping(ICacheCleaner cache, object syncObject, int criteria, double executionPeriod)
        {
            Initialize(cache, syncObject, criteria, executionPeriod);
        }

        private void Initialize(ICacheCleaner cache, object syncObject, int criteria, double executionPeriod)
        {
            m_criteria = criteria;
            m_cache = cache;
            m_sync = syncObject;

            // The System.Timers timer is created stopped and fires repeatedly once enabled.
            // Elapsed runs on a thread-pool thread, which is why TrimCache takes the shared lock.
            m_timer = new Timer
            {
                Enabled = false
            };

            m_timer.Elapsed += OnTimedEvent;
            m_timer.Interval = executionPeriod;
        }

        #endregion

        #region Properties

        public bool Enable
        {
            get { return m_timer.Enabled; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Trims once right away on the calling thread, then lets the timer repeat the trim every
        /// period.
        /// </summary>
        public void Start()
        {
            TrimCache(m_criteria);
            m_timer.Enabled = true;
        }

        public void Stop()
        {
            m_timer.Enabled = false;
        }

        private void TrimCache(int criteria)
        {
            // The wrapper's RemoveOldest locks the same object again; Monitor locks are reentrant
            // on one thread, so this does not deadlock.
            lock (m_sync)
            {
                m_cache.RemoveOldest(criteria);
            }
        }

        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            TrimCache(m_criteria);
        }

        #endregion

        #region Fields

        private ICacheCleaner m_cache;
        private object m_sync;
        private int m_criteria;
        private Timer m_timer;

        #endregion
    }

    /// <summary>
    /// Image cache for one culture that starts housekeeping on the wrapper's lock as soon as it is
    /// built.
    /// </summary>
    internal class SQLiteLocalLanguageImageCacheThreadSafe : LocalCacheThreadSafeWrapper<ILantariaVersionedResourceIdentifier, Image>, IImageResourceCache
    {
        #region Auto-properties

        public string CultureName { get; private set; }

        public bool HouseKeepingEnabled
        {
            get 
            {
                lock (m_syncObj)
                {
                    return m_houseKeeping.Enable;
                }
            }

            set
            {
                lock (m_syncObj)
                {
                    // Start trims immediately while m_syncObj is held; the reentrant lock in
                    // TrimCache lets that nested acquisition pass.
                    if (value)
                    {
                        m_houseKeeping.Start();
                    }
                    else
                    {
                        m_houseKeeping.Stop();
                    }
                }
            }
        }

        #endregion

        #region Fields

        private readonly HouseKeeping m_houseKeeping;

        #endregion

        #region Constructors

        public SQLiteLocalLanguageImageCacheThreadSafe(string cultureName, IPersistentCacheStore<ILantariaVersionedResourceIdentifier, Image> localStorage)
            : base(localStorage)
        {
            CultureName = cultureName;
            // Housekeeping must be assigned before HouseKeepingEnabled is set, because the setter
            // calls into it. Passing this means trims go through the wrapper's RemoveOldest, which
            // runs even while the cache is disabled.
            m_houseKeeping = new HouseKeeping(this, m_syncObj);
            HouseKeepingEnabled = true;

        }

        #endregion
    }

    /// <summary>
    /// Text cache for one culture, built the same way as the image cache but storing strings.
    /// </summary>
    internal class SQLiteLocalLanguageTextCacheThreadSafe : LocalCacheThreadSafeWrapper<ILantariaVersionedResourceIdentifier, string>, IStringResourceCache
    {
        #region Auto-properties

        public string CultureName { get; private set; }

        public bool HouseKeepingEnabled
        {
            get
            {
                lock (m_syncObj)
                {
                    return m_houseKeeping.Enable;
                }
            }

            set
            {
                lock (m_syncObj)
                {
                    if (value)
                    {
                        m_houseKeeping.Start();
                    }
                    else
                    {
                        m_houseKeeping.Stop();
                    }
                }
            }
        }
        #endregion
        
        #region Fields

        private readonly HouseKeeping m_houseKeeping;

        #endregion
        
        #region Constructors

        public SQLiteLocalLanguageTextCacheThreadSafe(string cultureName, IPersistentCacheStore<ILantariaVersionedResourceIdentifier, string> localStorage)
            : base(localStorage)
        {
            CultureName = cultureName;
            // Same order as the image cache: create housekeeping on the shared lock, then start
            // it, which immediately requests RemoveOldest with the default criteria of 10.
            m_houseKeeping = new HouseKeeping(this, m_syncObj);
            HouseKeepingEnabled = true;                 
        }
        #endregion
    }
}
