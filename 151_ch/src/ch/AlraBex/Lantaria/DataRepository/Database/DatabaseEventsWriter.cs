/*
 * Routes insert, update and delete requests for event items to a handler chosen by the item's
 * event type. The handler for each type is built once on an SQL Anywhere connection. Successful
 * inserts and updates also increment per-second performance counters. Every failure is logged and
 * turned into one of two errors: a NotSupportedException when no handler exists, or a data-access
 * exception. Data-access exceptions and unwrappable exceptions are let through unchanged. Dispose
 * closes every handler and releases both counters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class DatabaseEventsWriter : IEventsWriter
    {
        private static readonly Lantaria.Logger _logger = Lantaria.LoggerProvider.GetLogger(StringTable.Get(44584));

        /// <summary>
        /// Holds exactly three entries: Alarm, SystemGenerated and UserGenerated. An item of any
        /// other type fails with NotSupportedException.
        /// </summary>
        private readonly Dictionary<LantariaEventType, Event> m_eventWriters;
        private readonly IPerformanceCounter m_eventInsertedPerSecond;
        private readonly IPerformanceCounter m_eventUpdatedPerSecond;

        internal DatabaseEventsWriter(IDbConnection dbConnection)
        {
            if (dbConnection == null)
            {
                throw new ArgumentNullException(StringTable.Get(45015));
            }

            // The direct cast means a connection that is not an SAConnection fails here with
            // InvalidCastException, before any handler or counter is created.
            var saConnection = (SAConnection) dbConnection;

            m_eventWriters = new Dictionary<LantariaEventType, Event>
                           {
                            {LantariaEventType.Alarm, new EventBulkInsert(saConnection)},
                            {LantariaEventType.SystemGenerated, new EventUpdateQuery_Database(saConnection)},
                            {LantariaEventType.UserGenerated, new UserEventsTableAccess(saConnection)}
                           };

            // Both counters are created against the same shared instance name. Only Insert and
            // Update increment them.
            m_eventInsertedPerSecond = DataAccessPerformance.CounterCreator.CreateCounterInstance(StringTable.Get(45026),
                                              DataAccessPerformance.CounterInstanceName, null, null, null, null, null);

            m_eventUpdatedPerSecond = DataAccessPerformance.CounterCreator.CreateCounterInstance(StringTable.Get(45046),
                                             DataAccessPerformance.CounterInstanceName, null, null, null, null, null);
        }

        public void Insert(ILantariaEventItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(StringTable.Get(44939));
            }

            try
            {
                // The counter is incremented only after the handler returns, so inserts that fail
                // are not counted.
                m_eventWriters[item.Type].Insert(item);
                m_eventInsertedPerSecond.Increment();
            }
            catch (KeyNotFoundException ex)
            {
                _logger.Error(ex);
                throw new NotSupportedException();
            }
            catch (LantariaDataAccessLayerException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }

                _logger.Error(ex);

                throw new LantariaDataAccessLayerException(StringTable.Get(44942), ex);
            }
        }

        public void Update(ILantariaEventItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(StringTable.Get(44988));
            }

            try
            {
                // The update counter is incremented only after the handler returns. It follows the
                // same error mapping as Insert.
                m_eventWriters[item.Type].Update(item);
                m_eventUpdatedPerSecond.Increment();
            }
            catch (KeyNotFoundException ex)
            {
                _logger.Error(ex);
                throw new NotSupportedException();
            }
            catch (LantariaDataAccessLayerException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }

                _logger.Error(ex);

                throw new LantariaDataAccessLayerException(StringTable.Get(44615), ex);
            }
        }

        public void Delete(ILantariaEventItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(StringTable.Get(44662));
            }

            try
            {
                // Only the item's Identifier is passed to the handler, and deletes are not
                // counted.
                m_eventWriters[item.Type].Delete(item.Identifier);
            }
            catch (KeyNotFoundException ex)
            {
                _logger.Error(ex);
                throw new NotSupportedException();
            }
            catch (LantariaDataAccessLayerException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }

                _logger.Error(ex);

                throw new LantariaDataAccessLayerException(StringTable.Get(44665), ex);
            }
        }

        public void Dispose()
        {
            try
            {
                // Errors from closing are logged and not rethrown, so Dispose does not fail
                // because a handler failed to close.
                foreach (Event writer in m_eventWriters.Values)
                {
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            // The counters are released after the close attempt, whether or not closing succeeded.
            if ((m_eventInsertedPerSecond != null))
            {
                m_eventInsertedPerSecond.Dispose();
            }

            if ((m_eventUpdatedPerSecond != null))
            {
                m_eventUpdatedPerSecond.Dispose();
            }
        }
    }
}
