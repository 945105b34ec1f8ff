using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using ch.AlraBex.Lantaria.Discovery;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.CustomBonjour;
using Lantaria.Discovery.Bonjour.DataModel.Data;
using Lantaria.Discovery.Bonjour.DataModel.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using Lantaria.Discovery.Bonjour.DnsSd;
using Lantaria.Discovery.Bonjour.DnsSd.Data;
using Lantaria.Discovery.Bonjour.MDns;
using Lantaria.Discovery.Bonjour.MDns.Data;
using NetMulticastDNS.Messages;
using Xunit;

namespace Lantaria.Tests
{
	public class DiscoveryTests
	{
		[Fact]
		public void MulticastDnsQueryIsWrittenInDnsWireFormatAndReadBack()
		{
			var flags = new MessageHeaderFlags(queryResponseFlag: false, operationCode: OperationCode.Query, isTruncated: false, authoritativeAnswer: false, recursionDesired: false, availableRecursion: false, responseCode: ResponseCode.NoError);
			var questions = new List<Question>
			{
				new Question(new SimpleName("_xnp-main._tcp.local"), InternetClassType.PTR, QClass.Internet),
				new Question(new SimpleName("_xnp-sysconfig._tcp.local"), InternetClassType.PTR, QClass.Internet)
			};
			var query = new Message(new MessageHeader(MessageId.MessageIdZero, flags, 2, 0, 0, 0), questions);

			var stream = new MemoryStream();
			using (var serializer = new StreamSerializer(stream))
			{
				query.WriteToStream(serializer);
			}
			byte[] bytes = stream.ToArray();

			// RFC 1035 4.1.1 header: id 0 (RFC 6762 18.1), flags 0 for a standard query, QDCOUNT 2 big-endian.
			Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 2, 0, 0, 0, 0, 0, 0 }, bytes.Take(12).ToArray());
			// Length-prefixed labels ending in the root label, then QTYPE PTR (12) and QCLASS IN (1).
			Assert.Equal(9, bytes[12]);
			Assert.Equal(new byte[] { 4, (byte)'_', (byte)'t', (byte)'c', (byte)'p', 5 }, bytes.Skip(22).Take(6).ToArray());
			Assert.Equal(new byte[] { 0, 0, 12, 0, 1 }, bytes.Skip(33).Take(5).ToArray());
			// RFC 1035 4.1.4: the repeated suffix "_tcp.local" becomes a pointer to offset 22.
			Assert.Equal(14, bytes[38]);
			Assert.Equal(new byte[] { 0xC0, 22, 0, 12, 0, 1 }, bytes.Skip(53).ToArray());

			Message decoded;
			using (var deserializer = new StreamDeserializer(new MemoryStream(bytes)))
			{
				decoded = new Message(deserializer);
			}

			Assert.False(decoded.Header.Flags.IsResponse);
			Assert.Equal(OperationCode.Query, decoded.Header.Flags.OperationCode);
			Assert.Equal(0, decoded.Header.MessageId.Value);
			Assert.Equal(questions, decoded.Questions.ToList());
			Assert.Equal("_xnp-sysconfig._tcp.local", decoded.Questions.Last().Name.GetFullName());
			Assert.Empty(decoded.Answers);
		}

		[Fact]
		public void NonAsciiNamesAndTextLinesSurviveTheDnsWireFormat()
		{
			var flags = new MessageHeaderFlags(isResponse: true, operationCode: OperationCode.Query, aaFlag: true, tcFlag: false, rdFlag: false, raFlag: false, responseCode: ResponseCode.NoError);
			var text = new TextGenericResourceRecord(new HostName("Pumpe Süd._xnp-main._tcp.local"), TimeSpan.FromSeconds(120), new Text(new[] { "site=Zürich" }), true, true);
			var response = new Message(new MessageHeader(MessageId.MessageIdZero, flags, 0, 1, 0, 0), new List<Question>(), new IResource[] { text }, new List<IResource>(), new List<IResource>());

			var stream = new MemoryStream();
			using (var serializer = new StreamSerializer(stream))
			{
				response.WriteToStream(serializer);
			}

			// RFC 1035 label and character-string lengths count UTF-8 bytes, not characters.
			using (var deserializer = new StreamDeserializer(new MemoryStream(stream.ToArray())))
			{
				var decoded = (TextGenericResourceRecord)new Message(deserializer).Answers.Single();
				Assert.Equal("Pumpe Süd._xnp-main._tcp.local", decoded.Name.GetFullName());
				Assert.Equal(new[] { "site=Zürich" }, decoded.Data.Lines);
			}
		}

		[Fact]
		public void AaaaRecordIsReadAsSixteenByteAddress()
		{
			// Owner "host.local", type AAAA (28), class IN, TTL 120 s, RDLENGTH 16 (RFC 3596).
			var bytes = new byte[] { 4, (byte)'h', (byte)'o', (byte)'s', (byte)'t', 5, (byte)'l', (byte)'o', (byte)'c', (byte)'a', (byte)'l', 0, 0, 28, 0, 1, 0, 0, 0, 120, 0, 16 }
				.Concat(IPAddress.Parse("fe80::1").GetAddressBytes()).ToArray();

			using (var deserializer = new StreamDeserializer(new MemoryStream(bytes)))
			{
				var record = (InternetProtocolAddressGenericResourceRecord)ResourceGeneration.GenerateResource(deserializer);
				Assert.Equal(IPAddress.Parse("fe80::1"), record.Data.Address);
			}
		}

		[Fact]
		public void HostServiceProviderChecksTheRequestBeforeAnyLookup()
		{
			using (var provider = new LanneNoNetworkNodeProvider())
			{
				LanneNoNetworkNodeService service;
				var hostIdentifier = new CustomBonjourHostServiceNodeIdentifier("install-1");
				var serverIdentifier = new CustomBonjourServerServiceNodeIdentifier("install-1", "main");

				Assert.Equal(LanneNoNetworkNodeProvider.HostServiceNetworkNodeType, provider.CompatibleNetworkNodeType);
				// Only host-service identifiers, and only the host node's service type, can be resolved.
				Assert.Throws<ArgumentException>(() => provider.TryResolveService(serverIdentifier, LanneNoNetworkNode.ServiceType, TimeSpan.FromSeconds(1), out service));
				Assert.Throws<NotSupportedException>(() => provider.TryResolveService(hostIdentifier, LantariaServerNetworkNode.ServiceType, TimeSpan.FromSeconds(1), out service));
				// A mixed list is rejected as a whole.
				Assert.Throws<ArgumentException>(() => provider.TryResolveServices<LanneNoNetworkNodeService>(new INetworkNodeIdentifier[] { hostIdentifier, serverIdentifier }, LanneNoNetworkNode.ServiceType, CancellationToken.None));
			}
		}

		[Fact]
		public void AServiceClearedFromTheCacheIsReportedRemovedOnce()
		{
			const string serviceName = "Rack 3._xnp-main._tcp.local";
			var resources = new IResource[]
			{
				new PointerGenericResourceRecord(new SimpleName("_xnp-main._tcp.local"), TimeSpan.FromMinutes(2), new HostName(serviceName), false),
				new ServiceInformationGenericResourceRecord(new ServiceName(serviceName), TimeSpan.FromMinutes(2), new ServiceInformation(0, 0, 5000, new HostName("rack3.local")), true),
				new InternetProtocolAddressGenericResourceRecord(new HostName("rack3.local"), TimeSpan.FromMinutes(2), new InternetProtocolAddressV4(IPAddress.Loopback), true)
			};
			var removed = new List<string>();
			Action<ServiceInstance> onRemoved = instance => removed.Add(instance.FullName);
			Guid token = Cache.Instance.Start(instance => instance.FullName == serviceName);
			Cache.Instance.ServiceRemoved += onRemoved;
			try
			{
				typeof(Cache).GetMethod("HandleNewResourcesDeclaration", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(Cache.Instance, new object[] { NodeDiscovery.Instance, IPAddress.Loopback, new Source(IPAddress.Loopback, 5353), resources });
				Assert.NotNull(Cache.Instance.FindService(serviceName));

				Cache.Instance.ClearCacheEntry(serviceName);

				Assert.Null(Cache.Instance.FindService(serviceName));
				Assert.Equal(new[] { serviceName }, removed);
			}
			finally
			{
				Cache.Instance.ServiceRemoved -= onRemoved;
				Cache.Instance.Stop(token);
			}
		}
	}
}
