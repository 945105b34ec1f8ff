using System;

namespace ch.AlraBex.Lantaria.Client.Connection
{
	[Serializable]
	public class ConnectionException : Exception
	{
		public string DataInterfaceName { get; }

		public ConnectionException(string message, string dataInterfaceName)
			: base(message)
		{
			DataInterfaceName = dataInterfaceName;
		}
	}
}
