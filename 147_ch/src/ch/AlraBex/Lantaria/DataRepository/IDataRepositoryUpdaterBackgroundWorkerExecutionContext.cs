namespace ch.AlraBex.Lantaria.DataRepository
{
	/// <summary>
	/// Allows to notify of progress changed when updating a <see cref="IDataRepository"/>.
	/// </summary>
	public interface IDataRepositoryUpdaterBackgroundWorkerExecutionContext
	{
		/// <summary>
		/// Notifies of the progress change update preparation a <see cref="IDataRepository"/>.
		/// </summary>
		/// <param name="currentStep">The current step.</param>
		/// <param name="totalSteps">The total steps.</param>
		void PreparingProgressChanged(int currentStep, int totalSteps, string message);

		/// <summary>
		/// Notifies of the progress changed when finalizing a <see cref="IDataRepository"/> update..
		/// </summary>
		/// <param name="currentStep">The current step.</param>
		/// <param name="totalSteps">The total steps.</param>
		void FinalizingProgressChanged(int currentStep, int totalSteps, string message);
	}
}
