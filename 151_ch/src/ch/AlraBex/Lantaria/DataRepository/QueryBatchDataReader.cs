/*
 * Streams parsed items out of a batch of queries that run one after another on one connection, so
 * the batch behaves like a single forward-only reader. The constructor executes the first query at
 * once. Each Read pulls rows from the current result set through that query's RowParser until one
 * parses. When a result set runs out, Read records decimation information for a
 * DataDecimationQuery, closes the reader and executes the next query. The underlying IDataReader
 * is guarded by a recursive reader-writer lock: Read holds the upgradeable lock while CloseReader
 * and ExecuteQuery take the write lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataRepository
{
	internal class QueryBatchDataReader<A> : IDisposable
		where A : class, ILantariaItem
	{
		#region ctor

		public QueryBatchDataReader(IDbConnection connection, QueryBatch queryBatch)
		{
			// An empty batch is rejected just like a null one, with ArgumentNullException.
			if(queryBatch == null ||
				queryBatch.Count == 0)
			{
				throw new ArgumentNullException (nameof(queryBatch));
			}
			this._connection = connection ?? throw new ArgumentNullException (nameof(connection));

			this._queries = queryBatch;

			this._queryIndex = 0;
			this._itemCounter = 0;
			this._decimationInfoCollection = new List<DecimationInformation> ();

			// The first query runs here, so construction can already fail with database errors.
			this.ExecuteQuery (this._connection);
		}

		#endregion

		#region public properties / methods

		/// <summary>
		/// Also true once all queries are consumed, because CloseReader sets the reader to null.
		/// </summary>
		public bool IsClosed { get {
				return this._reader == null || this._reader.IsClosed;
			} }

		/// <summary>
		/// Throws when closed. After Read returns false the reader is null, so Current is only
		/// usable after Read has returned true.
		/// </summary>
		public A Current { get {
				if(this.IsClosed)
				{
					throw new InvalidOperationException (Resources.READER_IS_CLOSED);
				}
				return this._current;
			} }

		public bool Read()
		{
			this._readerLock.EnterReadLock ();
			var l_ReaderClosed = false;
			try
			{
				// Only a reader that exists but is closed is an error. A null reader means the
				// batch is finished, and Read then returns false again.
				if(this._reader != null &&
					IsClosed)
				{
					l_ReaderClosed = true;
				}
			}
			finally
			{
				this._readerLock.ExitReadLock ();
			}

			if(l_ReaderClosed)
			{
				throw new InvalidOperationException (
					$"{nameof(QueryBatchDataReader<A>.Read)} was called although the reader is closed.");
			}

			this._current = default(A);
			try
			{
				while(this._queryIndex < this._queries.Count)
				{
					this._readerLock.EnterUpgradeableReadLock ();
					try
					{
						if(this._reader != null)
						{
							// Rows that fail with FormatException are logged and skipped, so one
							// Read can consume several rows. _itemCounter counts only the rows
							// that parsed.
							while(this._current == null &&
								!this._reader.IsClosed &&
								this._reader.Read ())
							{
								try
								{
									this._current = this._queries [this._queryIndex].RowParser.ParseRow<A> (this._reader);

									this._itemCounter++;
								}
								catch(FormatException ex)
								{
									this._logger.Error (
										ex,
										"Exception occurred while reading data row.");
								}
							}
						}

						// An item was found, so Read returns with the reader still on this query;
						// the next Read continues from the following row.
						if(this._reader != null &&
							this._current != null)
						{
							return true;
						}

						// A decimation query returns a second result set whose first row holds the
						// undecimated count. For example, 500 parsed rows and a count of 20000
						// give DecimationInformation(id, 500, 20000, false).
						if(this._queries [this._queryIndex] is DataDecimationQuery l_DataDecimationQuery)
						{
							if(this._reader != null &&
								this._reader.NextResult ())
							{
								if(this.TryReadUndecimatedCount (out int i_UndecimatedCount))
								{
									this._decimationInfoCollection.Add (
										new DecimationInformation (
											l_DataDecimationQuery.DataEntityIdentifier,
											this._itemCounter,
											i_UndecimatedCount,
											maximumNumberOfItemsReached: false));
								}
							}
						}

						// Reset after every query, so counts never carry over into the next
						// query.
						this._itemCounter = 0;

						// Closing the reader and executing the next query need the write lock,
						// which the upgradeable read lock held here is allowed to take.
						this.CloseReader ();

						this._queryIndex++;

						// A non-query command opens no reader, so the next loop pass finds _reader
						// null and moves straight on to the following query.
						this.ExecuteQuery (this._connection);
					}
					finally
					{
						this._readerLock.ExitUpgradeableReadLock ();
					}
				}

				return false;
			}
			catch(Exception ex)
			{
				// Any failure closes the current reader before the exception leaves. Errors that
				// are neither unwrappable nor data access exceptions are wrapped with
				// READ_DATA_EXECUTION_FAILED.
				this.CloseReader ();

				if(ExceptionHelper.IsUnwrappable (ex) ||
					ex is LantariaDataAccessLayerException)
				{
					throw;
				}

				throw new LantariaDataAccessLayerException (
					Resources.READ_DATA_EXECUTION_FAILED,
					ex);
			}
		}

		/// <summary>
		/// Calling this again after the reader is null does nothing. Close failures other than
		/// unwrappable or data access exceptions are logged and wrapped.
		/// </summary>
		public void Close()
		{
			try
			{
				this.CloseReader ();
			}
			catch(LantariaDataAccessLayerException)
			{
				throw;
			}
			catch(Exception ex)
			{
				if(ExceptionHelper.IsUnwrappable (ex))
				{
					throw;
				}

				this._logger.Error (ex);

				throw new LantariaDataAccessLayerException (
					Resources.ERROR_CLOSE_DATAREADER,
					ex);
			}
		}

		/// <summary>
		/// Returns the live list, which grows as Read finishes each decimation query.
		/// </summary>
		public IEnumerable<DecimationInformation> GetDecimationInformation() => this._decimationInfoCollection;

		#endregion

		#region IDisposable members

		/// <summary>
		/// Closes the reader.
		/// </summary>
		public void Dispose() => this.Close ();

		#endregion

		#region private methods

		/// <summary>
		/// Reads the next row of the current result set. It returns false with -1 when there is no
		/// row, no column, or a DBNull in column 0.
		/// </summary>
		private bool TryReadUndecimatedCount(out int undecimatedCount)
		{
			undecimatedCount = -1;

			if(this._reader != null &&
				!this._reader.IsClosed &&
				this._reader.Read ())
			{
				if(this._reader.FieldCount == 0 ||
					this._reader.IsDBNull (0))
				{
					return false;
				}

				undecimatedCount = this._reader.GetInt32 (0);

				return true;
			}

			return false;
		}

		private void ExecuteQuery(IDbConnection connection)
		{
			// There is nothing left to run once the index is past the last query.
			if(this._queryIndex > (this._queries.Count - 1))
			{
				return;
			}

			var l_Query = this._queries [this._queryIndex];

			using(var l_DbCommand = connection.CreateCommand ())
			{
				// CommandTimeout is in seconds, so each query may run for up to ten minutes.
				l_DbCommand.CommandTimeout = QueryBatchDataReader<A>.COMMAND_TIMEOUT;
				l_DbCommand.CommandType = l_Query.CommandType;
				l_DbCommand.CommandText = l_Query.CommandText;

				foreach(var i_ParameterInformation in l_Query.CreateParameters (l_DbCommand))
				{
					l_DbCommand.Parameters.Add (i_ParameterInformation);
				}

				var l_PrintedSqlStatement = l_Query.CommandText;
				// Long statements are shortened for the log: above 100 characters, only the first
				// 50 and the last 45 are kept. For example, a 300-character statement logs as 100
				// characters, including the " ... " marker.
				if(l_PrintedSqlStatement.Length > 100)
				{
					l_PrintedSqlStatement =
						l_PrintedSqlStatement.Substring (0, 50) +
						" ... " +
						l_PrintedSqlStatement.Substring (l_PrintedSqlStatement.Length - 45, 45);
				}
				this._logger.Debug ("Going to execute command: {0}", l_PrintedSqlStatement);

				if(l_Query.IsNonQuery)
				{
					_ = DatabaseAccessUtilities.ExecuteNonQueryCommand (l_DbCommand);
				}
				else
				{
					// Only the assignment is under the write lock. The command is disposed at the
					// end of the using block, while the returned reader stays in _reader.
					this._readerLock.EnterWriteLock ();
					try
					{
						this._reader =
						DatabaseAccessUtilities.ExecuteReader (l_DbCommand);
					}
					finally
					{
						this._readerLock.ExitWriteLock ();
					}
				}

				this._logger.Debug ("Command executed: {0}", l_PrintedSqlStatement);
			}
		}

		private void CloseReader()
		{
			this._readerLock.EnterWriteLock ();
			try
			{
				if(this._reader != null)
				{
					// Closing, disposing and clearing the field together make repeated calls do
					// nothing.
					this._reader.Close ();
					this._reader.Dispose ();
					this._reader = null;
				}
			}
			finally
			{
				this._readerLock.ExitWriteLock ();
			}
		}

		#endregion

		#region private variables

		private const int COMMAND_TIMEOUT = 600;

		private readonly ReaderWriterLockSlim _readerLock = new ReaderWriterLockSlim (LockRecursionPolicy.SupportsRecursion);

		private readonly IDbConnection _connection;
		private readonly QueryBatch _queries;

		private int _queryIndex;

		private IDataReader _reader;

		private readonly List<DecimationInformation> _decimationInfoCollection;
		private int _itemCounter;

		private A _current;

		private readonly Logger _logger = LoggerProvider.GetLogger (LoggerProvider.DatabaseRepository);

		#endregion

	} // class QueryBatchDataReader
} // namespace ch.AlraBex.Lantaria.DataRepository
