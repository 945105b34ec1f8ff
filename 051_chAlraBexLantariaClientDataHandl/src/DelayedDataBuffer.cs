using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataHandling;

internal sealed class DelayedDataBuffer : IDisposable
{
	private readonly object _syncLock = new object();

	private readonly DataItemSet _destination;

	private readonly Timer _timer;

	private List<ILantariaDataItem> _pendingItems = new List<ILantariaDataItem>();

	private bool _disposed;

	public DelayedDataBuffer(DataItemSet destination, TimeSpan acceptableDelay)
	{
		_destination = destination ?? throw new ArgumentNullException(nameof(destination));
		_timer = new Timer(OnTimer, null, acceptableDelay, acceptableDelay);
	}

	public void Enqueue(IEnumerable<ILantariaDataItem> items)
	{
		lock (_syncLock)
		{
			if (!_disposed)
			{
				_pendingItems.AddRange(items);
			}
		}
	}

	private void OnTimer(object state)
	{
		List<ILantariaDataItem> items;
		lock (_syncLock)
		{
			if (_disposed || _pendingItems.Count == 0)
			{
				return;
			}
			items = _pendingItems;
			_pendingItems = new List<ILantariaDataItem>();
		}
		_destination.SetRange(items);
	}

	public void Dispose()
	{
		lock (_syncLock)
		{
			_disposed = true;
			_pendingItems.Clear();
		}
		_timer.Dispose();
	}
}
