namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver;

internal static class StringLiterals
{
	public const string XnpDualExtractedDataReader = "ch.AlraBex.Lantaria.Xnp.DeviceDriver.XnpDualExtractedDataReader";

	public const string CantGetDefaultEntityControllerForEntityId = "Can't get default entity controller for entity ";

	public const string ErrorGettingMultiChannelData = "Error getting multi channel data of device {0}";

	public const string ErrorGettingDataFromDataReader = "Error getting data from data reader of device {0}";

	public const string BadTupleSpecifiedForDecidingWhichDataToGet = "Bad tuple specified for deciding which data to get";

	public const string ChannelDataMgmtUnusedForThisKindOfReader = "The channel Id component is unused for this kind of data provider";

	public const string DataAvailability = "dataAvailability";
}
