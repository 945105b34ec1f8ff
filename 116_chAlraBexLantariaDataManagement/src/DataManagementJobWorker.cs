using System;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataManagement
{
	public abstract class DataManagementJobWorker : IDataManagementJobWorker, IBackgroundWorker, IDisposable
	{
		public abstract event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

		public abstract event EventHandler<CompletionProgressChangedEventArgs> RunWorkerCompleted;

		public abstract event EventHandler<string> InformationGenerated;

		public abstract bool IsBusy { get; }

		public abstract bool CancellationPending { get; }

		public abstract bool IsProgressDeterminate { get; }

		public abstract bool IsTrashable { get; }

		public abstract Task RunAsync();

		public abstract Task CancelAsync();

		public abstract void Dispose();
	}
}
