using Grpc.Core;
using System;

namespace ch.AlraBex.Lantaria.Communication.Client
{
	/// <summary>
	/// Type of all communication errors which can occur while calling a gRPC service
	/// </summary>
	public class LantariaCommunicationException : Exception
	{
		/// <summary>
		/// ctor to pass the inner RpcException as inner error
		/// </summary>
		/// <param name="innerException"></param>
		public LantariaCommunicationException(RpcException innerException)
			: base(innerException.Message, innerException) { }
	}
}
