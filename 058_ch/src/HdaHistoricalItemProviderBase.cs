/*
 * Base for providers that read historical items either synchronously or as tracked background
 * requests. Derived classes supply ReadItem and may override GetDecimationInformation.
 * GetItemsAsync wraps the reader in an AsyncHistoricalItemReader, stores it by request id and
 * forwards its packets through HistoricalItemReceived. Completion, error, explicit cancel,
 * connection loss and Dispose all remove the entry and dispose the async reader, which in turn
 * disposes the reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal abstract class HdaHistoricalItemProviderBase<TItem, TReader> : HdaProviderBase, ch.AlraBex.Lantaria.Client.DataInterfaces.IHistoricalItemProvider<TItem>, ch.AlraBex.Lantaria.Client.IProvider where TItem : class, ch.AlraBex.Lantaria.Common.Configuration.Items.ILantariaItem where TReader : class, IDisposable
{
	private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(OVNFVDYUHH.HFGAXWSGYV(5968));

	/// <summary>
	/// Guarded by locking on itself, because completion callbacks arrive on worker threads.
	/// </summary>
	private readonly Dictionary<Guid, AsyncHistoricalItemReader<TItem, TReader>> _asyncReaders;

	public event EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalItemReceivedEventArgs<TItem>> HistoricalItemReceived;

	protected HdaHistoricalItemProviderBase(ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.HdaDataInterface hdaDataInterface)
		: base(hdaDataInterface)
	{
		this._asyncReaders = new Dictionary<Guid, AsyncHistoricalItemReader<TItem, TReader>>();
	}

	protected abstract bool ReadItem(TReader reader, out TItem item);

	/// <summary>
	/// Reads until ReadItem returns false. The using block disposes the caller's reader even when a
	/// read throws.
	/// </summary>
	public TItem[] GetItems(TReader reader)
	{
		base.CheckIsConnected();
		List<TItem> list = new List<TItem>();
		using (reader)
		{
			while (this.ReadItem(reader, out var item))
			{
				list.Add(item);
			}
		}
		return list.ToArray();
	}

	/// <summary>
	/// A requestId already in use makes Add throw before any handler is attached or the task is
	/// started. Handlers are attached before Start so the first packet cannot be missed. OnCanceled
	/// is not subscribed; canceled requests are cleaned up by CancelRequest itself.
	/// </summary>
	public void GetItemsAsync(Guid requestId, TReader reader)
	{
		AsyncHistoricalItemReader<TItem, TReader> asyncReader = new AsyncHistoricalItemReader<TItem, TReader>(requestId, ReadItem, GetDecimationInformation, reader);
		lock (_asyncReaders)
		{
			_asyncReaders.Add(requestId, asyncReader);
		}
		asyncReader.OnCompleted += OnAsyncReaderCompleted;
		asyncReader.OnException += OnReaderException;
		asyncReader.OnDataReceived += OnAsyncReaderDataReceived;
		asyncReader.Start();
	}

	/// <summary>
	/// Removes the entry under the lock but cancels outside it. Cancel waits for the task, and that
	/// task's completion handler takes the same lock. An unknown id does nothing.
	/// </summary>
	public void CancelRequest(Guid requestId)
	{
		AsyncHistoricalItemReader<TItem, TReader> asyncReader;
		lock (_asyncReaders)
		{
			if (_asyncReaders.TryGetValue(requestId, out asyncReader))
			{
				_asyncReaders.Remove(requestId);
			}
		}
		if (asyncReader != null)
		{
			DisposeAsyncReader(asyncReader, cancel: true);
		}
	}

	public override void Dispose()
	{
		CancelAllPendingAsyncReaders();
		base.Dispose();
	}

	protected override void OnDataInterfaceConnectionLost(ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface sender, EventArgs args)
	{
		CancelAllPendingAsyncReaders();
		base.OnDataInterfaceConnectionLost(sender, args);
	}

	/// <summary>
	/// Returning null means the Completed packet carries no decimation data.
	/// </summary>
	protected virtual IEnumerable<ch.AlraBex.Lantaria.Configuration.Utils.DecimationInformation> GetDecimationInformation(TReader reader)
	{
		return null;
	}

	/// <summary>
	/// Logs the exception, then reuses the completion path so the request is removed and disposed.
	/// </summary>
	protected virtual void OnReaderException(object sender, ch.AlraBex.Lantaria.EventArgs<Exception> args)
	{
		_logger.Error(args.Data);
		OnAsyncReaderCompleted(sender, args);
	}

	private void OnAsyncReaderDataReceived(object sender, ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalItemReceivedEventArgs<TItem> historicalItemReceivedEventArgs)
	{
		this.HistoricalItemReceived?.Invoke(this, historicalItemReceivedEventArgs);
	}

	/// <summary>
	/// Takes a snapshot of the ids under the lock, then cancels each one. An id that completes in
	/// the meantime is simply not found.
	/// </summary>
	private void CancelAllPendingAsyncReaders()
	{
		Guid[] array;
		lock (_asyncReaders)
		{
			array = _asyncReaders.Keys.ToArray();
		}
		Guid[] array2 = array;
		for (int i = 0; i < array2.Length; i++)
		{
			CancelRequest(array2[i]);
		}
	}

	/// <summary>
	/// OnCompleted is detached before cancelling, while the data handler stays attached until after
	/// Cancel, so the final Canceled packet still reaches HistoricalItemReceived.
	/// </summary>
	private void DisposeAsyncReader(AsyncHistoricalItemReader<TItem, TReader> asyncReader, bool cancel = false)
	{
		asyncReader.OnCompleted -= OnAsyncReaderCompleted;
		if (cancel)
		{
			asyncReader.Cancel();
		}
		asyncReader.OnException -= OnReaderException;
		asyncReader.OnDataReceived -= OnAsyncReaderDataReceived;
		asyncReader.Dispose();
	}

	/// <summary>
	/// Runs on the worker thread from inside the event. The async reader's Dispose therefore calls
	/// Cancel while its notifying flag is set, so it does not wait on its own task.
	/// </summary>
	private void OnAsyncReaderCompleted(object sender, EventArgs args)
	{
		AsyncHistoricalItemReader<TItem, TReader> asyncReader;
		lock (_asyncReaders)
		{
			if (_asyncReaders.TryGetValue(((AsyncHistoricalItemReader<TItem, TReader>)sender).Id, out asyncReader))
			{
				_asyncReaders.Remove(asyncReader.Id);
			}
		}
		if (asyncReader != null)
		{
			DisposeAsyncReader(asyncReader);
		}
	}
}
