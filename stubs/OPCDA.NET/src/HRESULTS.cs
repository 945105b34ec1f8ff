// Stands in for the OPC DA client library: the COM result codes and their success test.
namespace OPC
{
	public static class HRESULTS
	{
		public const int S_OK = 0;

		public const int S_FALSE = 1;

		public const int E_FAIL = unchecked((int)0x80004005);

		public const int OPC_E_INVALIDHANDLE = unchecked((int)0xC0040001);

		public const int OPC_E_UNKNOWNITEMID = unchecked((int)0xC0040007);

		public const int OPC_E_INVALIDITEMID = unchecked((int)0xC0040008);

		public static bool Succeeded(int hresult)
		{
			return hresult >= 0;
		}

		public static bool Failed(int hresult)
		{
			return hresult < 0;
		}
	}
}
