using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Dms;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Dms
{
	internal abstract class DmsDataWriter<TItem> : DmsExtractedDataWriter where TItem : DmsDataItem
	{
		private SACommand m_insertCommand;

		protected abstract ColumnsDataTableDefinition Definition { get; }

		protected DmsDataWriter(IDbConnection connection, ColumnsDataTableDefinition tableDefinition)
			: base(connection, tableDefinition.TableName)
		{
			m_insertCommand = Connection.CreateCommand();
			m_insertCommand.CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
			m_insertCommand.CommandType = CommandType.Text;
			m_insertCommand.CommandText = Definition.GetInsertCommandText();
			Definition.AddInsertParameters(m_insertCommand);
			m_insertCommand.Prepare();
		}

		protected abstract object[] GetValues(TItem item);

		internal void Write(TItem item, bool useBulk)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			if (useBulk)
			{
				lock (m_bulkCopyBuffer)
				{
					DataRow row = m_bulkCopyBuffer.NewRow();
					FillDataRow(row, item);
					m_bulkCopyBuffer.Rows.Add(row);
					if (m_bulkCopyBuffer.Rows.Count >= MaxBufferSize)
					{
						WriteBuffer();
					}
				}
				return;
			}
			lock (Connection)
			{
				object[] values = GetValues(item);
				for (int i = 0; i < values.Length; i++)
				{
					m_insertCommand.Parameters[i].Value = values[i] ?? DBNull.Value;
				}
				ExecuteInsertCatchingPrimaryNotUnique(m_insertCommand, TableName, item);
			}
		}

		public override void Close()
		{
			base.Close();
			if (m_insertCommand != null)
			{
				m_insertCommand.Dispose();
				m_insertCommand = null;
			}
		}

		protected override void FillColumns(DataTable table)
		{
			Definition.AddWritingColumns(table);
		}

		protected override void UpdateColumnIndexes(Dictionary<string, int> columnIndexes)
		{
		}

		protected override SACommand GetInsertCommand()
		{
			return m_insertCommand;
		}

		protected override int GetBufferCommandMapping(out string[] commandColumnNames, out int[] commandColumnIndex, out string[] bufferColumnNames, out int[] bufferColumnIndex)
		{
			commandColumnNames = null;
			bufferColumnNames = null;
			commandColumnIndex = Enumerable.Range(0, Definition.Columns.Count).ToArray();
			bufferColumnIndex = (int[])commandColumnIndex.Clone();
			return commandColumnIndex.Length;
		}

		protected override void FillDataRow(DataRow row, ILantariaDataItem item)
		{
			if (row == null)
			{
				throw new ArgumentNullException("row");
			}
			if (!(item is TItem typedItem))
			{
				throw new ArgumentNullException("item");
			}
			object[] values = GetValues(typedItem);
			for (int i = 0; i < values.Length; i++)
			{
				row[i] = values[i] ?? DBNull.Value;
			}
		}

		internal static byte[] Serialize(DmsDataItem item)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				ProtoBuf.Serializer.Serialize(stream, item);
				return stream.ToArray();
			}
		}
	}

	internal class DmsVectorWriter : DmsDataWriter<DmsVectorDataItem>
	{
		protected override ColumnsDataTableDefinition Definition => DmsVectorDataTableDefinition.Instance;

		public DmsVectorWriter(IDbConnection connection)
			: base(connection, DmsVectorDataTableDefinition.Instance)
		{
		}

		protected override object[] GetValues(DmsVectorDataItem item)
		{
			return new object[8]
			{
				item.TimeStamp,
				item.EntityIdentifier.Id,
				item.EntityIdentifier.ConfigurationRevision,
				item.HasMeasurement ? item.Value.Amplitude : null,
				item.HasMeasurement ? item.Value.Phase : null,
				(byte)item.SeverityLevel,
				item.HasMeasurement ? (uint)item.Flags : null,
				item.IsSpeedAvailable ? item.Speed : null
			};
		}
	}

	internal class DmsWaveformWriter : DmsDataWriter<DmsWaveformDataItem>
	{
		protected override ColumnsDataTableDefinition Definition => DmsWaveformTableDefinition.Instance;

		public DmsWaveformWriter(IDbConnection connection, LantariaConfiguration activeConfiguration)
			: base(connection, DmsWaveformTableDefinition.Instance)
		{
		}

		protected override object[] GetValues(DmsWaveformDataItem item)
		{
			return new object[7]
			{
				item.TimeStamp,
				item.EntityIdentifier.Id,
				item.EntityIdentifier.ConfigurationRevision,
				(byte)item.SeverityLevel,
				(uint)item.Flags,
				item.IsSpeedAvailable ? item.Speed : null,
				GetData(item)
			};
		}

		internal byte[] GetData(DmsWaveformDataItem item)
		{
			return Serialize(item);
		}
	}

	internal class DmsSpectrumWriter : DmsDataWriter<DmsSpectrumDataItem>
	{
		protected override ColumnsDataTableDefinition Definition => DmsSpectrumTableDefinition.Instance;

		public DmsSpectrumWriter(IDbConnection connection)
			: base(connection, DmsSpectrumTableDefinition.Instance)
		{
		}

		protected override object[] GetValues(DmsSpectrumDataItem item)
		{
			return new object[7]
			{
				item.TimeStamp,
				item.EntityIdentifier.Id,
				item.EntityIdentifier.ConfigurationRevision,
				(byte)item.SeverityLevel,
				(uint)item.Flags,
				item.IsSpeedAvailable ? item.Speed : null,
				Serialize(item)
			};
		}
	}

	internal class DmsOrbitWriter : DmsDataWriter<DmsOrbitDataItem>
	{
		private readonly DmsWaveformWriter m_waveformWriter;

		protected override ColumnsDataTableDefinition Definition => DmsOrbitViewDefinition.Instance;

		public DmsOrbitWriter(IDbConnection connection, DmsWaveformWriter waveformWriter)
			: base(connection, DmsOrbitViewDefinition.Instance)
		{
			if (waveformWriter == null)
			{
				throw new ArgumentNullException("waveformWriter");
			}
			m_waveformWriter = waveformWriter;
		}

		protected override object[] GetValues(DmsOrbitDataItem item)
		{
			return new object[8]
			{
				item.TimeStamp,
				item.EntityIdentifier.Id,
				item.EntityIdentifier.ConfigurationRevision,
				(byte)item.SeverityLevel,
				(uint)item.Flags,
				item.IsSpeedAvailable ? item.Speed : null,
				(item.XWaveformDataItem != null) ? m_waveformWriter.GetData(item.XWaveformDataItem) : null,
				(item.YWaveformDataItem != null) ? m_waveformWriter.GetData(item.YWaveformDataItem) : null
			};
		}
	}
}
