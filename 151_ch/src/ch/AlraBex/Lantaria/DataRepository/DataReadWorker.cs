/*
 * Runs one QueryBatchDataReader on a background MonitoredThread and pushes every item it yields
 * into a shared BlockingQueue. Start launches the thread. Run reads until the reader is exhausted
 * or the stopped flag is set, then closes the reader and copies its decimation information. Stop
 * sets the flag and waits for the thread, Abort only sets the flag, and Join only waits.
 * ExecutionState reports an error first, then stopped, and otherwise running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataRepository
{
	internal class DataReadWorker
	{
		#region ctor

		/// <summary>
		/// index is used only in the thread name.
		/// </summary>
		public DataReadWorker(QueryBatchDataReader<ILantariaDataItem> reader, BlockingQueue<ILantariaDataItem> queue, int index)
		{
			if(reader == null)
			{
				throw new ArgumentNullException (nameof(reader));
			}
			else if(queue == null)
			{
				throw new ArgumentNullException (nameof(queue));
			}

			this.m_queue = queue;
			this.m_queryReader = reader;
			this.m_thread = new MonitoredThread(
				this.Run,
				$"Sorted data read execution (index: {index})",
				false);

			// A new worker reports Stopped until Start is called.
			this.m_stopped = true;
			this.m_errorInThread = false;

			this.m_decimationInformationCollection = new List<DecimationInformation> ();
		}

		#endregion

		#region public properties/methods

		/// <summary>
		/// Returns the live list. It is filled only after Run has finished reading, so it is empty
		/// before then or when reading failed.
		/// </summary>
		public IEnumerable<DecimationInformation> GetDecimationInformation()
		{
			return this.m_decimationInformationCollection;
		}

		/// <summary>
		/// Start works once per worker, because the same Thread object is reused and a thread
		/// cannot be started twice.
		/// </summary>
		public void Start()
		{
			this.m_syncRoot.EnterWriteLock ();
			try
			{
				this.m_stopped = false;
				this.m_errorInThread = false;

				// The thread is made a background thread so that a read still in progress does not
				// keep the process alive on exit.
				this.m_thread.Thread.IsBackground = true;
				this.m_thread.Thread.Start ();
			}
			finally
			{
				this.m_syncRoot.ExitWriteLock ();
			}
		}

		public void Stop()
		{
			this.m_syncRoot.EnterWriteLock ();
			try
			{
				// The write lock stays held during Join. This does not deadlock, because Run reads
				// the volatile m_stopped field directly instead of through the locking Stopped
				// property.
				this.m_stopped = true;

				this.m_thread.Thread.Join ();
			}
			catch(Exception e)
			{
				_logger.Error (e);
			}
			finally
			{
				this.m_syncRoot.ExitWriteLock ();
			}
		}

		/// <summary>
		/// Signals the thread to stop without waiting; Run notices the flag at its next loop check.
		/// </summary>
		public void Abort()
		{
			this.m_syncRoot.EnterWriteLock ();
			try
			{
				this.m_stopped = true;
			}
			catch(Exception e)
			{
				_logger.Error (e);
			}
			finally
			{
				this.m_syncRoot.ExitWriteLock ();
			}
		}

		/// <summary>
		/// Waits for Run to finish without touching the stop flag, for example to let a worker
		/// drain its reader completely.
		/// </summary>
		public void Join()
		{
			try
			{
				this.m_thread.Thread.Join ();
			}
			catch(Exception e)
			{
				_logger.Error (e);
			}
		}

		#endregion

		#region Implementation

		private bool Stopped { get {
				this.m_syncRoot.EnterReadLock ();
				try
				{
					return this.m_stopped;
				}
				finally
				{
					this.m_syncRoot.ExitReadLock ();
				}
			} }

		/// <summary>
		/// An error takes precedence, because Run also sets m_stopped when it fails.
		/// </summary>
		public ML.Ipac.Serial.Services.WorkerThreadState ExecutionState { get {
				if (this.m_errorInThread) {
					return ML.Ipac.Serial.Services.WorkerThreadState.ErrorInThread;
				} else if (this.Stopped) {
					return ML.Ipac.Serial.Services.WorkerThreadState.Stoppped;
				} else {
					return ML.Ipac.Serial.Services.WorkerThreadState.Running;
				} } }

		#endregion

		#region internal methods

		private void Run()
		{
			try
			{
				// m_stopped is checked both before and after each Read. Read can take long, and a
				// stop requested in the meantime should drop the fetched row instead of enqueueing
				// it.
				while(!this.m_stopped &&
					this.m_queryReader.Read ())
				{
					if(this.m_stopped)
					{
						break;
					}

					this.m_queue.Enqueue (this.m_queryReader.Current);
				}

				// Decimation information is copied only after the loop. When the worker was
				// stopped early, it covers only the queries already finished.
				this.m_queryReader.Close ();
				this.m_decimationInformationCollection.Clear ();
				this.m_decimationInformationCollection.AddRange (this.m_queryReader.GetDecimationInformation ());
			}
			catch(Exception ex)
			{
				_logger.Error (ex, "Execution in thread aborted with error.");

				this.m_errorInThread = true;
			}
			finally
			{
				if(this.m_queryReader != null)
				{
					try
					{
						// Closing a second time does nothing, because
						// QueryBatchDataReader.CloseReader skips a reader that is already null.
						this.m_queryReader.Close ();
					}
					catch(Exception ex)
					{
						_logger.Error (
							ex,
							"Exception occured while disposing a reader.");
					}
				}

				// Marks the worker stopped on a normal end, a stop request or an error alike.
				this.m_stopped = true;
			}
		}

		#endregion

		#region private variables

		private readonly ReaderWriterLockSlim m_syncRoot = new ReaderWriterLockSlim (LockRecursionPolicy.SupportsRecursion);

		private readonly BlockingQueue<ILantariaDataItem> m_queue;

		private volatile bool m_stopped;
		private bool m_errorInThread;
		private readonly MonitoredThread m_thread;

		private readonly QueryBatchDataReader<ILantariaDataItem> m_queryReader;

		private readonly List<DecimationInformation> m_decimationInformationCollection;

		private static readonly Logger _logger = LoggerProvider.GetLogger (LoggerProvider.DatabaseRepository);

		#endregion

	} // class DataReadWorker
} // namespace ch.AlraBex.Lantaria.DataRepository
