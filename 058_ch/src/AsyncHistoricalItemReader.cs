/*
 * Reads items from a reader on a background task and raises them in numbered batches, ending with
 * one final packet flagged Completed, Canceled or Error, followed by the matching event. The
 * caller supplies a per-item read delegate and an optional completion delegate, then calls Start.
 * Cancel and Dispose stop the loop through a shared flag. The m_isNotifying flag marks when the
 * worker thread is inside an event handler, so that a Cancel made from that handler does not wait
 * on its own task.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

internal class AsyncHistoricalItemReader<TItem, TReader> : IDisposable where TItem : class, ch.AlraBex.Lantaria.Common.Configuration.Items.ILantariaItem where TReader : class, IDisposable
{
	/// <summary>
	/// Returns false when no more items remain; the out item is only used when it returns true.
	/// </summary>
	public delegate bool NextReadPerformer(TReader reader, out TItem item);

	/// <summary>
	/// Called once after a full read, and its result is attached only to the Completed packet.
	/// </summary>
	public delegate IEnumerable<ch.AlraBex.Lantaria.Configuration.Utils.DecimationInformation> CompleteReadHandler(TReader reader);

	private const int BATCH_SIZE = 1000;

	private readonly NextReadPerformer m_nextReadPerformer;

	private readonly CompleteReadHandler m_completeRead;

	private TReader m_reader;

	private Task m_task;

	private bool m_isCancelationPending;

	private bool m_isNotifying;

	/// <summary>
	/// A batch is flushed when it reaches 1000 items or when more than this interval has passed
	/// since the last flush.
	/// </summary>
	private readonly TimeSpan m_refreshRate = TimeSpan.FromMilliseconds(1000.0);

	public Guid Id { get; }

	public event EventHandler OnCompleted;

	public event EventHandler OnCanceled;

	public event EventHandler<ch.AlraBex.Lantaria.EventArgs<Exception>> OnException;

	public event EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalItemReceivedEventArgs<TItem>> OnDataReceived;

	/// <summary>
	/// completeRead may be null, in which case the final packet carries no decimation data.
	/// </summary>
	public AsyncHistoricalItemReader(Guid id, NextReadPerformer nextReadPerformer, CompleteReadHandler completeRead, TReader reader)
	{
		if (id == Guid.Empty)
		{
			throw new ArgumentException(OVNFVDYUHH.HFGAXWSGYV(5997));
		}
		if (nextReadPerformer == null)
		{
			throw new ArgumentNullException(OVNFVDYUHH.HFGAXWSGYV(6062));
		}
		if (reader == null)
		{
			throw new ArgumentNullException(OVNFVDYUHH.HFGAXWSGYV(5192));
		}
		Id = id;
		m_nextReadPerformer = nextReadPerformer;
		m_completeRead = completeRead;
		m_reader = reader;
	}

	/// <summary>
	/// Clears any earlier cancel request and keeps the returned task so that Cancel can wait for
	/// it.
	/// </summary>
	public void Start()
	{
		m_isCancelationPending = false;
		m_task = ch.AlraBex.Lantaria.Threading.MonitoredTask.ExecuteTask(Run, OVNFVDYUHH.HFGAXWSGYV(4574));
	}

	/// <summary>
	/// The worker checks the flag only before each read, so a read already in progress finishes
	/// first. Clearing m_task makes a second Cancel return at once.
	/// </summary>
	public void Cancel()
	{
		m_isCancelationPending = true;
		if (m_task != null)
		{
			if (!m_isNotifying)
			{
				m_task.Wait();
			}
			m_task = null;
		}
	}

	/// <summary>
	/// Cancels first so the worker has stopped using the reader before it is disposed.
	/// </summary>
	public virtual void Dispose()
	{
		Cancel();
		if (m_reader != null)
		{
			m_reader.Dispose();
			m_reader = null;
		}
	}

	private void Run()
	{
		List<TItem> list = new List<TItem>(1000);
		int num = 1;
		try
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			// The elapsed-time check runs only after an item arrives, so a slow reader produces no
			// packet until its next item is read.
			while (!m_isCancelationPending && m_nextReadPerformer(m_reader, out var item))
			{
				list.Add(item);
				if (list.Count >= 1000 || stopwatch.Elapsed > m_refreshRate)
				{
					m_isNotifying = true;
					// Packet numbers start at 1. The first packet is tagged Sequence and later
					// ones Intermediate; for example, 2500 quickly read items give packets 1
					// (1000, Sequence), 2 (1000, Intermediate) and a final packet 3 (500,
					// None|Completed).
					this.OnDataReceived?.Invoke(this, new ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalItemReceivedEventArgs<TItem>(Id, list, null, (num == 1) ? ch.AlraBex.Lantaria.DataPacketIdentifier.Sequence : ch.AlraBex.Lantaria.DataPacketIdentifier.Intermediate, num));
					m_isNotifying = false;
					list.Clear();
					num++;
					stopwatch.Restart();
				}
			}
			// The final packet is sent even when the list is empty. It keeps Sequence only when no
			// batch was flushed before it.
			if (m_isCancelationPending)
			{
				m_isNotifying = true;
				this.OnDataReceived?.Invoke(this, new ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalItemReceivedEventArgs<TItem>(Id, list, null, ((num == 1) ? ch.AlraBex.Lantaria.DataPacketIdentifier.Sequence : ch.AlraBex.Lantaria.DataPacketIdentifier.None) | ch.AlraBex.Lantaria.DataPacketIdentifier.Canceled, num));
				m_isNotifying = false;
				if (this.OnCanceled != null)
				{
					m_isNotifying = true;
					this.OnCanceled(this, EventArgs.Empty);
					m_isNotifying = false;
				}
				return;
			}
			// Decimation data is requested only on a full read, not on cancel or error.
			IEnumerable<ch.AlraBex.Lantaria.Configuration.Utils.DecimationInformation> decimations = null;
			if (m_completeRead != null)
			{
				decimations = m_completeRead(m_reader);
			}
			m_isNotifying = true;
			this.OnDataReceived?.Invoke(this, new ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalItemReceivedEventArgs<TItem>(Id, list, decimations, ((num == 1) ? ch.AlraBex.Lantaria.DataPacketIdentifier.Sequence : ch.AlraBex.Lantaria.DataPacketIdentifier.None) | ch.AlraBex.Lantaria.DataPacketIdentifier.Completed, num));
			m_isNotifying = false;
			if (this.OnCompleted != null)
			{
				m_isNotifying = true;
				this.OnCompleted(this, EventArgs.Empty);
				m_isNotifying = false;
			}
		}
		catch (Exception args)
		{
			// The try block also covers the event handlers, so an exception thrown by a handler
			// ends here too and produces an Error packet holding the unsent items.
			m_isNotifying = true;
			this.OnDataReceived?.Invoke(this, new ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalItemReceivedEventArgs<TItem>(Id, list, null, ((num == 1) ? ch.AlraBex.Lantaria.DataPacketIdentifier.Sequence : ch.AlraBex.Lantaria.DataPacketIdentifier.None) | ch.AlraBex.Lantaria.DataPacketIdentifier.Error, num));
			m_isNotifying = false;
			if (this.OnException != null)
			{
				m_isNotifying = true;
				this.OnException(this, new ch.AlraBex.Lantaria.EventArgs<Exception>(args));
				m_isNotifying = false;
			}
		}
	}
}
