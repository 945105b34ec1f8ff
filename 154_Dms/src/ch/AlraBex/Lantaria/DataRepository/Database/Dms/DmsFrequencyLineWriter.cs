/*
 * Writes frequency line items to the DMS table named by DmsFrequencyLineDataTableDefinition,
 * either through a prepared single-row insert or as a row in the bulk buffer inherited from the
 * base class. The table definition supplies the buffer columns, the insert text and its
 * parameters. The column positions reported to UpdateColumnIndexes are cached in fields and used
 * both by FillDataRow and by the mapping from buffer columns to command parameters. Both paths
 * store NULL for amplitude, frequency and flags when there is no measurement, and for speed when
 * it is unavailable.
 */
using System;
using System.Data;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;
using iAnywhere.Data.SQLAnywhere;
namespace ch.AlraBex.Lantaria.DataRepository.Database.Dms
{
    internal class DmsFrequencyLineWriter : DmsExtractedDataWriter
    {
        /// <summary>
        /// Positions of the buffer columns, set from the name map given to UpdateColumnIndexes;
        /// they stay zero until that call, so rows are filled correctly only after it.
        /// </summary>
        private int m_timestampColumnIndex;
        private int m_idColumnIndex;
        private int m_revisionColumnIndex;
        private int m_amplitudeColumnIndex;
        private int m_frequencyColumnIndex;
        private int m_severitylevelColumnIndex;
        private int m_flagsColumnIndex;
        private int m_speedValueColumnIndex;
        /// <summary>
        /// Built and prepared once in the constructor and reused for every immediate write, so its
        /// parameter values are shared state.
        /// </summary>
        private SACommand m_insertCommand;
        public DmsFrequencyLineWriter(IDbConnection connection)
            : base(connection, DmsFrequencyLineDataTableDefinition.Instance.TableName)
        {
            // Runs after the base constructor, so Connection is already set for CreateCommand.
            BuildInsertCommand();
        }

        public override void Close()
        {
            base.Close();

            if (m_insertCommand != null)
            {
                // Setting the field to null after disposing lets a later Close skip the command.
                m_insertCommand.Dispose();
                m_insertCommand = null;
            }
        }

        protected override void FillColumns(DataTable table)
        {
            DmsFrequencyLineDataTableDefinition.Instance.AddWritingColumns(table);
        }

        protected override void UpdateColumnIndexes(System.Collections.Generic.Dictionary<string, int> columnIndexes)
        {
            // Each lookup throws KeyNotFoundException if the map lacks that column name, so these
            // keys must match the names in the map.
            m_timestampColumnIndex = columnIndexes[@"Timestamp"];
            m_idColumnIndex = columnIndexes[@"ID"];
            m_revisionColumnIndex = columnIndexes[@"Revision"];
            m_amplitudeColumnIndex = columnIndexes[@"Amplitude"];
            m_frequencyColumnIndex = columnIndexes[@"Frequency"];
            m_severitylevelColumnIndex = columnIndexes[@"SeverityLevel"];
            m_flagsColumnIndex = columnIndexes[@"Flags"];
            m_speedValueColumnIndex = columnIndexes[@"SpeedValue"];
        }

        protected override iAnywhere.Data.SQLAnywhere.SACommand GetInsertCommand()
        {
            return m_insertCommand;
        }

        protected override int GetBufferCommandMapping(
            out string[] commandColumnNames, 
            out int[] commandColumnIndex, 
            out string[] bufferColumnNames, 
            out int[] bufferColumnIndex)
        {
            // With the name arrays null, pairing is done by the index arrays: command parameter i
            // takes the buffer column at bufferColumnIndex[i], so parameter 5 reads the severity
            // column. This order must stay the same as the parameter indexes WriteImmediate fills.
            commandColumnNames = null;
            bufferColumnNames = null;

            commandColumnIndex = new
                [] {
                    0, 1, 2, 3, 4, 5, 6, 7
                };

            bufferColumnIndex = new
                [] {
                    m_timestampColumnIndex, m_idColumnIndex, m_revisionColumnIndex, m_amplitudeColumnIndex,
                    m_frequencyColumnIndex, m_severitylevelColumnIndex, m_flagsColumnIndex, m_speedValueColumnIndex
                };

            // Returns 8, the number of mapped columns.
            return commandColumnIndex.Length;
        }

        protected override void FillDataRow(DataRow row, ILantariaDataItem item)
        {
            // An item of another class becomes null through the as cast and is then rejected by
            // the null check in the typed overload.
            FillDataRow(row, item as DmsFrequencyLineDataItem);
        }

        internal void Write(DmsFrequencyLineDataItem item, bool useBulk)
        {
            if (useBulk)
            {
                // The buffer stays locked for the whole add, so concurrent writers cannot
                // interleave rows, and once it holds at least MaxBufferSize rows WriteBuffer runs
                // before the lock is released.
                lock (m_bulkCopyBuffer)
                {
                    var row = m_bulkCopyBuffer.NewRow();
                    
                    FillDataRow(row, item);
                    m_bulkCopyBuffer.Rows.Add(row);

                    if (m_bulkCopyBuffer.Rows.Count >= MaxBufferSize)
                        WriteBuffer();
                }
            }
            else
            {
                // Locking the connection keeps the parameter assignments and the execution of the
                // shared command together when several threads write at once.
                lock (Connection)
                {
                    WriteImmediate(item);
                }
            }
        }

        private void BuildInsertCommand()
        {
            m_insertCommand = Connection.CreateCommand();
            // CommandTimeout is in seconds, so one insert may run for up to ten minutes.
            m_insertCommand.CommandTimeout = 600;
            m_insertCommand.CommandType = CommandType.Text;

            m_insertCommand.Parameters.Clear();

            m_insertCommand.CommandText = DmsFrequencyLineDataTableDefinition.Instance.GetInsertCommandText();
            DmsFrequencyLineDataTableDefinition.Instance.AddInsertParameters(m_insertCommand);

            m_insertCommand.Prepare();
        }

        private void WriteImmediate(DmsFrequencyLineDataItem item)
        {
            // Like FillDataRow, this path writes database NULL for the measurement and speed values
            // when HasMeasurement or IsSpeedAvailable is false.
            m_insertCommand.Parameters[0].Value = item.TimeStamp;
            m_insertCommand.Parameters[1].Value = item.EntityIdentifier.Id;
            m_insertCommand.Parameters[2].Value = item.EntityIdentifier.ConfigurationRevision;
            m_insertCommand.Parameters[3].Value = item.HasMeasurement ? item.Value.Amplitude : DBNull.Value;
            m_insertCommand.Parameters[4].Value = item.HasMeasurement ? item.Value.Frequency : DBNull.Value;
            m_insertCommand.Parameters[5].Value = (byte)item.SeverityLevel;
            m_insertCommand.Parameters[6].Value = item.HasMeasurement ? item.Flags : DBNull.Value;
            m_insertCommand.Parameters[7].Value = item.IsSpeedAvailable ? item.Speed : DBNull.Value;
            ExecuteInsertCatchingPrimaryNotUnique(m_insertCommand, "frequency line data item", item);
        }

        private void FillDataRow(DataRow row, DmsFrequencyLineDataItem item)
        {
            // Both arguments are checked, so a null item from either Write or the untyped overload
            // throws before any column is set.
            if (row == null)
            {
                throw new ArgumentNullException(@"row");
            }

            if (item == null)
            {
                throw new ArgumentNullException(@"item");
            }

            row[m_timestampColumnIndex] = item.TimeStamp;
            row[m_idColumnIndex] = item.EntityIdentifier.Id;
            row[m_revisionColumnIndex] = item.EntityIdentifier.ConfigurationRevision;

            // Flags go NULL together with amplitude and frequency, so a stored flag value always
            // comes with a measurement.
            if (item.HasMeasurement)
            {
                row[m_amplitudeColumnIndex] = item.Value.Amplitude;
                row[m_frequencyColumnIndex] = item.Value.Frequency;
                row[m_flagsColumnIndex] = item.Flags;
            }
            else
            {
                row[m_amplitudeColumnIndex] = DBNull.Value;
                row[m_frequencyColumnIndex] = DBNull.Value;
                row[m_flagsColumnIndex] = DBNull.Value;
            }

            if (item.IsSpeedAvailable)
            {
                row[m_speedValueColumnIndex] = item.Speed;
            }
            else
            {
                row[m_speedValueColumnIndex] = DBNull.Value;
            }

            // Severity is written in every case, as a byte, even for items without a measurement.
            row[m_severitylevelColumnIndex] = (byte) item.SeverityLevel;
        }
    }
}
