/*
 * Stores phasor items in the DMS table named by DmsPhasorDataTableDefinition, through one of two
 * paths chosen on each call: a prepared insert executed at once, or a row added to the bulk buffer
 * inherited from the base class. The definition provides the buffer columns, the insert SQL and
 * its parameters. The column positions it reports are cached, both for filling rows and for
 * pairing buffer columns with command parameters. Amplitude, phase, frequency and flags are
 * written as NULL when the item has no measurement, and speed when it is unavailable.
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
    internal class DmsPhasorWriter : DmsExtractedDataWriter
    {
        /// <summary>
        /// Buffer column positions, zero by default and assigned only by UpdateColumnIndexes;
        /// FillDataRow and GetBufferCommandMapping both depend on them.
        /// </summary>
        private int m_timestampColumnIndex;
        private int m_idColumnIndex;
        private int m_revisionColumnIndex;
        private int m_amplitudeColumnIndex;
        private int m_phaseColumnIndex;
        private int m_frequencyColumnIndex;
        private int m_severitylevelColumnIndex;
        private int m_flagsColumnIndex;
        private int m_speedValueColumnIndex;
        /// <summary>
        /// One prepared command per writer, reused by every immediate write; each call overwrites
        /// its parameters.
        /// </summary>
        private SACommand m_insertCommand;
        public DmsPhasorWriter(IDbConnection connection)
            : base(connection, DmsPhasorDataTableDefinition.Instance.TableName)
        {
            // Connection comes from the base constructor, which has already run when this is
            // called.
            BuildInsertCommand();
        }

        public override void Close()
        {
            // The base part is closed first, then the command is disposed and cleared, so a
            // repeated call skips it.
            base.Close();

            if (m_insertCommand != null)
            {
                m_insertCommand.Dispose();
                m_insertCommand = null;
            }
        }

        protected override void FillColumns(DataTable table)
        {
            DmsPhasorDataTableDefinition.Instance.AddWritingColumns(table);
        }

        protected override void UpdateColumnIndexes(System.Collections.Generic.Dictionary<string, int> columnIndexes)
        {
            // A column name missing from the map makes the dictionary indexer throw
            // KeyNotFoundException.
            m_timestampColumnIndex = columnIndexes[@"Timestamp"];
            m_idColumnIndex = columnIndexes[@"ID"];
            m_revisionColumnIndex = columnIndexes[@"Revision"];
            m_amplitudeColumnIndex = columnIndexes[@"Amplitude"];
            m_phaseColumnIndex = columnIndexes[@"Phase"];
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
            // Pairing is by position only: entry i of commandColumnIndex goes with entry i of
            // bufferColumnIndex, so parameter 4 takes the phase column and parameter 8 the speed
            // column. Any reordering must match the parameter indexes used in WriteImmediate.
            commandColumnNames = null;
            bufferColumnNames = null;

            commandColumnIndex = new
                [] {
                    0, 1, 2, 3, 4, 5, 6, 7, 8
                };

            bufferColumnIndex = new
                [] {
                    m_timestampColumnIndex, m_idColumnIndex, m_revisionColumnIndex, m_amplitudeColumnIndex,
                    m_phaseColumnIndex, m_frequencyColumnIndex, m_severitylevelColumnIndex, m_flagsColumnIndex,
                    m_speedValueColumnIndex
                };

            // Nine columns are mapped.
            return commandColumnIndex.Length;
        }

        protected override void FillDataRow(DataRow row, ILantariaDataItem item)
        {
            // A non-phasor item turns into null here and fails the argument check in the typed
            // overload.
            FillDataRow(row, item as DmsPhasorDataItem);
        }

        internal void Write(DmsPhasorDataItem item, bool useBulk)
        {
            if (useBulk)
            {
                // Row creation, filling and adding happen under the buffer lock; reaching
                // MaxBufferSize rows triggers WriteBuffer while the lock is still held, so other
                // bulk writes to this buffer wait for it.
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
                // Immediate writes lock the shared connection, so no other thread locking it can
                // change the command's parameters between assignment and execution.
                lock (Connection)
                {
                    WriteImmediate(item);
                }
            }
        }

        private void BuildInsertCommand()
        {
            m_insertCommand = Connection.CreateCommand();
            // Ten minutes, because CommandTimeout counts seconds.
            m_insertCommand.CommandTimeout = 600;
            m_insertCommand.CommandType = CommandType.Text;

            m_insertCommand.Parameters.Clear();

            m_insertCommand.CommandText = DmsPhasorDataTableDefinition.Instance.GetInsertCommandText();
            DmsPhasorDataTableDefinition.Instance.AddInsertParameters(m_insertCommand);

            m_insertCommand.Prepare();
        }

        private void WriteImmediate(DmsPhasorDataItem item)
        {
            // As in the bulk row path, amplitude, phase, frequency and flags are NULL without a
            // measurement, and speed is NULL when it is not available.
            m_insertCommand.Parameters[0].Value = item.TimeStamp;
            m_insertCommand.Parameters[1].Value = item.EntityIdentifier.Id;
            m_insertCommand.Parameters[2].Value = item.EntityIdentifier.ConfigurationRevision;
            m_insertCommand.Parameters[3].Value = item.HasMeasurement ? item.Value.Amplitude : DBNull.Value;
            m_insertCommand.Parameters[4].Value = item.HasMeasurement ? item.Value.Phase : DBNull.Value;
            m_insertCommand.Parameters[5].Value = item.HasMeasurement ? item.Value.Frequency : DBNull.Value;
            m_insertCommand.Parameters[6].Value = (byte)item.SeverityLevel;
            m_insertCommand.Parameters[7].Value = item.HasMeasurement ? item.Flags : DBNull.Value;
            m_insertCommand.Parameters[8].Value = item.IsSpeedAvailable ? item.Speed : DBNull.Value;
            ExecuteInsertCatchingPrimaryNotUnique(m_insertCommand, "phasor data item", item);
        }

        private void FillDataRow(DataRow row, DmsPhasorDataItem item)
        {
            if (row == null)
            {
                throw new ArgumentNullException(@"row");
            }

            // A null item throws before any column of the row is touched.
            if (item == null)
            {
                throw new ArgumentNullException(@"item");
            }

            row[m_timestampColumnIndex] = item.TimeStamp;
            row[m_idColumnIndex] = item.EntityIdentifier.Id;
            row[m_revisionColumnIndex] = item.EntityIdentifier.ConfigurationRevision;

            // Phase is grouped with the other measured values, so all four become NULL together.
            if (item.HasMeasurement)
            {
                row[m_amplitudeColumnIndex] = item.Value.Amplitude;
                row[m_phaseColumnIndex] = item.Value.Phase;
                row[m_frequencyColumnIndex] = item.Value.Frequency;
                row[m_flagsColumnIndex] = item.Flags;
            }
            else
            {
                row[m_amplitudeColumnIndex] = DBNull.Value;
                row[m_phaseColumnIndex] = DBNull.Value;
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

            // Severity is stored as a byte whether or not a measurement exists.
            row[m_severitylevelColumnIndex] = (byte) item.SeverityLevel;
        }
    }
}
