/*
 * Builds a CSV report of how the rows of each data table are spread over a time range.
 * GenerateAdvancedStatistics first has AddAdvancedStatisticsHeaders split the range into slices
 * and add the header lists. For each data table it then runs one grouped query that gives each
 * ID's first and last timestamp and row count, and it asks AddDensity for that ID's count in every
 * slice. All lines are collected in one in-memory list of string lists and written at the end in
 * transposed form, so each list becomes a column of the file. A failure in one table or for one ID
 * is logged, and the rest of the report is still produced.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.DataManagement.Database.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ExceptionHelper = ch.AlraBex.Lantaria.ExceptionHelper;
using LantariaDataAccessLayerConnectionLimitExceededException = ch.AlraBex.Lantaria.LantariaDataAccessLayerConnectionLimitExceededException;
using Resources = ch.AlraBex.Lantaria.DataManagement.Database.Properties.Resources;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    /// <summary>
    /// A helper class generating advanced statistics for database data repositories.
    /// </summary>
    internal static class DatabaseAdvancedStatisticsHelper
    {
        /// <summary>
        /// One format for every timestamp cell, so the slice bounds in the headers and the per-ID
        /// min and max times read alike.
        /// </summary>
        private const string CSV_DATETIME_FORMAT = "dd.MM.yyyy HH:mm.ss.fff";
        /// <summary>
        /// Written after every cell, including the last cell of each output row.
        /// </summary>
        private const string CSV_DELIMITER = ";";


        /// <summary>
        /// Writes the report to advancedStatisticsFileName, creating or overwriting the file
        /// through StreamWriter. timeSliceDuration must be nonzero, because resolution is computed
        /// by dividing by it.
        /// </summary>
        internal static void GenerateAdvancedStatistics(DatabaseDataRepository dataRepository, DateTime from, DateTime to,
                                                        TimeSpan timeSliceDuration, string advancedStatisticsFileName)
        {

            if (dataRepository == null)
                throw new ArgumentNullException(nameof(dataRepository));

            _logger.Debug("GenerateAdvancedStatistics({0}, {1}, {2})", from, to, advancedStatisticsFileName);

            var duration = to - from;
            // Rounds up, so a range that is not a whole number of slices gets a shorter last
            // slice. For example, 08:00 to 09:00 with 25-minute slices gives 60 / 25 = 2.4, which
            // becomes 3 slices.
            int resolution = (int)Math.Ceiling(duration.TotalMilliseconds / timeSliceDuration.TotalMilliseconds); // number of time slices to apply to the process

            try
            {
                // The active configuration supplies the entities that resolve each ID's hierarchy
                // names, and the Id that is merged into each ID's Guid.
                var configuration = dataRepository.ConfigurationAccess.GetReader().GetActiveConfiguration();
                // Each entry becomes one column of the file: the six header lists come first, then
                // one list per table and ID. maxColumns, returned by the header step, is 10 +
                // resolution.
                var linesList = new List<List<string>>();

                //generate initial informations
                int maxColumns = AddAdvancedStatisticsHeaders(linesList, from, to, timeSliceDuration, duration, resolution);




                // Each table gets its own command and its own catch, so a table that fails is
                // logged and skipped while the other tables are still reported.
                foreach (var tableDefinition in dataRepository.DataAccess.DataTableDefinitions)
                {
                    try
                    {
                        using (IDbCommand dbCommand = dataRepository.CreateDbCommand())
                        {
                            var myStringBuilder = new StringBuilder();
                            // Groups the table's rows within the range by the ID column, giving
                            // the earliest timestamp, the latest timestamp and the row count per
                            // ID. Both bounds are inclusive.
                            myStringBuilder.Append("SELECT {2}, ");
                            myStringBuilder.Append("MIN(b.{1}) AS mintime, ");
                            myStringBuilder.Append("MAX(b.{1}) AS maxtime, ");
                            myStringBuilder.Append("COUNT(*) AS TotalRowCount ");
                            myStringBuilder.Append("FROM {0} AS b ");
                            myStringBuilder.Append("WHERE (b.{1} >= ? AND b.{1} <= ?) ");
                            myStringBuilder.Append("GROUP BY {2} ");

                            // {0} is the table, {1} the timestamp column and {2} the ID column,
                            // all taken from the table definition. The time bounds go in as
                            // parameters instead.
                            dbCommand.CommandText = string.Format(myStringBuilder.ToString(), tableDefinition.TableName, tableDefinition.TimestampColumnName, tableDefinition.IdColumnName);

                            //from
                            IDbDataParameter pStart = dbCommand.CreateParameter();
                            pStart.Value = from;
                            pStart.DbType = DbType.DateTime;

                            //to
                            IDbDataParameter pEnd = dbCommand.CreateParameter();
                            pEnd.Value = to;
                            pEnd.DbType = DbType.DateTime;

                            // The ? placeholders are positional, so the start parameter must be
                            // added before the end parameter to match the order in the WHERE
                            // clause.
                            dbCommand.Parameters.Add(pStart);
                            dbCommand.Parameters.Add(pEnd);

                            var entities = configuration.GetEntities<IDataEntity>();
                            using (var reader = dbCommand.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // Merges the configuration Id with the integer ID from column
                                    // 0 to form the Guid key used to look up the entity in
                                    // entities.
                                    var id = IntegerToGuidHelper.Concat(configuration.Id, reader.GetInt32(0));
                                    string hardwareHierarchy = entities[id].GetStringHierarchy(ConfigurationView.Hardware);
                                    string machineryHierarchy = entities[id].GetStringHierarchy(ConfigurationView.Machinery);

                                    // Ordinals 1 to 3 follow the SELECT order: mintime, maxtime
                                    // and TotalRowCount.
                                    DateTime minTime = reader.GetDateTime(1);
                                    DateTime maxTime = reader.GetDateTime(2);
                                    int totalRowCount = reader.GetInt32(3);

                                    // Ten leading cells, one under each of the ten titles in
                                    // lineHeaders. The per-slice counts from AddDensity follow
                                    // them, starting at index 10.
                                    var currentLine = new List<string>(
                                        new[]
                                        {
                                            string.Empty, String.Empty,
                                            tableDefinition.TableName,
                                            tableDefinition.DataType.ToLocalizedString(),
                                            id.ToString(), hardwareHierarchy, machineryHierarchy,
                                            minTime.ToString(CSV_DATETIME_FORMAT),
                                            maxTime.ToString(CSV_DATETIME_FORMAT),
                                            totalRowCount.ToString(CultureInfo.InvariantCulture)
                                        });

                                    //add timestamp distribution
                                    AddDensity(dataRepository, currentLine, tableDefinition.TableName, tableDefinition.IdColumnName, tableDefinition.TimestampColumnName, id, reader.GetInt32(0), from, to, timeSliceDuration, resolution);

                                    // The line is added even when AddDensity failed, in which case
                                    // it holds only its ten leading cells.
                                    linesList.Add(currentLine);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the failure and moves on to the next table. Lines already added for
                        // this table stay in the report.
                        _logger.Error(ex, "Failed to generate statistics of table {0} when generating advanced statistics.", tableDefinition.TableName);
                    }
                }


                //save to csv file
                using (var sw = new StreamWriter(advancedStatisticsFileName))
                {
                    // Writes transposed: output row i holds cell i of every list. The two-cell
                    // start and end lists therefore appear only in the first two rows, and any
                    // list with fewer than i + 1 cells gets no cell in row i.
                    for (int i = 0; i < maxColumns; i++)
                    {
                        for (int j = 0; j < linesList.Count; j++)
                        {
                            if (i < linesList[j].Count) sw.Write(linesList[j][i] + CSV_DELIMITER);
                        }
                        sw.WriteLine();
                    }

                    sw.Close();
                }
            }
            catch (LantariaDataAccessLayerConnectionLimitExceededException)
            {
                // The connection-limit exception is rethrown without being logged or wrapped.
                throw;
            }
            catch (Interfaces.Actions.ActionCanceledException e)
            {
                // Cancellation is logged as a warning and rethrown unchanged.
                _logger.Warning(e);
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);

                // Exceptions that ExceptionHelper reports as unwrappable are rethrown as they are.
                // All others are wrapped in an ApplicationException.
                if (ExceptionHelper.IsUnwrappable(e))
                {
                    throw;
                }
                throw new ApplicationException("Failed to generate advanced statistics file.", e);
            }
        }




        /// <summary>
        /// Appends six lists in a fixed order: range start, range end, slice starts, slice
        /// durations, slice ends and column titles. It returns the number of column titles, 10 +
        /// resolution, which the caller uses as the number of output rows.
        /// </summary>
        private static int AddAdvancedStatisticsHeaders(ICollection<List<string>> linesList, DateTime from, DateTime to, TimeSpan timeSliceDuration, TimeSpan totalDuration, int resolution)
        {
            List<string> lineFrom = new List<string>(new[] { Properties.Resources.AdvancedStat_StartTime, from.ToString(CSV_DATETIME_FORMAT) });
            List<string> lineTo = new List<string>(new[] { Properties.Resources.AdvancedStat_EndTime, to.ToString(CSV_DATETIME_FORMAT) });

            List<string> lineSlicesHeaderT1 = new List<string>(new[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, Properties.Resources.AdvancedStat_StartTime });
            // Has nine leading cells like T1 and T3, so the duration values line up with their
            // slices.
            List<string> lineSlicesHeaderT2 = new List<string>(new[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, Properties.Resources.AdvancedStat_Duration });
            List<string> lineSlicesHeaderT3 = new List<string>(new[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, Properties.Resources.AdvancedStat_EndTime });
            // The ten titles match the ten leading cells of each data line. The slice titles added
            // in the loop follow them.
            List<string> lineHeaders = new List<string>(new[] { string.Empty, String.Empty, Properties.Resources.AdvancedStat_TableName, Properties.Resources.AdvancedStat_DataType, Properties.Resources.AdvancedStat_Id, Properties.Resources.AdvancedStat_HardwareName, Properties.Resources.AdvancedStat_MachineryName, Properties.Resources.AdvancedStat_Min, Properties.Resources.AdvancedStat_Max, Properties.Resources.AdvancedStat_Avg });

            for (int i = 0; i < resolution; i++)
            {
                // Slice i starts i whole slice lengths after from.
                TimeSpan accTimeSpan = TimeSpan.FromMilliseconds(timeSliceDuration.TotalMilliseconds * i);
                DateTime currentFrom = from + accTimeSpan;
                TimeSpan effectiveTimeSpan;
                // The last slice is cut so that it ends exactly at to. With 60 minutes in
                // 25-minute slices, i = 2 starts at 50 minutes and lasts 60 - 50 = 10 minutes.
                if (i == resolution - 1)
                    effectiveTimeSpan = totalDuration - accTimeSpan; // last one
                else
                    effectiveTimeSpan = timeSliceDuration;
                DateTime currentTo = currentFrom + effectiveTimeSpan;


                lineSlicesHeaderT1.Add(currentFrom.ToString(CSV_DATETIME_FORMAT));
                // Uses TimeSpan's default format, for example 00:25:00.
                lineSlicesHeaderT2.Add(effectiveTimeSpan.ToString());
                lineSlicesHeaderT3.Add(currentTo.ToString(CSV_DATETIME_FORMAT));

                // Slice titles are numbered from 1, so the first is "T1 #".
                lineHeaders.Add(String.Format("T{0} #", i + 1));
            }

            //update lines list
            linesList.Add(lineFrom);
            linesList.Add(lineTo);
            linesList.Add(lineSlicesHeaderT1);
            linesList.Add(lineSlicesHeaderT2);
            linesList.Add(lineSlicesHeaderT3);
            linesList.Add(lineHeaders);

            return lineHeaders.Count;
        }




        /// <summary>
        /// Counts how many of one ID's rows fall in each slice and appends resolution counts to
        /// line, in slice order. entityId is the integer used in the query, and id is the Guid used
        /// only in log messages. Exceptions are logged and not rethrown, so on failure line gets no
        /// counts at all.
        /// </summary>
        private static void AddDensity(DatabaseDataRepository dataRepository, ICollection<string> line, string tableName, string idColumnName, string timestampColumnName, Guid id, int entityId, DateTime startTime, DateTime endTime, TimeSpan timeSliceDuration, int resolution)
        {
            if (dataRepository == null)
                throw new ArgumentNullException(nameof(dataRepository));

            try
            {
                // One counter per slice, all starting at zero.
                int[] densityArray = new int[resolution];

                using (IDbCommand dbCommand = dataRepository.CreateDbCommand())
                {
                    var myStringBuilder = new StringBuilder();
                    myStringBuilder.Append("SELECT b.{0} ");
                    myStringBuilder.Append("FROM {1} AS b ");
                    myStringBuilder.Append("WHERE (b.{2} = ? AND b.{0} >= ? AND b.{0} <= ?) ");

                    // Selects the timestamps of this ID's rows within the range; the positional
                    // parameters below are added in the order of the WHERE clause.
                    dbCommand.CommandText = string.Format(myStringBuilder.ToString(), timestampColumnName, tableName, idColumnName);

                    //id
                    IDbDataParameter pId = dbCommand.CreateParameter();
                    pId.Value = entityId;
                    pId.DbType = DbType.Int32;

                    //from
                    IDbDataParameter pStart = dbCommand.CreateParameter();
                    pStart.Value = startTime;
                    pStart.DbType = DbType.DateTime;

                    //to
                    IDbDataParameter pEnd = dbCommand.CreateParameter();
                    pEnd.Value = endTime;
                    pEnd.DbType = DbType.DateTime;

                    dbCommand.Parameters.Add(pId);
                    dbCommand.Parameters.Add(pStart);
                    dbCommand.Parameters.Add(pEnd);

                    using (var reader = dbCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var span = reader.GetDateTime(0) - startTime;
                            // Truncating division maps a timestamp to its slice. With 25-minute
                            // slices, a row 55 minutes after startTime gives 2.2, which becomes
                            // index 2.
                            var index = (int)(span.TotalMilliseconds / timeSliceDuration.TotalMilliseconds);

                            // An index outside 0 to resolution - 1 is logged and not counted.
                            if (index >= 0 && index < resolution)
                            {
                                densityArray[index]++;
                            }
                            else
                            {
                                _logger.Warning("One row in table {0} for ID {1} doesn't match the statistics time-range criteria. Slot index is {2}", tableName, id, index);
                            }
                        }
                    }
                }

                //add result in line list
                for (int i = 0; i < resolution; i++)
                {
                    // Counts are written with the invariant culture, so digit formatting does not
                    // depend on the machine.
                    line.Add(densityArray[i].ToString(CultureInfo.InvariantCulture));
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "AddDensity({0}, {1})", tableName, id);
            }
        }


        /// <summary>
        /// One logger shared by all methods of this class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DatabaseDataManagementHelper));
    }
}
