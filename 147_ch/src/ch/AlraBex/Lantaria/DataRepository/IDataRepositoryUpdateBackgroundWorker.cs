using System;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataRepository
{
	/// <summary>
	/// Defines a background worker that is able to update a <see cref="IDataRepository"/>.
	/// </summary>
	public interface IDataRepositoryUpdateBackgroundWorker : IBackgroundWorker, IDisposable
	{
		/// <summary>
		/// Occurs when the msg to repository preparation is about to start.
		/// </summary>
		event EventHandler<IDataRepositoryUpdaterBackgroundWorkerExecutionContext> PreparingDataRepositoryUpdate;

		/// <summary>
		/// Occurs when the background worker finish the data repository update.
		/// </summary>
		event EventHandler<IDataRepositoryUpdaterBackgroundWorkerExecutionContext> FinalizingDataRepositoryUpdate;

		/// <summary>
		/// Occur when the data repository has been updated and is ready.
		/// </summary>
		event EventHandler<DataRepositoryUpdatedEventArgs> DataRepositoryUpdated;
	}
}
