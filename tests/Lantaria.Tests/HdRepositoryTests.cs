using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.StatesAccess.FilesAccess;
using Xunit;

namespace Lantaria.Tests
{
	public class HdRepositoryTests
	{
		[Fact]
		public void StatesFileIsWrittenAndReadBack()
		{
			var fileTypeIdentifier = Guid.NewGuid();
			var configurationNodeId = Guid.NewGuid();
			var stateValueId = Guid.NewGuid();
			var begin = new DateTime(2021, 3, 4, 5, 6, 7, DateTimeKind.Utc);
			var end = begin.AddMinutes(10);
			var mapping = new HdFileMapping("States/States_Test_rev_7.bin", fileTypeIdentifier, new Version(3, 0), null, 7);
			mapping.TimeRangeFrom = begin;
			mapping.TimeRangeTo = end;

			var stream = new MemoryStream();
			using (var writer = new HdStatesFileWriter(stream, mapping, 7, false))
			{
				HdStatesFileRowWriter.Serialize(writer.BinaryWriter, begin, end, configurationNodeId, stateValueId);
			}

			using (var reader = new BinaryReader(new MemoryStream(stream.ToArray()), Encoding.ASCII))
			{
				Assert.True(HdStatesFileHeaderInformation.TryReadHeader(reader, out HdStatesHeader header));
				Assert.Equal(fileTypeIdentifier, header.FileTypeIdentifier);
				Assert.Equal(new Version(3, 0), header.FileVersion);
				Assert.Equal(7, header.Revision);
				Assert.True(HdHelper.TryDeserializeDateTime(reader, out DateTime readBegin));
				Assert.True(HdHelper.TryDeserializeDateTime(reader, out DateTime readEnd));
				Assert.True(HdHelper.TryDeserializeGuid(reader, out Guid readConfigurationNodeId));
				Assert.True(HdHelper.TryDeserializeGuid(reader, out Guid readStateValueId));
				Assert.Equal(begin, readBegin);
				Assert.Equal(end, readEnd);
				Assert.Equal(configurationNodeId, readConfigurationNodeId);
				Assert.Equal(stateValueId, readStateValueId);
				Assert.Equal(reader.BaseStream.Length, reader.BaseStream.Position);
			}
		}

		[Fact]
		public void RemovingOneRevisionKeepsTheFilesOfTheOthers()
		{
			var definition = new HdDataFileDefinition(new HdDataFileHeaderInformationStandard(), new DataRepositoryContentIdentifier(Guid.NewGuid(), "Scalar", false),
				new PackageIdentifier(Guid.NewGuid()), DataType.Scalar, new Version(2, 0), 80, "Scalar", typeof(object));
			var entityId = Guid.NewGuid();
			var mapping = new HdDataFilesMapping(null, DateTime.UtcNow, new IHdPackageAccess[0], a => { }, a => new Dictionary<Guid, List<Tuple<string, string>>>());
			mapping.CreateFileMapping(new LantariaDataEntityIdentifier(entityId, 1), "Scalar_1.dat", definition, null, 1);
			mapping.CreateFileMapping(new LantariaDataEntityIdentifier(entityId, 2), "Scalar_2.dat", definition, null, 2);

			mapping.RemoveFileMappings(new LantariaDataEntityIdentifier(entityId, 1));

			Assert.True(mapping.TryGetFilesMappingsByEntity(entityId, out IEnumerable<IHdFileMapping> fileMappings));
			Assert.Equal("Scalar_2.dat", fileMappings.Single().FilePath);
		}

		[Fact]
		public void RowValueCutShortByThePayloadEndIsNotParsed()
		{
			var rowBytes = new byte[6];

			Assert.False(HdHelper.TryParseFloat(rowBytes, 4, out _));
			Assert.False(HdHelper.TryParseLong(rowBytes, 0, out _));
		}
	}
}
