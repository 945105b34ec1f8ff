/*
 * Stores and reads single named settings as string rows in a GeneralInformation key/value table,
 * using the connection given to the constructor. The settings are the time zone, the last known
 * server time and a configuration identifier. Each getter goes through TryGet, which returns false
 * on a missing row or on any read error. Each setter goes through Set, which first asks KeyExists
 * and then runs either an update or an insert on a new command. Values become strings on the way
 * in and are parsed back on the way out, and the configuration identifier is also cached in a
 * field.
 */
using System;
using System.Data;
using System.Globalization;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class DatabaseGeneralInformationsAccess : IDatabaseGeneralInformationsAccess
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("DatabaseGeneralInformationsAccess");

        /// <summary>
        /// Key names of the rows in the GeneralInformation table; reads and writes must use the
        /// same string, so renaming a constant leaves rows already stored under the old key unread.
        /// </summary>
        private const String LAST_KNOWN_SERVER_TIME = "LastKnownServerTime";
        private const String TIMEZONE_KEY = "CurrentTimeZone";
        private const String CONFIGURATION_IDENTIFIER = "ConfigurationIdentifier";
        private readonly IDbConnection _connection;
        /// <summary>
        /// Cache for ConfigurationIdentifier; it stays null until the getter or setter first runs,
        /// and after that the getter no longer queries the database.
        /// </summary>
        private LantariaConfigurationIdentifier _configurationIdentifier;

        public GeneralInformationTableDefinition TableDefinition => GeneralInformationTableDefinition.Instance;

        public TimeZoneInfo CurrentTimeZone
        {
            get
            {
                String value;
                // A missing or unreadable row gives null rather than an exception; a stored string
                // is turned back into a TimeZoneInfo with FromSerializedString, the inverse of
                // what SetCurrentTimeZone writes.
                return !TryGet(TIMEZONE_KEY, out value) ? null : TimeZoneInfo.FromSerializedString(value);
            }
            set => SetCurrentTimeZone(value);
        }

        public DateTime LastKnownServerTime
        {
            get
            {
                String value;
                if (!TryGet(LAST_KNOWN_SERVER_TIME, out value))
                {
                    // With no stored row, or a failed read, the result is default(DateTime), that
                    // is DateTime.MinValue.
                    return default(DateTime);
                }

                // The string was written by SetLastKnownServerTime in the invariant culture's
                // general format, which carries no offset, so Parse returns a value of Unspecified
                // kind. Rebuilding it from its ticks marks it as UTC without shifting the clock
                // time. That format has no fractions of a second, so a round trip keeps only whole
                // seconds.
                var time = DateTime.Parse(value, CultureInfo.InvariantCulture);
                return new DateTime(time.Ticks, DateTimeKind.Utc);
            }
            set => SetLastKnownServerTime(value);
        }

        public LantariaConfigurationIdentifier ConfigurationIdentifier
        {
            get
            {
                // Loaded on first access. If no row exists, or the stored text is not a valid
                // Guid, a new Guid is generated and written back with Set. The first read can
                // therefore insert a row, and later reads find that stored identifier.
                if (_configurationIdentifier == null)
                {
                    String value;
                    Guid id;
                    if (TryGet(CONFIGURATION_IDENTIFIER, out value) && Guid.TryParse(value, out id))
                    {
                        _configurationIdentifier = new LantariaConfigurationIdentifier(id, false);
                    }
                    else
                    {
                        _configurationIdentifier = new LantariaConfigurationIdentifier(Guid.NewGuid(), false);
                        Set(CONFIGURATION_IDENTIFIER, _configurationIdentifier.ConfigurationIdentifier.ToString());
                    }
                }
                return _configurationIdentifier;
            }
            set
            {
                // A null identifier, or one holding Guid.Empty, is rejected before anything is
                // written.
                if (value == null || Guid.Empty.Equals(value.ConfigurationIdentifier))
                {
                    throw new ArgumentException("Invalid ConfigurationIdentifier");
                }
                // The database is written first; the cached _configurationIdentifier is then
                // replaced, so the getter returns the new value.
                Set(CONFIGURATION_IDENTIFIER, value.ConfigurationIdentifier);
                _configurationIdentifier = value;
            }
        }

        public DatabaseGeneralInformationsAccess(IDbConnection connection)
        {
            _connection = connection ?? throw new ArgumentNullException(nameof(connection));
        }

        private void SetCurrentTimeZone(TimeZoneInfo value)
        {
            // value must not be null, since calling ToSerializedString on null throws before Set
            // is reached.
            Set(TIMEZONE_KEY, value.ToSerializedString());
        }

        private void SetLastKnownServerTime(DateTime lastKnownServerTime)
        {
            // ToUniversalTime converts Local times and treats Unspecified times as local, so the
            // stored text is a UTC clock time; the getter relies on this when it marks the parsed
            // value as Utc.
            var universalTime = lastKnownServerTime.ToUniversalTime();
            Set(LAST_KNOWN_SERVER_TIME, universalTime.ToString(CultureInfo.InvariantCulture));
        }

        private void Set<T>(String key, T value)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    // The choice between update and insert costs a separate query, so each Set
                    // runs two statements; the command created above is disposed by the using
                    // block in both branches.
                    if (KeyExists(key))
                    {
                        SetUpdateQuery(command, key, value);
                    }
                    else
                    {
                        SetInsertQuery(command, key, value);
                    }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception x)
            {
                // Exceptions for which IsUnwrappable is true are rethrown unchanged; all others
                // are logged and wrapped in LantariaDataAccessLayerException, with the key and
                // value in the message.
                if (x.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(x);
                throw new LantariaDataAccessLayerException("An error occurred trying to store key=" + key + " value=" + value, x);
            }
        }

        private Boolean TryGet<T>(String key, out T value)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The ? placeholder is positional, so the parameter name key plays no part in
                    // binding; only the order in which parameters are added does.
                    command.CommandText = "SELECT [Value] from [GeneralInformation] WHERE [Key] = ?";

                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "key";
                    parameter.Value = key;
                    parameter.DbType = DbType.String;
                    command.Parameters.Add(parameter);

                    var result = command.ExecuteScalar();
                    // ExecuteScalar returns null when no row matches; a found value is converted
                    // to T with Convert.ChangeType, which every caller in this class asks to be
                    // String.
                    if (result == null)
                    {
                        value = default(T);
                        return false;
                    }
                    value = (T)Convert.ChangeType(result, typeof(T));
                    return true;
                }
            }
            catch (Exception x)
            {
                // Any failure, including a failed conversion, is logged at debug level and
                // reported exactly like an absent key, so the getters fall back to null, MinValue
                // or a newly generated identifier.
                _logger.Debug(x);
                value = default(T);
                return false;
            }
        }

        private bool KeyExists(string key)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "SELECT 1 from [GeneralInformation] WHERE [Key] = ?";

                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "key";
                    parameter.Value = key;
                    parameter.DbType = DbType.String;
                    command.Parameters.Add(parameter);

                    // SELECT 1 yields a value only when a row with this key exists, so a null from
                    // ExecuteScalar means the key is absent.
                    return command.ExecuteScalar() != null;
                }
            }
            catch (Exception x)
            {
                if (x.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(x);
                throw new LantariaDataAccessLayerException("An error occurred trying to tell if key=" + key + " exists", x);
            }
        }

        /// <summary>
        /// Parameters are added in placeholder order, value first and key second; if the two Add
        /// calls were swapped, the value would be matched as the key in the WHERE clause.
        /// </summary>
        private void SetUpdateQuery(IDbCommand command, String key, Object value)
        {
            command.CommandType = CommandType.Text;
            command.CommandText = "update [GeneralInformation] Set [Value] = ? where[Key] = ?";

            IDbDataParameter valueParameter = command.CreateParameter();
            valueParameter.ParameterName = "fldValue";
            valueParameter.Value = value;
            valueParameter.DbType = DbType.String;
            command.Parameters.Add(valueParameter);

            IDbDataParameter keyParameter = command.CreateParameter();
            keyParameter.ParameterName = "whrKey";
            keyParameter.Value = key;
            keyParameter.DbType = DbType.String;
            command.Parameters.Add(keyParameter);
        }

        private void SetInsertQuery(IDbCommand command, String key, Object value)
        {
            command.CommandType = CommandType.Text;
            // Here the key placeholder comes first, so the key parameter is added before the
            // value, the reverse of SetUpdateQuery.
            command.CommandText = "insert into [GeneralInformation] ([key], [value]) values (?,?)";

            IDbDataParameter keyParameter = command.CreateParameter();
            keyParameter.ParameterName = "p1";
            keyParameter.Value = key;
            keyParameter.DbType = DbType.String;
            command.Parameters.Add(keyParameter);

            IDbDataParameter valueParameter = command.CreateParameter();
            valueParameter.ParameterName = "p2";
            valueParameter.Value = value;
            valueParameter.DbType = DbType.String;
            command.Parameters.Add(valueParameter);
        }
    }
}
