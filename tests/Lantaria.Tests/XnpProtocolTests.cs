using System.IO;
using System;
using System.Linq;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V1.NtpConfiguration;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TimeReferenceConfiguration;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using Xunit;
using TelvodexMessageFactory = ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TelvodexMessageFactory;
using TelvodexStatus = ch.AlraBex.Lantaria.Telvodex.Xnp.V1.XnpStatus;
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

		[Fact]
		public void TelvodexNtpReplyBuiltForSendingGivesItsConfiguration()
		{
			var configuration = new NtpConfiguration("10.0.0.1");
			var reply = new GetNtpConfigurationResponseTelvodexMessage(configuration) { StatusId = TelvodexStatus.Successful };

			Assert.Same(configuration, reply.Configuration);
		}

		[Fact]
		public void TelvodexSetTimeReferenceReplyIsDecodedByTheResponseFactory()
		{
			var reply = TelvodexMessageFactory.TelvoDexResponseFactory.ReadStream(new MemoryStream(new SetTimeReferenceConfigurationResponseTelvodexMessage().ToBinary()));

			Assert.IsType<SetTimeReferenceConfigurationResponseTelvodexMessage>(reply);
		}

		[Fact]
		public void Xmc16DataAvailabilityReplyGivesChannelAndTimestamps()
		{
			var data = BitConverter.GetBytes(2u)
				.Concat(BitConverter.GetBytes(60u)).Concat(BitConverter.GetBytes(500u))
				.Concat(BitConverter.GetBytes(3600u)).Concat(BitConverter.GetBytes(0u)).ToArray();
			var sections = new XnpSectionCollection();
			sections.Add(new XnpSection(XnpWordSize.Word32, data));
			sections.Add(new XnpSection(XnpWordSize.Word8, new byte[] { 5 }));

			var reply = new GetDataAvailabilityResponseXmc16Message(false, 1, sections);

			Assert.Equal((byte)5, reply.ChannelId);
			Assert.Equal(new[] { new DateTime(1970, 1, 1, 0, 1, 0, DateTimeKind.Utc).AddTicks(5), new DateTime(1970, 1, 1, 1, 0, 0, DateTimeKind.Utc) }, reply.DataAvailability.ToArray());
		}

		[Fact]
		public void V2FactoryFindsTheMessageAfterLeadingBytes()
		{
			var message = new XnpMessageV2(new XnpSectionCollection()) { CommandResponseId = 0x0102, StatusId = 1, SequenceId = 78 };
			var stream = new MemoryStream(new byte[] { 1, 2, 3 }.Concat(message.ToBinary()).ToArray());

			var reading = Task.Run(() => new XnpMessageFactoryV2().ReadStream(stream));

			Assert.True(reading.Wait(5000));
			Assert.Equal(78u, reading.Result.SequenceId);
		}

		[Fact]
		public void Xmc16DataAvailabilityFragmentGivesChannelAndTimestamps()
		{
			var sections = new XnpSectionCollection();
			sections.Add(new XnpSection(XnpWordSize.Word32, BitConverter.GetBytes(1u).Concat(BitConverter.GetBytes(60u)).Concat(BitConverter.GetBytes(0u)).ToArray()));
			sections.Add(new XnpSection(XnpWordSize.Word8, new byte[] { 5 }));

			var reply = new GetDataAvailabilityResponseXmc16Message(true, 0x3001, sections);

			Assert.Equal((byte)5, reply.ChannelId);
			Assert.Equal(new[] { new DateTime(1970, 1, 1, 0, 1, 0, DateTimeKind.Utc) }, reply.DataAvailability.ToArray());
		}

		[Fact]
		public void DisabledTimeSynchronizationIsReadBackFromItsText()
		{
			var text = new TimeSynchronizationConfiguration(TimeSynchronizationMode.Disabled).ToXmlString();

			Assert.True(TimeSynchronizationConfiguration.TryParse(text, out var configuration));
			Assert.Equal(TimeSynchronizationMode.Disabled, configuration.ServerType);
		}
	}
}
