/*
 * Wraps user, password hash and role storage behind IAccessRightsAccess, running every query on
 * one connection handed in by the caller. Each method creates its own command from that
 * connection, binds the user or role values as typed string parameters rather than splicing them
 * into the SQL, executes it and disposes the command before returning. No state beyond the
 * connection is kept, so the methods may be called in any order. Nothing here opens, closes or
 * disposes the connection, so its state is the caller's to manage. Failures all pass through the
 * same IsUnwrappable check, log and wrap sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace Braincase.RalroRen.Database
{
    /// <summary>
    /// Data access for users, password hashes and roles on one shared connection. Every member
    /// rethrows unwrappable exceptions unchanged and wraps any other failure in
    /// LantariaDataAccessLayerException after logging it.
    /// </summary>
    internal class DatabaseAccessRightsAccess : IAccessRightsAccess
    {
        /// <summary>
        /// One logger is shared by every instance. Each wrapped failure is written here before the
        /// new exception is thrown, so the original error appears in the log as well as in the
        /// inner exception.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("DatabaseAccessRightsAccess");
        /// <summary>
        /// Borrowed, not owned: Dispose leaves it alone, so closing it is up to the caller.
        /// </summary>
        private readonly IDbConnection m_connection;

        public DatabaseAccessRightsAccess(IDbConnection connection)
        {
            // Rejecting null here lets every later CreateCommand call assume a connection exists.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            m_connection = connection;
        }

        #region IAccessRightsStore

        public bool ContainsUser(string userName)
        {
            try
            {
                using (IDbCommand command = m_connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // ExecuteScalar below yields the first column of the first row, or null when
                    // no row matches. Any match counts as present, including several rows for the
                    // same name.
                    command.CommandText = "SELECT * FROM sepuser WHERE UserName = @UserName";

                    // Binding the name as a parameter keeps quotes or other SQL characters in a
                    // user name from changing the statement text.
                    IDbDataParameter userNameParameter = command.CreateParameter();
                    userNameParameter.ParameterName = "@UserName";
                    userNameParameter.Value = userName;
                    userNameParameter.DbType = DbType.String;
                    command.Parameters.Add(userNameParameter);

                    // A matching row whose first column is DBNull still gives a non-null value
                    // here, so the result depends only on whether a row exists. For example, an
                    // unknown name yields null and therefore false.
                    if (command.ExecuteScalar() != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions that IsUnwrappable selects go up unchanged and unlogged. Only the
                // rest are logged and wrapped with a short message, and every member repeats the
                // same split.
                if (ex.IsUnwrappable())
                {
                    throw;
                }
                else
                {
                    _logger.Error(ex);
                    throw new LantariaDataAccessLayerException(
                        "Failed to find user.",
                        ex);
                }
            }
        }

        public string GetPasswordHash(string userName)
        {
            try
            {
                using (IDbCommand command = m_connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // If several rows share the name, only the first row's hash is used. An
                    // unknown user gives null rather than an exception.
                    command.CommandText = "SELECT PasswordHash FROM sepuser WHERE UserName = @UserName";

                    IDbDataParameter userNameParameter = command.CreateParameter();
                    userNameParameter.ParameterName = "@UserName";
                    userNameParameter.Value = userName;
                    userNameParameter.DbType = DbType.String;
                    command.Parameters.Add(userNameParameter);

                    object scalar = command.ExecuteScalar();
                    // A row whose PasswordHash is DBNull passes this check, because DBNull.Value
                    // is not null. The string cast then throws, and the failure is reported as an
                    // LantariaDataAccessLayerException.
                    if (scalar != null)
                    {
                        // The cast assumes the column holds a string; any other non-null type
                        // makes it throw, and the failure ends up wrapped.
                        return (string)scalar;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.IsUnwrappable())
                {
                    throw;
                }
                else
                {
                    _logger.Error(ex);
                    throw new LantariaDataAccessLayerException(
                        "Failed to retrieve pasword hash.",
                        ex);
                }
            }
        }
        
        public void ChangePassword(string userName, string newHashedPassword)
        {
            try
            {
                using (IDbCommand command = m_connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Updates every row with this user name. The affected row count from
                    // ExecuteNonQuery is ignored, so an unknown user completes silently with zero
                    // rows changed.
                    command.CommandText = "UPDATE sepuser SET PasswordHash = @PasswordHash " +
                        "WHERE UserName = @UserName";

                    // The hash is stored exactly as given; this method does no hashing of its own.
                    IDbDataParameter passwordHashParameter = command.CreateParameter();
                    passwordHashParameter.ParameterName = "@PasswordHash";
                    passwordHashParameter.Value = newHashedPassword;
                    passwordHashParameter.DbType = DbType.String;
                    command.Parameters.Add(passwordHashParameter);

                    IDbDataParameter userNameParameter = command.CreateParameter();
                    userNameParameter.ParameterName = "@UserName";
                    userNameParameter.Value = userName;
                    userNameParameter.DbType = DbType.String;
                    command.Parameters.Add(userNameParameter);

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (ex.IsUnwrappable())
                {
                    throw;
                }
                else
                {
                    _logger.Error(ex);
                    throw new LantariaDataAccessLayerException(
                        "Failed to change password.",
                        ex);
                }
            }
        }

        public IEnumerable<string> GetRoles(string userName)
        {
            try
            {
                // Rows are copied into a list while the reader is open, so the caller can
                // enumerate the result after the command and reader are disposed. A user with no
                // roles gets an empty list, not null.
                List<string> roles = new List<string>();

                using (IDbCommand command = m_connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "SELECT RoleName FROM seprolememberlist " +
                        "WHERE UserName = @UserName";

                    IDbDataParameter userNameParameter = command.CreateParameter();
                    userNameParameter.ParameterName = "@UserName";
                    userNameParameter.Value = userName;
                    userNameParameter.DbType = DbType.String;
                    command.Parameters.Add(userNameParameter);

                    using (IDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A DBNull RoleName makes this cast throw, which ends in the wrapped
                            // exception rather than a partial list.
                            roles.Add((string)reader["RoleName"]);
                        }
                    }
                }

                return roles;
            }
            catch (Exception ex)
            {
                if (ex.IsUnwrappable())
                {
                    throw;
                }
                else
                {
                    _logger.Error(ex);
                    throw new LantariaDataAccessLayerException(
                        "Failed to retrieve user roles.",
                        ex);
                }
            }
        }
        
        public void AddUser(string userName, string description, string password)
        {
            try
            {
                using (IDbCommand command = m_connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The three values go to sep_createuser under the names @UserName,
                    // @Description and @Password. Unlike ChangePassword, which receives a hash,
                    // this passes the password argument on as received.
                    command.CommandText = "sep_createuser";

                    IDbDataParameter userNameParameter = command.CreateParameter();
                    userNameParameter.ParameterName = "@UserName";
                    userNameParameter.Value = userName;
                    userNameParameter.DbType = DbType.String;
                    command.Parameters.Add(userNameParameter);

                    IDbDataParameter descriptionParameter = command.CreateParameter();
                    descriptionParameter.ParameterName = "@Description";
                    descriptionParameter.Value = description;
                    descriptionParameter.DbType = DbType.String;
                    command.Parameters.Add(descriptionParameter);

                    IDbDataParameter passwordParameter = command.CreateParameter();
                    passwordParameter.ParameterName = "@Password";
                    passwordParameter.Value = password;
                    passwordParameter.DbType = DbType.String;
                    command.Parameters.Add(passwordParameter);

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (ex.IsUnwrappable())
                {
                    throw;
                }
                else
                {
                    _logger.Error(ex);
                    throw new LantariaDataAccessLayerException(
                        "Failed to store user.",
                        ex);
                }
            }
        }
        
        public void AddRole(string roleName, string description)
        {
            try
            {
                using (IDbCommand command = m_connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Follows the AddUser pattern with two parameters, role name and description,
                    // sent to sep_createrole.
                    command.CommandText = "sep_createrole";

                    IDbDataParameter roleNameParameter = command.CreateParameter();
                    roleNameParameter.ParameterName = "@RoleName";
                    roleNameParameter.Value = roleName;
                    roleNameParameter.DbType = DbType.String;
                    command.Parameters.Add(roleNameParameter);

                    IDbDataParameter descriptionParameter = command.CreateParameter();
                    descriptionParameter.ParameterName = "@Description";
                    descriptionParameter.Value = description;
                    descriptionParameter.DbType = DbType.String;
                    command.Parameters.Add(descriptionParameter);

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (ex.IsUnwrappable())
                {
                    throw;
                }
                else
                {
                    _logger.Error(ex);
                    throw new LantariaDataAccessLayerException(
                        "Failed to store role.",
                        ex);
                }
            }
        }
        
        public void RestoreDefaultSettings()
        {
            try
            {
                using (IDbCommand command = m_connection.CreateCommand())
                {
                    // Runs as a stored procedure with no parameters, so what gets reset is defined
                    // in the database, not here.
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "sep_restoredefaultsettings";
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (ex.IsUnwrappable())
                {
                    throw;
                }
                else
                {
                    _logger.Error(ex);
                    throw new LantariaDataAccessLayerException(
                        "Failed to restore default settings.",
                        ex);
                }
            }
        }

        #endregion // IAccessRightsStore

        /// <summary>
        /// Empty because the connection belongs to the caller and each command is disposed within
        /// its own call.
        /// </summary>
        public void Dispose()
        {
            // no resources to dispose
        }
    }
}
