/*
 * Watches free database storage on a background thread and raises events when the free space or
 * the free ratio moves across a configured limit. The constructor runs an embedded SQL script on
 * the connection, takes a first reading through spGetStorageSpace and creates the thread, and
 * Start launches it. Each cycle copies the limits and the last reading under m_sync, reads new
 * values without the lock, and checks each limit against the old and new value. It then stores the
 * new reading, fires the events outside the lock and sleeps for the rest of CheckRate. The two
 * limit collections share m_sync with the properties, so callers can change limits while the
 * thread runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.IO;
using System.Threading;

using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria;
using System.Reflection;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    /// <summary>
    /// A lantaria system component providing an observer of the storage space.
    /// </summary>
    class StorageSpaceWatcher : IStorageSpaceWatcher
    {
        /// <summary>
        /// Validation hook that a limit collection runs before an item is added; it rejects the
        /// item by throwing.
        /// </summary>
        private delegate void _CollectionChecker<A>( A item );

        /// <summary>
        /// List of limits that validates each added item through the checker and guards every
        /// access with the owner's m_sync. ProcessWatching holds that same lock while it copies the
        /// limits, so a change never lands in the middle of a snapshot.
        /// </summary>
        private class _CollectionOfA<A> : ICollection<A>
        {
            private readonly List<A> m_list = new List<A>();
            private readonly _CollectionChecker<A> m_checker;
            private readonly StorageSpaceWatcher m_owner;

            public _CollectionOfA( StorageSpaceWatcher owner, _CollectionChecker<A> checker )
            {
                m_owner = owner;
                m_checker = checker;
            }

            public void Add( A item )
            {
                // The checker runs before the lock is taken; when it throws, the list is left
                // unchanged.
                m_checker( item );

                lock (m_owner.m_sync)
                {
                    m_list.Add( item );
                }
            }

            public void Clear()
            {
                lock (m_owner.m_sync)
                {
                    m_list.Clear();
                }
            }

            public bool Contains( A item )
            {
                lock (m_owner.m_sync)
                {
                    return m_list.Contains( item );
                }
            }

            public void CopyTo( A[] array, int arrayIndex )
            {
                lock (m_owner.m_sync)
                {
                    m_list.CopyTo( array, arrayIndex );
                }
            }

            #region implementation ICollection<A>
            public int Count
            {
                get
                {
                    lock (m_owner.m_sync)
                    {
                        return m_list.Count;
                    }
                }
            }

            bool ICollection<A>.IsReadOnly
            {
                get { return false; }
            }
            #endregion

            public bool Remove( A item )
            {
                lock (m_owner.m_sync)
                {
                    return m_list.Remove( item );
                }
            }

            public IEnumerator<A> GetEnumerator()
            {
                lock (m_owner.m_sync)
                {
                    return m_list.GetEnumerator();
                }
            }

            #region implementation IEnumerable
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                lock (m_owner.m_sync)
                {
                    return m_list.GetEnumerator();
                }
            }
            #endregion
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageSpaceWatcher"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public StorageSpaceWatcher( IDbConnection connection )
        {
            if (connection == null)
            {
                throw new ArgumentNullException( "connection" );
            }

            // Space limits are in MB and may be any value from zero up; a negative one such as -5
            // throws and is not added.
            m_spaceLimits = new _CollectionOfA<long>( this, delegate( long limit )
            {
                if (limit < 0)
                {
                    throw new ArgumentOutOfRangeException( "Space limit must be positive!" );
                }
            } );

            // Ratio limits are fractions of the storage: 0 and 1 themselves pass, while 1.5 or
            // -0.1 throws.
            m_ratioLimits = new _CollectionOfA<float>( this, delegate( float limit )
            {
                if (limit < 0f)
                {
                    throw new ArgumentOutOfRangeException( "Ratio level limit must be bigger than 0" );
                }
                if (limit > 1f)
                {
                    throw new ArgumentOutOfRangeException( "Ratio level limit must be smaller or equal than 1" );
                }
            } );

            m_connection = connection;

            // The setup script runs before the first read. The first reading is stored so that
            // FreeSpace and RatioFree hold real values, not their MaxValue defaults, before the
            // thread starts. A failure in either call escapes the constructor.
            SetupDatabase( m_connection );
            ReadValues( m_connection, out m_ratioFree, out m_freeSpace );

            // The thread is only created here; it runs ProcessWatching once Start is called.
            m_thread = new MonitoredThread( new ThreadStart( this.ProcessWatching ), "StorageSpaceWatcher", false );
        }

        #region implementation IScheduledProcessStep
        public void Start()
        {
            // Starts the watching loop, then builds one debug line listing all ratio limits
            // followed by all space limits.
            m_thread.Thread.Start();

            var builder = new StringBuilder();
            builder.Append("Watching storage for ");

            // The flag becomes true once an entry is written, so a separator goes before each
            // later entry, including the first space limit when ratio limits exist.
            var first = false;
            foreach (var r in m_ratioLimits)
            {
                if (first)
                {
                    builder.Append( ", " );
                }

                // P2 writes the ratio as a percentage with two decimals, so a limit of 0.25
                // appears as 25.00 with the culture's percent sign.
                builder.Append( r.ToString( "P2" ) );
                first = true;
            }
            foreach (var s in m_spaceLimits)
            {
                if (first)
                {
                    builder.Append( ", " );
                }

                builder.Append( s );
                builder.Append( "MB" );

                first = true;
            }

            _logger.Debug( builder.ToString() );
        }

        public void Dispose()
        {
            // Interrupt wakes the thread out of Thread.Sleep, Abort ends it if it is busy reading,
            // and Join waits until ProcessWatching has left its catch blocks. A thread that was
            // never started or has already stopped is left alone.
            if (m_thread != null && m_thread.Thread.IsAlive)
            {
                m_thread.Thread.Interrupt();
                m_thread.Thread.Abort();
                m_thread.Thread.Join();
            }

            _logger.Debug( "disposed" );
        }
        #endregion

        public long FreeSpace
        {
            get
            {
                lock (m_sync)
                {
                    return m_freeSpace;
                }
            }
        }

        public float RatioFree
        {
            get
            {
                lock (m_sync)
                {
                    return m_ratioFree;
                }
            }
        }

        public TimeSpan CheckRate
        {
            get
            {
                lock (m_sync)
                {
                    return m_checkRate;
                }
            }

            set
            {
                lock (m_sync)
                {
                    m_checkRate = value;
                }
            }
        }

        public event EventHandler FreeSpaceLimitPassed;

        public event EventHandler RatioFreeLimitPassed;

        public ICollection<long> FreeSpaceLimits
        {
            get
            {
                return m_spaceLimits;
            }
        }

        public ICollection<float> RatioFreeLimits
        {
            get
            {
                return m_ratioLimits;
            }
        }

        #region private functions
        /// <summary>
        /// Body of the watching thread. It loops until the thread is interrupted or aborted, or
        /// until any other exception ends it with an error log, after which no more readings are
        /// taken.
        /// </summary>
        private void ProcessWatching()
        {
            try
            {
                while (true)
                {
                    var now = LantariaEnvironment.Instance.Now;

                    float[] limits_ratio;
                    long[] limits_space;
                    float current_ratio;
                    long current_space;
                    // Limits and the previous reading are copied under the lock, so the slow
                    // database read below runs without holding m_sync and callers are not blocked
                    // meanwhile.
                    lock (m_sync)
                    {
                        limits_ratio = m_ratioLimits.ToArray();
                        limits_space = m_spaceLimits.ToArray();
                        current_ratio = m_ratioFree;
                        current_space = m_freeSpace;
                    }

                    float next_ratio;
                    long next_space;
                    ReadValues( m_connection, out next_ratio, out next_space );

                    var fireRatio = false;
                    var fireSpace = false;
                    // Limits are only checked when a handler is attached. The loop stops at the
                    // first crossed limit, so one cycle raises each event at most once, even when
                    // it passes several limits.
                    if (RatioFreeLimitPassed != null)
                    {
                        foreach (var l in limits_ratio)
                        {
                            // IsBetween gets the previous and the new ratio; for the first cycle,
                            // the previous value is the reading taken in the constructor.
                            if (l.IsBetween( current_ratio, next_ratio ))
                            {
                                fireRatio = true;
                                break;
                            }
                        }
                    }

                    if (FreeSpaceLimitPassed != null)
                    {
                        foreach (var l in limits_space)
                        {
                            if (l.IsBetween( current_space, next_space ))
                            {
                                fireSpace = true;
                                break;
                            }
                        }
                    }

                    TimeSpan delay;
                    lock (m_sync)
                    {
                        m_ratioFree = next_ratio;
                        m_freeSpace = next_space;
                        // The delay is CheckRate minus the time this cycle took. With the default
                        // 10 seconds and a 3 second read, the thread sleeps 7 seconds; when the
                        // read takes longer than CheckRate, the delay is negative and the next
                        // cycle starts at once.
                        delay = m_checkRate.Subtract( LantariaEnvironment.Instance.Now.Subtract( now ) );
                    }

                    // Events are raised after the new reading is stored and outside the lock.
                    // Handlers therefore see the new values through FreeSpace and RatioFree and
                    // can call back into this object without blocking.
                    if (fireRatio)
                    {
                        RatioFreeLimitPassed( this, EventArgs.Empty );

                        _logger.Debug( "fires RatioFreeLimitPassed ({0:P2})", next_ratio );
                    }

                    if (fireSpace)
                    {
                        FreeSpaceLimitPassed( this, EventArgs.Empty );

                        _logger.Debug( "fires FreeSpaceLimitPassed ({0} MB)", next_space );
                    }

                    if (delay.CompareTo( TimeSpan.Zero ) > 0)
                    {
                        Thread.Sleep( delay );
                    }
                }
            }
            catch (ThreadAbortException e)
            {
                // Interrupt and abort are the normal ways out of the loop, so they are only logged
                // at debug level.
                _logger.Debug( e );
            }
            catch (ThreadInterruptedException e)
            {
                _logger.Debug( e );
            }
            catch (Exception e)
            {
                _logger.Error( e );
            }
        }

        /// <summary>
        /// Reads the SQL script embedded in this assembly and executes it as one text command; the
        /// constructor runs it before the first ReadValues call.
        /// </summary>
        private static void SetupDatabase( IDbConnection connection )
        {
            using (IDbCommand cmd = connection.CreateCommand())
            {
                var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream( "ch.AlraBex.Lantaria.DataRepository.Database.Resources.AddStorageSpaceWatcherSupportProcedure.sql" );

                cmd.CommandType = CommandType.Text;

                using (var reader = new StreamReader( stream ))
                {
                    cmd.CommandText = reader.ReadToEnd();
                }

                cmd.ExecuteNonQuery();

                _logger.Debug( "database location is setup for storage watching" );
            }
        }

        /// <summary>
        /// Runs spGetStorageSpace and scans every row: the first column selects the kind of value
        /// and the second holds it. Code 1 gives free space, and code 2 gives a whole-number
        /// percentage that is divided by 100, so 37 becomes 0.37. Other codes are ignored, and when
        /// several rows carry the same code, the last one wins.
        /// </summary>
        private static void ReadValues( IDbConnection connection, out float percentage, out long space )
        {
            // A value the procedure does not return stays at MaxValue; it is logged as a warning
            // and passed to the caller unchanged.
            percentage = float.MaxValue;
            space = long.MaxValue;
            bool percentageRetrieved = false;
            bool spaceRetrieved = false;

            // read values from database
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "EXEC spGetStorageSpace";
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        switch (reader.GetInt32( 0 ))
                        {
                            case 1:
                                // The procedure returns megabytes, and they are kept as megabytes
                                // here. Example: 500 stays 500. The limits are noted as MB,
                                // so they are compared against a value in MB.
                                space = reader.GetInt64( 1 );
                                spaceRetrieved = true;
                                break;

                            case 2:
                                // The cast to float comes before the division; dividing the long
                                // first would turn 37 into 0.
                                percentage = (float)reader.GetInt64( 1 ) / 100;
                                percentageRetrieved = true;
                                break;
                        }
                    }
                }
            }

            // log it
            {
                if (percentageRetrieved)
                {
                    _logger.Debug( "storage free ({0:P2})", percentage );
                }
                else
                {
                    _logger.Warning( "storage percentage free could not be retrieved!" );
                }

                if (spaceRetrieved)
                {
                    _logger.Debug( "storage free ({0} MB)", space );
                }
                else
                {
                    _logger.Warning( "storage space free could not be retrieved!" );
                }
            }
        }
        #endregion

        #region private fields
        /// <summary>
        /// One logger shared by all watcher instances.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger( "StorageSpaceWatcher" );

        private readonly _CollectionOfA<long> m_spaceLimits; // in MB
        private readonly _CollectionOfA<float> m_ratioLimits;
        private readonly IDbConnection m_connection;

        /// <summary>
        /// Default interval between the starts of two readings. CheckRate can change it while the
        /// thread runs, and the new value applies from the next cycle.
        /// </summary>
        private TimeSpan m_checkRate = TimeSpan.FromSeconds( 10 );
        /// <summary>
        /// MaxValue until the constructor's first reading replaces it, and again whenever a reading
        /// lacks this value.
        /// </summary>
        private long m_freeSpace = long.MaxValue;
        private float m_ratioFree = float.MaxValue;
        /// <summary>
        /// Single lock for the readings, the check rate and both limit collections.
        /// </summary>
        private readonly Object m_sync = new object();
        private readonly MonitoredThread m_thread;
        #endregion
    };
}
