using System;

namespace ch.AlraBex.Lantaria.Xnp
{
	[Serializable]
	public class XnpException : Exception
	{
		public XnpErrorCode ErrorCode { get; }

		public XnpException(XnpErrorCode errorCode, string message)
			: base(message)
		{
			ErrorCode = errorCode;
		}

		public XnpMessage XnpMessage { get; }

		public XnpException(XnpErrorCode errorCode, string message, XnpMessage xnpMessage)
			: base(message)
		{
			ErrorCode = errorCode;
			XnpMessage = xnpMessage;
		}

		public XnpException(XnpErrorCode errorCode, string message, Exception innerException)
			: base(message, innerException)
		{
			ErrorCode = errorCode;
		}
	}
}
