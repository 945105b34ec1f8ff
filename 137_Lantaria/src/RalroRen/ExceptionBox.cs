using System;

namespace RalroRen
{
	public class ExceptionBox : Exception
	{
		public ExceptionBox(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
