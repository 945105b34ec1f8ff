namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
	public enum SerializeResult
	{
		Success,
		SuccessWithAlreadyPresentData,
		ItemTimestampNotInOrder
	}
}
