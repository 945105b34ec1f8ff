using System;

namespace ch.AlraBex.Lantaria.Client.Vision
{
	public class InvalidRemoteAccessPermissionException : Exception
	{
		public InvalidRemoteAccessPermissionException()
		{
		}
	}
}
