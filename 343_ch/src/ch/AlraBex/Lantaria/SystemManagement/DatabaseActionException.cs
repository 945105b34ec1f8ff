using System;

namespace ch.AlraBex.Lantaria.SystemManagement
{
	public class DatabaseActionException : Exception
	{
		public IStep Step { get; }

		public DatabaseActionException(string message)
			: base(message)
		{
		}

		public DatabaseActionException(string message, IStep step)
			: base(message)
		{
			Step = step;
		}
	}
}
