namespace ch.AlraBex.Lantaria.Client.Filters
{
	public enum BufferLimitationMode
	{
		ByItemCount,
		ByTimeSpan,
		Unlimited
	}
}
