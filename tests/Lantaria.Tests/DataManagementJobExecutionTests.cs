using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Server.Core.DataManagement;
using ch.AlraBex.Lantaria.Server.Core.DataManagement.Purge;
using ch.AlraBex.Lantaria.Threading;
using Xunit;

namespace Lantaria.Tests
{
	public class DataManagementJobExecutionTests
	{
		private class Absent<T> : RealProxy
		{
			public Absent()
				: base(typeof(T))
			{
			}

			public static T Create()
			{
				return (T)new Absent<T>().GetTransparentProxy();
			}

			public override IMessage Invoke(IMessage message)
			{
				return new ReturnMessage(null, null, 0, null, (IMethodCallMessage)message);
			}
		}

		[Fact]
		public void PurgeExecutionGivesItsJobAndPurgeTimeRange()
		{
			DateTime executionTime = new DateTime(2024, 5, 10, 12, 0, 0, DateTimeKind.Utc);
			var purgeOptions = new PurgeDataManagementJobOptions();
			purgeOptions.TimeRangeOptions = new TimeRangeOptions { AlignRelativeTimePeriods = false, TimeRangeOption = TimeRangeOption.LastXDuration, LastXValue = new Duration(3, DurationUnit.Day), IsRelativeTimeRangeInverted = true };
			purgeOptions.SetExecutionTime(executionTime);
			var service = Absent<ILantariaDataManagementService>.Create();
			var repository = Absent<IDataRepository>.Create();
			var purgeJob = new DataManagementPurgeJob(service, purgeOptions, repository);

			IDataManagementJobExecution execution = new DataManagementPurgeJobExecution(service, purgeJob, repository);

			var purge = Assert.IsAssignableFrom<IDataManagementPurgeJobExecution>(execution);
			Assert.Same(purgeJob, purge.DataManagementJob);
			Assert.Equal(executionTime.AddDays(-3), purge.PurgeTimeRange.Max);
		}

		private sealed class CompressionJob : IDataManagementRunnableJob, ICompressionData
		{
			public CompressionJob(string commandLine)
			{
				CommandLine = commandLine;
			}

			public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;
			public event EventHandler<DataManagementJobCompletedEventArgs> Completed;
			public event EventHandler<string> InformationGenerated;
			public event EventHandler<EventArgs<IDataManagementJobExecution>> JobExecutionCreated;

			public Guid Id { get; } = Guid.NewGuid();
			public DataManagementJobTypeDefinition Type => null;
			public DataManagementJobStatusDefinition JobStatus => DataManagementJobStatusDefinition.Finished;
			public bool IsTrashable => false;
			public int TotalNumberOfExecution => 0;
			public IEnumerable<IDataManagementJobExecution> TrashedOrCancelledExecutions => new IDataManagementJobExecution[0];
			public string ArchiveRootPath => null;
			public string CommandLine { get; }
			public long UncompressedFilesSize => 0;

			public System.Threading.Tasks.Task CancelAsync() => System.Threading.Tasks.Task.CompletedTask;
			public System.Threading.Tasks.Task TrashAsync() => System.Threading.Tasks.Task.CompletedTask;
			public ICompressionData GetCompressionData() => this;
			public void Run() => Completed?.Invoke(this, new DataManagementJobCompletedEventArgs(DataManagementJobStatusDefinition.Finished, null));
			public void Dispose()
			{
			}
		}

		[Fact]
		public void CompressionCommandWritingMoreThanAPipeBufferRunsToItsEnd()
		{
			string done = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			using (var worker = new DataManagementWorker(1, TimeSpan.FromMinutes(1), false, null))
			{
				worker.Start();
				worker.AddJob(new CompressionJob("sh -c \"head -c 1000000 /dev/zero && touch " + done + "\""));
				var watch = Stopwatch.StartNew();
				while (!File.Exists(done) && watch.Elapsed < TimeSpan.FromSeconds(20))
				{
					System.Threading.Thread.Sleep(100);
				}
				Assert.True(File.Exists(done));
			}
			File.Delete(done);
		}
	}
}
