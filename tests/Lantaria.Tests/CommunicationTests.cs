using System;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition;
using Grpc.Core;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Client;
using ProtoBuf.Grpc.Configuration;
using Xunit;

namespace Lantaria.Tests
{
	public class CommunicationTests
	{
		[ServiceContract]
		public interface IEchoMainService : IMainService
		{
			[OperationContract]
			void Reject();
		}

		private class EchoMainService : Service, IEchoMainService
		{
			public int HelloCount;

			public void Hello() => ExecuteServerMethodSafely(nameof(Hello), () => HelloCount++);

			public void Reject() => ExecuteServerMethodSafely(nameof(Reject), () => throw new ArgumentException("rejected"));
		}

		private class GrpcCoreServerBinder : ServerBinder
		{
			protected override bool TryBind<TService, TRequest, TResponse>(ServiceBindContext bindContext, Method<TRequest, TResponse> method, MethodStub<TService> stub)
			{
				ServerServiceDefinition.Builder builder = (ServerServiceDefinition.Builder)bindContext.State;
				builder.AddMethod(method, stub.CreateDelegate<UnaryServerMethod<TRequest, TResponse>>());
				return true;
			}
		}

		[Fact]
		public void ServiceCallsOverGrpcReturnResultsAndMapArgumentErrorsToInvalidArgument()
		{
			EchoMainService service = new EchoMainService();
			ServerServiceDefinition.Builder builder = ServerServiceDefinition.CreateBuilder();
			new GrpcCoreServerBinder().Bind(builder, typeof(EchoMainService), null, service);
			Grpc.Core.Server server = new Grpc.Core.Server { Services = { builder.Build() }, Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) } };
			server.Start();
			Channel channel = new Channel("127.0.0.1", server.Ports.Single().BoundPort, ChannelCredentials.Insecure);
			try
			{
				IEchoMainService client = channel.CreateGrpcService<IEchoMainService>();
				client.Hello();
				client.Hello();
				RpcException error = Assert.Throws<RpcException>(() => client.Reject());
				Assert.Equal(2, service.HelloCount);
				Assert.Equal(StatusCode.InvalidArgument, error.StatusCode);
				Assert.Equal("rejected", error.Status.Detail);
			}
			finally
			{
				channel.ShutdownAsync().Wait();
				server.ShutdownAsync().Wait();
			}
		}

		private class EndableCallContext : ServerCallContext
		{
			public readonly CancellationTokenSource End = new CancellationTokenSource();
			protected override string MethodCore => "Subscribe";
			protected override string HostCore => "localhost";
			protected override string PeerCore => "peer";
			protected override DateTime DeadlineCore => DateTime.MaxValue;
			protected override Metadata RequestHeadersCore => new Metadata();
			protected override CancellationToken CancellationTokenCore => End.Token;
			protected override Metadata ResponseTrailersCore => new Metadata();
			protected override Status StatusCore { get; set; }
			protected override WriteOptions WriteOptionsCore { get; set; }
			protected override AuthContext AuthContextCore => null;
			protected override ContextPropagationToken CreatePropagationTokenCore(ContextPropagationOptions options) => null;
			protected override Task WriteResponseHeadersAsyncCore(Metadata responseHeaders) => Task.CompletedTask;
		}

		[Fact]
		public void ARejectedDuplicateSubscriptionThatEndsLeavesTheFirstOneSubscribed()
		{
			NotificationsHandler<int> handler = new NotificationsHandler<int>("test");
			SubscriptionsIdentifier identifier = new SubscriptionsIdentifier(Guid.NewGuid());
			EndableCallContext duplicate = new EndableCallContext();
			handler.Subscribe(identifier, new CallContext(handler, new EndableCallContext()));

			Assert.Throws<ArgumentException>(() => handler.Subscribe(identifier, new CallContext(handler, duplicate)));
			duplicate.End.Cancel();

			Assert.Throws<ArgumentException>(() => handler.Subscribe(identifier, new CallContext(handler, new EndableCallContext())));
		}

		[Fact]
		public void ActiveViewDocumentsReplyIsReadBack()
		{
			Guid id = Guid.NewGuid();
			DocumentInfo document = new DocumentInfo(id, "Plot 1", "Trend");
			GetActiveViewDocumentsReply reply = ProtoBuf.Serializer.DeepClone(new GetActiveViewDocumentsReply(new[] { document }));
			Assert.Single(reply.Documents);
			Assert.Equal(id, reply.Documents[0].Id);
			Assert.Equal("Plot 1", reply.Documents[0].Name);
			Assert.Equal("Trend", reply.Documents[0].TypeSystemName);
		}
	}
}
