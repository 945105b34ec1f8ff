/*
 * Extension methods that turn an adapter's table and column lists into SQL Anywhere statements and
 * run them on a given connection. Insert, Update and Delete each create, execute and dispose one
 * command and let exceptions escape unchanged. SelectMany, and Select through it, log and rethrow
 * instead. Statement text holds only names taken from the adapter; every value goes in as a bound
 * parameter.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using iAnywhere.Data.SQLAnywhere;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace Braincase.RalroRen.Database
{
    static class DatabaseAnalysisParametersReaderWriterHelpers
    {
        #region Fields

        /// <summary>
        /// Named after the reader-writer class, so entries logged here appear under that class's
        /// name.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DatabaseAnalysisParametersReaderWriter));

        #endregion // Fields

        // ==========================================================================================
        #region Public Methods

        public static void Insert(this IAnalysisParameterItem item, SAConnection connection, DatabaseAnalysisParametersAdapter adapter)
        {
            using (SACommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                string[] columns = adapter.GetInsertColumnNames();
                // Adds one ? per column, so with five columns the text ends in VALUES (?, ?, ?, ?,
                // ?). The markers are unnamed, so AddInsertParameters must add parameters in
                // column order.
                command.CommandText =
                    $"INSERT INTO {adapter.TableDefinition.TableName} ({string.Join(", ", columns)}) "
                    + $"VALUES ({string.Join(", ", columns.Select(n => "?").ToArray())})";

                adapter.AddInsertParameters(command, item);
                command.ExecuteNonQuery();
            }
        }

        public static void Update(this IAnalysisParameterItem item, SAConnection connection, DatabaseAnalysisParametersAdapter adapter)
        {
            using (SACommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                string[] columns = adapter.GetUpdateColumnNames();
                // SET markers come first and WHERE markers last, which is why the update
                // parameters are added before the identification parameters below. The two calls
                // must stay in that order for values to line up with their markers.
                command.CommandText =
                    $"UPDATE {adapter.TableDefinition.TableName} SET {string.Join(", ", columns.Select(n => $"{n} = ?").ToArray())} "
                    + $"WHERE {string.Join(" AND ", adapter.GetIdentificationColums().Select(n => $"{n} = ?").ToArray())}";

                adapter.AddUpdateParameters(command, item);
                adapter.AddIdentificationParameters(command, item);
                command.ExecuteNonQuery();
            }
        }


        public static void Delete(this IAnalysisParameterItem item, SAConnection connection, DatabaseAnalysisParametersAdapter adapter)
        {
            using (SACommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // Matches on both identifying columns, so every row with that node and definition
                // is removed.
                command.CommandText =
                    $"DELETE FROM {adapter.TableDefinition.TableName} "
                    + $"WHERE {string.Join(" AND ", adapter.GetIdentificationColums().Select(n => $"{n} = ?").ToArray())}";

                adapter.AddIdentificationParameters(command, item);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the newest match, or null when there is no match. A failure in
        /// SelectMany propagates to the caller.
        /// </summary>
        public static IAnalysisParameterItem Select(this AnalysisParameterType type, SAConnection connection, int? configurationNodeId, Guid? definitionId, DatabaseAnalysisParametersAdapter adapter)
        {
            return type.SelectMany(connection, configurationNodeId, definitionId, adapter).FirstOrDefault();
        }
        /// <summary>
        /// Returns items newest first, because of ORDER BY PublishTime DESC. Any failure is logged
        /// and rethrown.
        /// </summary>
        public static IEnumerable<IAnalysisParameterItem> SelectMany(this AnalysisParameterType type, SAConnection connection, int? configurationNodeId, Guid? definitionId, DatabaseAnalysisParametersAdapter adapter)
        {
            try
            {
                List<IAnalysisParameterItem> items = new List<IAnalysisParameterItem>();
                using (SACommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The first three selected columns are the shared ones, which the adapter's
                    // fixed ordinals in Parse rely on.
                    String[] columns = adapter.GetSelectColumnNames();
                    command.CommandText = "SELECT " + String.Join(", ", columns) + " FROM " + adapter.TableDefinition.TableName
                        + " WHERE " + adapter.GetSelectCondition(configurationNodeId.HasValue, definitionId.HasValue) + " ORDER BY PublishTime DESC";
                    
                    // Adds exactly the parameters that the WHERE condition refers to, driven by
                    // the same HasValue flags.
                    adapter.AddSelectTimeStampParameters(command, configurationNodeId, definitionId);
                    using (SADataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // All rows are read into the list before returning, so the reader and
                            // command are closed by the time the caller enumerates.
                            items.Add(adapter.Parse(reader));
                        }
                    }
                }
                return items;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "The Sql Query falied to run!");
                throw;
            }
        }
        #endregion // Public Methods
    }
}
