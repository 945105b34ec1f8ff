/*
 * Writes scalar data items into the standard data file of this format. The file definition and the
 * variable-size flag come from the shared scalar definition. Write casts each item to a scalar
 * item and serializes its timestamp, flags, amplitude and severity as one fixed-size row.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.BasicMath;
using ch.AlraBex.Lantaria.DataRepository.Hd.BasicMath;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
#pragma warning disable 1591
	internal class BasicMathScalarDataFilesWriter : HdDataFilesWriter
	{
		protected override Boolean HasVariableDataFileSize { get; } = BasicMathScalarDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

		protected override IHdDataFileDefinition FileDefinition { get; } = BasicMathScalarDataFileDefinition.FileDefinition;

		public BasicMathScalarDataFilesWriter(
			IFilesArchive filesArchive, IFilesLock filesLock,
			IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup,
			Guid dataEntityId, IHdDataFileOptions dataFileOptions,
			FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
		{
		}

		protected override void Write(
			IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem,
			out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
		{
			// This is a direct cast, so an item of any other type throws InvalidCastException
			// here.
			ScalarDataItem basicMathScalarItem = (ScalarDataItem)dataItem;

			writtenByteInStandardFile = BasicMathScalarDataFileRowWriter.Serialize(
				currentFileWriter.BinaryWriter,
				basicMathScalarItem.TimeStamp,
				(uint)basicMathScalarItem.Flags,
				basicMathScalarItem.Value,
				(byte)basicMathScalarItem.SeverityLevel);

			// Scalar rows put nothing in the variable-size file, so its byte count is zero.
			writtenByteInVariableSizeDataFile = 0;
		}

		protected override int GetItemVariableSize(ILantariaDataItem dataItem)
		{
			// This format has only fixed-size rows, so asking for a variable item size throws.
			throw new NotSupportedException();
		}
	}
#pragma warning restore 1591
}
