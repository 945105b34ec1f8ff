namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public abstract partial class HdEventsFilesWriter
	{
		public bool MaximumFileCheckEnabled { get; set; } = true;
	}
}
