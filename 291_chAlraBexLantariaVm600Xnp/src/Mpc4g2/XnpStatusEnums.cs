using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2
{
	public enum XnpMessageStatus : ushort
	{
		Empty = XnpGlobalStatus.REQUEST,
		WrongParmeter = XnpGlobalStatus.INVALID_ARGUMENT
	}

	public enum GetDataResponseMessageStatus : ushort
	{
		Ok = XnpGlobalStatus.SUCCESS,
		UnknownParameter = XnpGlobalStatus.INVALID_ARGUMENT,
		NoDataPresent = XnpGlobalStatus.DATA_NOT_AVAILABLE
	}

	public enum GetDataAvailabilityReponseStatus : ushort
	{
		Ok = XnpGlobalStatus.SUCCESS,
		NoDataPresent = XnpGlobalStatus.DATA_NOT_AVAILABLE
	}

	public enum GetDirectDataAvailabilityResponseStatus : ushort
	{
		Ok = XnpGlobalStatus.SUCCESS,
		OkNoDataPresent = XnpGlobalStatus.DATA_NOT_AVAILABLE
	}

	public enum FirmwareUpgradeStatus : ushort
	{
		Error = XnpGlobalStatus.FAILED
	}

	public enum XnpSuccessStatus : ushort
	{
		SUCCESS = XnpGlobalStatus.SUCCESS
	}

	public enum XnpSignCardErrorStatus : ushort
	{
		STATUS_ERROR_SIGN_CARD_FAILED = 0x3013
	}

	public static class XnpWord
	{
		public const int Xnp600WDataTypeByteCount = 4;
	}
}
