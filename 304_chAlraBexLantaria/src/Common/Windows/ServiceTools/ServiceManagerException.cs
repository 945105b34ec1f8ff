using System;

namespace ch.AlraBex.Lantaria.Common.Windows.ServiceTools
{
	[Serializable]
	public class ServiceManagerException : Exception
	{
		public ServiceManagerException(string message)
			: base(message)
		{
		}

		public ServiceManagerException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
