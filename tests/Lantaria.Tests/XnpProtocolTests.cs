using System.IO;
using ch.AlraBex.Lantaria.Xnp;
using Xunit;
using XnpMessageV2 = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;
using XnpMessageFactoryV2 = ch.AlraBex.Lantaria.Xnp.V2.XnpMessageFactory;

namespace Lantaria.Tests
{
	public class XnpProtocolTests
	{
		[Fact]
		public void V2MessageWrittenToBinaryIsReadBackByTheFactory()
		{
			var sections = new XnpSectionCollection();
			sections.Add(new XnpSection(XnpWordSize.Word32, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }));
			sections.Add(new XnpSection(XnpWordSize.Word8, new byte[] { 9, 10, 11 }));
			var message = new XnpMessageV2(sections) { CommandResponseId = 0x0102, StatusId = 1, SequenceId = 77 };

			var read = (XnpMessageV2)new XnpMessageFactoryV2().ReadStream(new MemoryStream(message.ToBinary()));

			Assert.Equal((ushort)0x0102, read.CommandResponseId);
			Assert.Equal((ushort)1, read.StatusId);
			Assert.Equal(77u, read.SequenceId);
			Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, read.Sections[XnpWordSize.Word32].Data);
			Assert.Equal(new byte[] { 9, 10, 11 }, read.Sections[XnpWordSize.Word8].Data);
		}
	}
}
