using System.Runtime.InteropServices;

namespace QuaveTo;

public static class HRESULTS
{
	public const int S_OK = 0;

	public const int E_INVALIDARG = -2147024809;

	public const int OPC_E_INVALIDHANDLE = -1073479679;

	public const int OPC_E_DUPLICATENAME = -1073479668;

	public static string GetErrorMessage(this int hresult)
	{
		switch (hresult)
		{
		case S_OK:
			return "The operation succeeded.";
		case OPC_E_INVALIDHANDLE:
			return "The value of the handle is invalid.";
		case OPC_E_DUPLICATENAME:
			return "Duplicate name not allowed.";
		default:
			return Marshal.GetExceptionForHR(hresult)?.Message ?? $"0x{hresult:X8}";
		}
	}
}
