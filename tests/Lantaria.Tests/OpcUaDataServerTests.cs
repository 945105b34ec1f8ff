using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Security.Cryptography.X509Certificates;
using Calrito.Opc.Ua.Server;
using Calrito.Opc.Ua.Server.Types;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.OpcUa.Data.Quality;
using ch.AlraBex.Lantaria.OpcUa.DataServer;
using ch.AlraBex.Lantaria.OpcUa.DataServer.States;
using Opc.Ua;
using Opc.Ua.Server;
using Xunit;

namespace Lantaria.Tests
{
	public class OpcUaDataServerTests
	{
		private class Fake<T> : RealProxy
		{
			private readonly Func<string, object> _answer;

			public Fake(Func<string, object> answer)
				: base(typeof(T))
			{
				_answer = answer;
			}

			public static T Create(Func<string, object> answer)
			{
				return (T)new Fake<T>(answer).GetTransparentProxy();
			}

			public override IMessage Invoke(IMessage message)
			{
				IMethodCallMessage call = (IMethodCallMessage)message;
				return new ReturnMessage(_answer(call.MethodName), null, 0, call.LogicalCallContext, call);
			}
		}

		private class ReverseConnectServer : UaServer
		{
			public void Update(ApplicationConfiguration configuration)
			{
				OnUpdateConfiguration(configuration);
			}
		}

		private static int GetFreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		[Fact]
		public void TheDataServerComponentPublishesTheConfigurationViewsBehindTheToolkitLicence()
		{
			int port = GetFreePort();
			X509Certificate2 certificate = new X509CertificateBuilder { SubjectName = "CN=OpcUaTest" }.Build();
			using (DataServerComponent component = new DataServerComponent(Fake<IConfigurationRootNode>.Create(member => member == "GetChildren" ? new ReadOnlyCollection<IConfigurationNode>(new IConfigurationNode[0]) : null), "OpcUaTest", (ushort)port, null, certificate, "urn:localhost:OpcUaTest"))
			{
				component.Start();
				Uri endpoint = component.Endpoints.Single();
				Assert.Equal(port, endpoint.Port);

				StandardServer server = ServerRegistry.Find(endpoint.ToString());
				ushort namespaceIndex = (ushort)server.NamespaceUris.GetIndex(DataServerNamespaceNameProvider.PreviousNamespaceName);
				DataValueCollection names = new ServerComplexTypesLoader(server).Read(new ReadValueIdCollection
				{
					new ReadValueId { NodeId = new NodeId("Hardware", namespaceIndex), AttributeId = Attributes.BrowseName },
					new ReadValueId { NodeId = new NodeId("Machinery", namespaceIndex), AttributeId = Attributes.BrowseName }
				});
				Assert.Equal(new[] { "Hardware", "Machinery" }, names.Select(value => ((QualifiedName)value.Value).Name));

				ServiceResultException refused = Assert.Throws<ServiceResultException>(() => server.Read(new RequestHeader(), 0, TimestampsToReturn.Both, new ReadValueIdCollection { new ReadValueId { NodeId = new NodeId("Hardware", namespaceIndex), AttributeId = Attributes.BrowseName } }, out DataValueCollection _, out DiagnosticInfoCollection _));
				Assert.Equal(StatusCodes.BadLicenseExpired, refused.StatusCode);
			}
		}

		[Fact]
		public void AConfiguredReverseConnectionIsKeptOnceWhenTheConfigurationIsUpdatedAgain()
		{
			ApplicationConfiguration configuration = new ApplicationConfiguration { ServerConfiguration = new ServerConfiguration { ReverseConnect = new ReverseConnectServerConfiguration() } };
			configuration.ServerConfiguration.ReverseConnect.Clients.Add(new ReverseConnectClient { EndpointUrl = "opc.tcp://localhost:4841" });
			ReverseConnectServer server = new ReverseConnectServer();

			server.Update(configuration);
			server.Update(configuration);

			Assert.Equal(new Uri("opc.tcp://localhost:4841"), server.GetReverseConnections().Keys.Single());
		}

		[Fact]
		public void AStatusCodeWithTheUncertainSeverityReadsAsUncertain()
		{
			Assert.Equal(OpcUaQualitySeverity.Good, new OpcUaQuality(0x00000000u).QualitySeverity);
			Assert.Equal(OpcUaQualitySeverity.Uncertain, new OpcUaQuality(0x40000000u).QualitySeverity);
			Assert.Equal(OpcUaQualitySeverity.Bad, new OpcUaQuality(0x80000000u).QualitySeverity);
			Assert.Equal(OpcUaQualitySeverity.Reserved, new OpcUaQuality(0xC0000000u).QualitySeverity);
		}

		[Fact]
		public void AnXyArrayNodeGivesItsValuesTheYUnitAndItsXAxisTheXUnit()
		{
			uint nextId = 0;
			FolderState parent = new FolderState(null);
			XYArrayItemState orbit = StateHelper.CreateArrayItemState(parent, () => new NodeId(++nextId), "Orbit", new SystemContext(), "mm", "millimetre", 0f, 10f, "X", "um", "micrometre", 0f, 200f, "Y");

			Assert.Equal("um", orbit.EngineeringUnits.Value.DisplayName.Text);
			Assert.Equal("mm", orbit.XAxisDefinition.Value.EngineeringUnits.DisplayName.Text);
		}
	}
}
