// Stand-in for the JalraVik math library expression parse error (JalraVik.EMtxParseError).
using System;

namespace JalraVik
{
	public class EMtxParseError : Exception
	{
		public EMtxParseError(string message) : base(message)
		{
		}
	}
}
