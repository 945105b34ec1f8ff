/*
 * Exposes copy and purge jobs as streaming server calls. Each call creates a job through the data
 * management manager, records it under the client's request id, and returns a bounded channel that
 * the job's events fill with progress notifications. Two dictionaries link the job id to the
 * request id and the request id to the job context, and the event handlers use both to find the
 * right channel. The completion handler writes a final notification, completes the channel and
 * removes both entries, which ends the client's stream. Cancellation looks up the job by request
 * id and asks it to cancel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Channels;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.DataManagement;
using ch.AlraBex.Lantaria.Server.Communication.Server.Properties;
using ch.AlraBex.Lantaria.Threading;
using Microsoft.AspNetCore.Authorization;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.DataManagement;

[Authorize]
public class DataManagementService : global::ch.AlraBex.Lantaria.Communication.Service, IDataManagementService
{
	[DebuggerDisplay("Job = {" + nameof(Job) + "}")]
	private class JobContext(IDataManagementJob job, Channel<ProgressNotification> channel, CallContext context)
	{
		public IDataManagementJob Job { get; } = job;

		public Channel<ProgressNotification> Channel { get; } = channel;

		public CallContext Context { get; } = context;
	}

	/// <summary>
	/// Keyed by the client-supplied request id. An entry lives from job creation until the job's
	/// Completed event, and CancelOperation looks jobs up here.
	/// </summary>
	private readonly Dictionary<Guid, JobContext> _dataManagementJobByRequestId = [];

	/// <summary>
	/// Reverse link from the job's own id to the request id, because job events only supply the job
	/// as sender.
	/// </summary>
	private readonly Dictionary<Guid, Guid> _dataManagementJobIdToRequestId = [];

	private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataManagementService));

	private readonly IDataManagementManager _dataManagementManager;

	protected Logger Logger => _logger;

	public string ServiceName => GetType().FullName;

	public DataManagementService(ICoreManager coreManager)
	{
		// The manager is fetched once and used to create and run every job.
		_dataManagementManager = coreManager.GetManager<IDataManagementManager>();
	}

	#region Server/Client calls
	/// <summary>
	/// Runs copy
	/// </summary>
	public IAsyncEnumerable<ProgressNotification> RunCopy(RunCopyRequest request, CallContext callContext = default)
	{
		return ExecuteServerMethodSafely(
			nameof(RunCopy),
			() =>
			{
				if (request == null)
				{
					throw new ArgumentNullException(nameof(request));
				}

				// Capacity 10: once ten notifications are unread, further writes wait until the
				// client reads from the stream.
				var channel = Channel.CreateBounded<ProgressNotification>(new BoundedChannelOptions(10));

				// Stays null until both dictionary entries exist, so the catch block only removes
				// the reverse entry when it was actually added.
				Guid? dataManagementJobId = null;
				try
				{
					var dataManagementCopyJob = _dataManagementManager.CreateCopyJob(request.Options, request.HeaderLines, TimeSpan.Zero);

					// Dictionary.Add throws if the request id is already present, which sends
					// control to the catch block below.
					_dataManagementJobByRequestId.Add(request.RequestId, new JobContext(dataManagementCopyJob, channel, callContext));
					_dataManagementJobIdToRequestId.Add(dataManagementCopyJob.Id, request.RequestId);
					dataManagementJobId = dataManagementCopyJob.Id;

					// Handlers are attached before the job is started, so events raised once it
					// runs reach the channel.
					dataManagementCopyJob.ProgressChanged += OnDataManagementCopyJobProgressChanged;
					dataManagementCopyJob.InformationGenerated += OnDataManagementCopyJobInformationGenerated;
					dataManagementCopyJob.Completed += OnDataManagementCopyJobCompleted;

					// Calling the handler directly, with the job as sender, makes the queued text
					// the first item on the stream.
					OnDataManagementCopyJobInformationGenerated(dataManagementCopyJob, Properties.Resources.ManualCopyJob_Queued);
					_dataManagementManager.RunCopyAsync(dataManagementCopyJob);
				}
				catch (Exception ex)
				{
					_logger.Error(ex);
					_dataManagementJobByRequestId.Remove(request.RequestId);

					if (dataManagementJobId != null)
					{
						_dataManagementJobIdToRequestId.Remove(dataManagementJobId.Value);
					}

					// On failure the stream receives a single WorkCompletedInfo carrying the
					// exception message, with the cancelled flag set to false.
					channel.Writer.WriteAsync(new ProgressNotification(request.RequestId, new WorkCompletedInfo(ex.Message, false)), callContext.CancellationToken);
				}

				// The channel is returned at once. Items arrive as job events write them, and
				// enumeration stops when the completion handler completes the writer or the call's
				// token is cancelled.
				return channel.AsAsyncEnumerable(callContext.CancellationToken);
			});
	}

	/// <summary>
	/// Runs purge
	/// </summary>
	public IAsyncEnumerable<ProgressNotification> RunPurge(RunPurgeRequest request, CallContext callContext = default)
	{
		return ExecuteServerMethodSafely(
			nameof(RunPurge),
			() =>
			{
				if (request == null)
				{
					throw new ArgumentNullException(nameof(request));
				}

				var channel = Channel.CreateBounded<ProgressNotification>(new BoundedChannelOptions(10));

				Guid? dataManagementJobId = null;
				try
				{
					var dataManagementPurgeJob = _dataManagementManager.CreatePurgeJob(request.Options);

					_dataManagementJobByRequestId.Add(request.RequestId, new JobContext(dataManagementPurgeJob, channel, callContext));
					_dataManagementJobIdToRequestId.Add(dataManagementPurgeJob.Id, request.RequestId);
					dataManagementJobId = dataManagementPurgeJob.Id;

					// Purge jobs reuse the copy job handlers, which rely only on
					// IDataManagementJob.
					dataManagementPurgeJob.ProgressChanged += OnDataManagementCopyJobProgressChanged;
					dataManagementPurgeJob.InformationGenerated += OnDataManagementCopyJobInformationGenerated;
					dataManagementPurgeJob.Completed += OnDataManagementCopyJobCompleted;

					OnDataManagementCopyJobInformationGenerated(dataManagementPurgeJob, Properties.Resources.ManualPurgeJob_Queued);
					_dataManagementManager.RunPurgeAsync(dataManagementPurgeJob);
				}
				catch (Exception ex)
				{
					_logger.Error(ex);
					_dataManagementJobByRequestId.Remove(request.RequestId);

					if (dataManagementJobId != null)
					{
						_dataManagementJobIdToRequestId.Remove(dataManagementJobId.Value);
					}

					channel.Writer.WriteAsync(new ProgressNotification(request.RequestId, new WorkCompletedInfo(ex.Message, false)), callContext.CancellationToken);
				}

				return channel.AsAsyncEnumerable(callContext.CancellationToken);
			});
	}

	/// <summary>
	/// Cancels an operation
	/// </summary>
	public void CancelOperation(CancelOperationRequest request)
	{
		ExecuteServerMethodSafely(
			nameof(CancelOperation),
			() =>
			{
				if (request == null)
				{
					throw new ArgumentNullException(nameof(request));
				}

				// An unknown or already finished request id is ignored. Any outcome of the
				// cancellation reaches the client through the Completed handler.
				if (_dataManagementJobByRequestId.TryGetValue(request.RequestId, out JobContext context))
				{
					context.Job.CancelAsync();
				}
			});
	}
	#endregion Server/Client calls

	public override void Dispose()
	{
		base.Dispose();

		_logger.Debug("Dispose");
	}

	/// <summary>
	/// Forwards each progress change as a ProgressionChangedInfo on the job's channel. Write
	/// failures are only logged as warnings.
	/// </summary>
	private void OnDataManagementCopyJobProgressChanged(object sender, VerboseProgressChangedEventArgs args)
	{
		if (sender is not IDataManagementJob dataManagementCopyJob)
		{
			throw new ArgumentException("Invalid sender type invoking event");
		}

		// There are two lookups: job id to request id, then request id to context. A miss on the
		// first is logged as an error; a miss on the second writes nothing.
		if (_dataManagementJobIdToRequestId.TryGetValue(dataManagementCopyJob.Id, out Guid requestId))
		{
			if (_dataManagementJobByRequestId.TryGetValue(requestId, out JobContext context))
			{
				try
				{
					context.Channel.Writer.WriteAsync(new ProgressNotification(requestId, new ProgressionChangedInfo(args)), context.Context.CancellationToken);
				}
				catch (Exception ex)
				{
					_logger.Warning(ex);
				}
			}
		}
		else
		{
			_logger.Error("Data copy job not found in dictionary");
		}
	}

	/// <summary>
	/// Follows the same lookup path as the progress handler, but sends the text as a plain
	/// information notification.
	/// </summary>
	private void OnDataManagementCopyJobInformationGenerated(object sender, string information)
	{
		if (sender is not IDataManagementJob dataManagementCopyJob)
		{
			throw new ArgumentException("Invalid sender type invoking event");
		}

		if (_dataManagementJobIdToRequestId.TryGetValue(dataManagementCopyJob.Id, out Guid requestId))
		{
			if (_dataManagementJobByRequestId.TryGetValue(requestId, out JobContext context))
			{
				try
				{
					context.Channel.Writer.WriteAsync(new ProgressNotification(requestId, information), context.Context.CancellationToken);
				}
				catch (Exception ex)
				{
					_logger.Warning(ex);
				}
			}
		}
		else
		{
			_logger.Error("Data copy job not found in dictionary");
		}
	}

	/// <summary>
	/// Handles the final event for a job. It sends WorkCompletedInfo with the error message (null
	/// when there is no error) and the cancelled flag, then completes the writer so the client's
	/// enumeration ends.
	/// </summary>
	private void OnDataManagementCopyJobCompleted(object sender, DataManagementJobCompletedEventArgs args)
	{
		if (sender is not IDataManagementJob dataManagementJob)
		{
			throw new ArgumentException("Invalid sender type invoking event");
		}

		if (_dataManagementJobIdToRequestId.TryGetValue(dataManagementJob.Id, out Guid requestId))
		{
			if (_dataManagementJobByRequestId.TryGetValue(requestId, out JobContext context))
			{
				try
				{
					context.Channel.Writer.WriteAsync(new ProgressNotification(requestId, new WorkCompletedInfo(args.Error?.Message, args.Cancelled)), context.Context.CancellationToken);
					context.Channel.Writer.Complete();
				}
				catch (Exception ex)
				{
					_logger.Warning(ex);
				}

				// Removal happens after the try/catch, so the entry is dropped even if the write
				// failed. After that, CancelOperation for this request id finds nothing.
				_dataManagementJobByRequestId.Remove(requestId);
			}

			// The reverse entry is removed even when no context was found for the request id.
			_dataManagementJobIdToRequestId.Remove(dataManagementJob.Id);
		}
		else
		{
			_logger.Error("Data copy job not found in dictionary");
		}
	}
}
