#region Using Directives

using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;

#endregion

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.States
{
	/// <summary>A state reader implementation that uses a managed lifecycle for the underlying state reader.</summary>
	/// <seealso cref="IStatesReader" />
	internal class StatesReader : IStatesReader, IDisposable
	{
		private readonly ManagedLifeCycleObject<IStatesReader> m_statesReaderReaderLifecycleManager;

		/// <summary>Creates a new instance of the data reader.</summary>
		/// <param name="storageManager">The storage manager.</param>
		/// <param name="filter">The filter.</param>
		public StatesReader(IStorageManager storageManager, StatesFilter filter)
		{
			if (storageManager == null)
			{
				throw new ArgumentNullException(nameof(storageManager));
			}
			if (filter == null)
			{
				throw new ArgumentNullException(nameof(filter));
			}

			// The storage reader is created by the lifecycle object from this factory, so both
			// arguments are checked first.
			m_statesReaderReaderLifecycleManager = ManagedLifeCycleObject<IStatesReader>.Instantiate(() => storageManager.StatesAccess.ExecuteReader(filter), nameof(StatesReader));
		}

		/// <summary>Tries the read.</summary>
		/// <param name="stateItem">Item</param>
		/// <returns>True if could read</returns>
		public bool TryRead(out ILantariaStateItem stateItem)
		{
			m_statesReaderReaderLifecycleManager.ResetWatchdogTimer();
			return m_statesReaderReaderLifecycleManager.InvokedObject.TryRead(out stateItem);
		}

		/// <summary>Releases resources in case Dispose is called.</summary>
		public void Dispose()
		{
			//if the reader is not destroyed, destroy it now
			m_statesReaderReaderLifecycleManager.Dispose();
		}
	}
}
