using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Updater
{
	internal sealed class HdDataRepositoryUpdaterBackgroundWorkerExecutionContext : IDataRepositoryUpdaterBackgroundWorkerExecutionContext
	{
		private readonly Action<int, int, string> _preparingProgressChanged;

		private readonly Action<int, int, string> _finalizingProgressChanged;

		public HdDataRepositoryUpdaterBackgroundWorkerExecutionContext(Action<int, int, string> preparingProgressChanged, Action<int, int, string> finalizingProgressChanged)
		{
			_preparingProgressChanged = preparingProgressChanged ?? throw new ArgumentNullException(nameof(preparingProgressChanged));
			_finalizingProgressChanged = finalizingProgressChanged ?? throw new ArgumentNullException(nameof(finalizingProgressChanged));
		}

		public void PreparingProgressChanged(int currentStep, int totalSteps, string message)
		{
			_preparingProgressChanged(currentStep, totalSteps, message);
		}

		public void FinalizingProgressChanged(int currentStep, int totalSteps, string message)
		{
			_finalizingProgressChanged(currentStep, totalSteps, message);
		}
	}
}
