using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Compression;
using ch.AlraBex.Lantaria.Vm600.Xnp.Cpu;
using Xunit;

namespace Lantaria.Tests
{
	public class CpuCardFileCommandTests
	{
		static void WriteInt(Stream stream, int value)
		{
			stream.Write(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(value)), 0, 4);
		}

		static int ReadInt(BinaryReader reader)
		{
			return IPAddress.NetworkToHostOrder(reader.ReadInt32());
		}

		[Fact]
		public void CardSettingIsReadByTheFileNameInTheCommand()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				var served = Task.Run(() =>
				{
					using (var client = listener.AcceptTcpClient())
					using (var stream = client.GetStream())
					{
						var reader = new BinaryReader(stream);
						WriteInt(stream, 1);
						var command = Encoding.UTF8.GetString(reader.ReadBytes(ReadInt(reader)));
						var dataSize = ReadInt(reader);
						var reply = CompressionUtil.Zip("<CardAcquisitionServer/>");
						WriteInt(stream, reply.Length);
						stream.Write(reply, 0, reply.Length);
						WriteInt(stream, (int)CommandStatus.Success);
						return Tuple.Create(command, dataSize);
					}
				});

				Assert.Equal("<CardAcquisitionServer/>", new CpuDeviceCommunicator().GetStringConfiguration((IPEndPoint)listener.LocalEndpoint));
				Assert.Equal("readFile:cardAcquisitionServer.vme.gz\0", served.Result.Item1);
				Assert.Equal(0, served.Result.Item2);
			}
			finally
			{
				listener.Stop();
			}
		}
	}
}
