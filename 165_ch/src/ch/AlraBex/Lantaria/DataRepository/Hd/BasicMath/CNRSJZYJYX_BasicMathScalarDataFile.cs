/*
 * Declares the file definition for scalar basic-math data and the writer for one scalar row. The
 * definition combines the content identifier, the package, the data type, and the file version and
 * row size taken from the row reader, and binds them to the scalar entity type. The writer appends
 * the amplitude after the shared fields.
 */
using System;
using ch.AlraBex.Lantaria.BasicMath;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.DataRepository.BasicMath;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.BasicMath
{
#pragma warning disable 1591

	public static class BasicMathScalarDataFileDefinition
	{
		public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
			HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
			BasicMathDataRepositoryContentIdentifierProvider.BasicMathScalarDataRepositoryContentIdentifier,
			GlobalProvider.PackageId,
			DataType.Scalar,
			BasicMathScalarDataFileRowReader.FileVersion,
			BasicMathScalarDataFileRowReader.RowSize,
			StringTable.Get(18893),
			new[]
			{
				typeof(ScalarDataEntity),
			}
		);
	}

	public static class BasicMathScalarDataFileRowWriter
	{
		public static Int32 Serialize(System.IO.BinaryWriter binaryWriter, DateTime timeStamp, UInt32 flags, float amplitude, Byte severityLevel)
		{
			BasicMathStaticDataFileRowWriter.Serialize(binaryWriter, timeStamp, flags, severityLevel);
			// The amplitude is written last as a 4-byte float, after 4 flag bytes and 1 severity
			// byte, so readers find it at offset 5 of the bytes after the timestamp.
			binaryWriter.Write(amplitude);

			// Reports the fixed row size, 13 + 4 = 17, as the byte count.
			return BasicMathScalarDataFileRowReader.RowSize;
		}
	}
#pragma warning restore 1591
}
