using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core
{
	/// <inheritdoc/>
	public class CoreComponentsWatcher : ICoreComponentsWatcher
	{
		/// <summary>
		/// Used by the single-argument overload; a caller passing its own timeout bypasses it.
		/// </summary>
		private static readonly TimeSpan _defaultTimeout = TimeSpan.FromSeconds(30);

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CoreComponentsWatcher));

		private readonly IEnumerable<ICoreComponent> _coreComponents;

		/// <summary> Intializes a new instance of the <see cref="CoreComponentsWatcher" />. </summary>
		/// <param name="coreManager"> The core-manager. </param>
		/// <exception cref="ArgumentNullException"> If coreManager is null. </exception>
		public CoreComponentsWatcher(ICoreManager coreManager)
		{
			if (coreManager == null)
			{
				throw new ArgumentNullException(nameof(coreManager));
			}

			// Add the coreManager, because we allow to wait for its state as well.

			_coreComponents = coreManager.CoreComponents.Union(new[] { coreManager });
		}

		/// <inheritdoc/>
		public bool WaitForComponentsRunning(IEnumerable<ComponentIdentifier> componentIdentifiers)
		{
			return WaitForComponentsRunning(componentIdentifiers, _defaultTimeout);
		}

		/// <inheritdoc/>
		public bool WaitForComponentsRunning(IEnumerable<ComponentIdentifier> componentIdentifiers, TimeSpan timeout)
		{
			if (componentIdentifiers == null)
			{
				throw new ArgumentNullException(nameof(componentIdentifiers));
			}

			// Deferred query: it is re-evaluated on every poll, and identifiers matching no
			// component are silently ignored.
			var components = _coreComponents.Where(c => componentIdentifiers.Contains(c.ComponentId));

			// Throws only when none of the ids match; a partial match waits just for the
			// components found.
			if (!components.Any())
			{
				throw new ArgumentException("No core component found with the given ids");
			}

			_logger.Debug("waiting for " + string.Join(", ", componentIdentifiers));

			var start = DateTime.UtcNow;

			bool ready;
			// States are checked before the first sleep, so already-running components return true
			// without delay. A zero timeout still checks once.
			do
			{
				ready = components.All(c => c.State == ComponentState.Running);
				if (!ready)
				{
					// Give it some time, but not too much.
					Thread.Sleep(50);
				}
			}
			while (!ready && (DateTime.UtcNow - start) < timeout);

			// False means at least one component was not Running when the timeout elapsed.
			_logger.Debug(ready ? "finished" : "timed out");
			return ready;
		}
	}
}
