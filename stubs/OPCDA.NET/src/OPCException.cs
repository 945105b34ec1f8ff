// Stands in for the OPC DA client library: the exception carrying a COM error code.
using System;

namespace OPC
{
	public class OPCException : Exception
	{
		public const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

		public int Result { get; }

		public OPCException(int result)
			: base(string.Format("OPC error 0x{0:X8}", result))
		{
			HResult = result;
			Result = result;
		}

		public OPCException(int result, string message)
			: base(message)
		{
			HResult = result;
			Result = result;
		}
	}
}
