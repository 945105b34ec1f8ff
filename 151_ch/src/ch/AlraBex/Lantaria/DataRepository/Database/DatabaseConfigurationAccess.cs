/*
 * Hands out configuration readers and writers bound to one SQL Anywhere connection. Each is
 * created on the first request and reused after that. The explicit interface methods forward to
 * the public typed methods, so callers of the general interface still get the database-specific
 * objects. A construction failure is logged and wrapped in LantariaDataAccessLayerException.
 * Exceptions already of that type, or ones ExceptionHelper reports as unwrappable, propagate
 * unchanged.
 */
using System;
using System.Data;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class DatabaseConfigurationAccess : IDatabaseConfigurationAccess
    {
        // logger
        private static readonly Logger _logger = LoggerProvider.GetLogger("DatabaseConfigurationAccess");
        private DatabaseConfigurationReader _configurationReader;
        private DatabaseConfigurationWriter _configurationWriter;
        private readonly SAConnection _databaseConnection;

        internal DatabaseConfigurationAccess(IDbConnection databaseConnection)
        {
            // The `as` cast yields null when the connection is not an SAConnection, and that null
            // is what the reader and writer receive.
            _databaseConnection = databaseConnection as SAConnection;
        }

        #region IConfigurationAccess Members

        IConfigurationReader IConfigurationAccess.GetReader()
        {
            return GetReader();
        }

        public IDatabaseConfigurationReader GetReader()
        {
            try
            {
                // Only the first call constructs the reader, and every later call returns the same
                // instance, so any state it holds is shared by all callers of this object.
                if (_configurationReader == null)
                {
                    _configurationReader = new DatabaseConfigurationReader(_databaseConnection);
                }
                return _configurationReader;
            }
            catch (LantariaDataAccessLayerException ex)
            {
                // Rethrown as is, so an exception from a lower layer keeps its stack and is not
                // wrapped a second time.
                throw;
            }
            catch (Exception ex)
            {
                // Exceptions that ExceptionHelper marks as unwrappable bypass logging and
                // wrapping.
                if (ExceptionHelper.IsUnwrappable(ex))
                    throw;
                _logger.Error(ex);
                throw new LantariaDataAccessLayerException("Exception while trying to get the configuration reader", ex);
            }
        }

        IConfigurationWriter IConfigurationAccess.GetWriter()
        {
            return GetWriter();
        }

        public IDatabaseConfigurationWriter GetWriter()
        {
            try
            {
                // The writer is cached on the first call in the same way as the reader.
                if (_configurationWriter == null)
                {
                    _configurationWriter = new DatabaseConfigurationWriter(_databaseConnection);
                }
                return _configurationWriter;
            }
            catch (LantariaDataAccessLayerException ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionHelper.IsUnwrappable(ex))
                    throw;
                _logger.Error(ex);
                throw new LantariaDataAccessLayerException("Exception while trying to get the configuration writer", ex);
            }
        }

        /// <summary>
        /// Disposing does nothing, so the connection stays open and must be closed by whoever
        /// supplied it.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
