namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IStorageSpaceWatcher : IDisposable
	{
		long FreeSpace { get; }

		float RatioFree { get; }

		TimeSpan CheckRate { get; set; }

		ICollection<long> FreeSpaceLimits { get; }

		ICollection<float> RatioFreeLimits { get; }

		event EventHandler FreeSpaceLimitPassed;

		event EventHandler RatioFreeLimitPassed;

		void Start();
	}
}
