using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Belrevia.Protocol.CardAcquisitionServer.GetFile;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Telvodex.Modbus.GetConfiguration;
using ch.AlraBex.Lantaria.Xnp;
using Xunit;

namespace Lantaria.Tests
{
	public class BelreviaProtocolTests
	{
		static void WriteInt(NetworkStream stream, int value)
		{
			stream.Write(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(value)), 0, 4);
		}

		static int ReadInt(BinaryReader reader)
		{
			return IPAddress.NetworkToHostOrder(reader.ReadInt32());
		}

		static Task<string> ServeCard(TcpListener listener, byte[] payload, int payloadSizeSent, int status)
		{
			return Task.Run(() =>
			{
				using (var client = listener.AcceptTcpClient())
				using (var stream = client.GetStream())
				{
					var reader = new BinaryReader(stream);
					WriteInt(stream, 1);
					var command = Encoding.UTF8.GetString(reader.ReadBytes(ReadInt(reader)));
					reader.ReadBytes(ReadInt(reader));
					WriteInt(stream, payloadSizeSent);
					stream.Write(payload, 0, payload.Length);
					if (payloadSizeSent == payload.Length)
						WriteInt(stream, status);
					return command;
				}
			});
		}

		[Fact]
		public void CardFileIsRequestedByNameAndShortReplyIsRejected()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				var endPoint = (IPEndPoint)listener.LocalEndpoint;
				var served = ServeCard(listener, new byte[] { 1, 2, 3 }, 3, 0);
				Assert.Equal(new byte[] { 1, 2, 3 }, GetFile.Execute(endPoint, "a.cfg"));
				Assert.Equal("readFile:a.cfg\0", served.Result);

				served = ServeCard(listener, new byte[] { 1, 2 }, 10, 0);
				Assert.ThrowsAny<SocketException>(() => GetFile.Execute(endPoint, "a.cfg"));
				served.Wait();
			}
			finally
			{
				listener.Stop();
			}
		}

		[Fact]
		public void ModbusConfigurationReadRejectsTruncatedVersion()
		{
			var listener = new TcpListener(IPAddress.Loopback, 16002);
			listener.Start();
			try
			{
				var served = Task.Run(() =>
				{
					using (var client = listener.AcceptTcpClient())
						client.GetStream().Write(new byte[] { 0, 0 }, 0, 2);
				});
				Assert.ThrowsAny<SocketException>(() => GetConfiguration.Execute(IPAddress.Loopback));
				served.Wait();
			}
			finally
			{
				listener.Stop();
			}
		}

		[Fact]
		public void FirmwareUploadRequestIsEncodedAndMalformedReplyRejected()
		{
			var type = Type.GetType("ch.AlraBex.Lantaria.Xnp.Belrevia.Command0X0007, ch.AlraBex.Lantaria.Xnp.Belrevia", true);
			var request = (XnpMessage)Activator.CreateInstance(type, new object[] { new byte[] { 9, 8, 7 } });

			var binary = request.ToBinary();

			Assert.Equal(27, binary.Length);
			Assert.Equal(3, binary[6]);
			Assert.Equal(4, binary[7]);
			Assert.Equal((ushort)0x0007, BitConverter.ToUInt16(binary, 8));
			Assert.Equal(3, BitConverter.ToInt32(binary, 20));
			Assert.Equal(new byte[] { 9, 8, 7 }, new[] { binary[24], binary[25], binary[26] });

			var createMessage = type.GetMethod("CreateMessage", BindingFlags.Public | BindingFlags.Static);
			var noFirmware = new XnpSectionCollection();
			noFirmware.Add(new XnpSection(XnpWordSize.Word8, new byte[] { 1 }));
			var error = Assert.Throws<TargetInvocationException>(() => createMessage.Invoke(null, new object[] { (byte)0, noFirmware }));
			Assert.Equal(XnpErrorCode.UnableToParseSectionData, Assert.IsType<XnpException>(error.InnerException).ErrorCode);
		}

		[Fact]
		public void CardAcquisitionConfigurationInTheWrittenFormGivesItsManagedCards()
		{
			var configuration = new Telvodex2DeviceConfiguration(null, null, "[XMC]\nIP_Addr=\"192.168.1.1\"\nCardNum=0\n\n[XMC]\nIP_Addr=\"192.168.1.2\"\nCardNum=1\n");

			var cards = configuration.GetManagedCardInfoFromCardAcquisitionServer();

			Assert.Equal(IPAddress.Parse("192.168.1.1"), cards[0]);
			Assert.Equal(IPAddress.Parse("192.168.1.2"), cards[1]);
		}
	}
}
