using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using ExecutionContext = ch.AlraBex.Lantaria.ExecutionContext;
using IExecutionContext = ch.AlraBex.Lantaria.IExecutionContext;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace Lantaria.Tests
{
	public class LoggerTests
	{
		[Fact]
		public void UserActionLoggerWritesSourceAndFormattedActionThroughNLog()
		{
			MemoryTarget target = new MemoryTarget("userActions") { Layout = "${level}|${logger}|${message}" };
			LoggingConfiguration configuration = new LoggingConfiguration();
			configuration.AddRuleForAllLevels(target, "UserActionLogger");
			LogManager.Configuration = configuration;
			try
			{
				UserActionLogger.Log("Editor", "Saved item {0}", 3);
				UserActionLogger.Log("Editor", "Kept {braces}");
				LogManager.Flush();
				Assert.Equal(new[] { "Info|UserActionLogger|Editor::Saved item 3", "Info|UserActionLogger|Editor::Kept {braces}" }, target.Logs.ToArray());
			}
			finally
			{
				LogManager.Configuration = null;
			}
		}

		[Fact]
		public void SingleThreadWorkerRunsQueuedWorkOnItsMonitoredThread()
		{
			string threadName = null;
			int threadId = 0;
			using (SingleThreadWorker worker = new SingleThreadWorker("Test", 10))
			using (ManualResetEvent done = new ManualResetEvent(false))
			{
				worker.EnqueueWork("Record", delegate
				{
					threadName = Thread.CurrentThread.Name;
					threadId = Thread.CurrentThread.ManagedThreadId;
				}, done);
				Assert.True(done.WaitOne(10000));
			}
			Assert.Equal("SingleThreadWorkerTest", threadName);
			Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, threadId);
		}

		[Fact]
		public void SingleThreadWorkerReleasesTheWaiterOfADroppedWork()
		{
			using (SingleThreadWorker worker = new SingleThreadWorker("Drop", 0))
			using (ManualResetEvent started = new ManualResetEvent(false))
			using (ManualResetEvent gate = new ManualResetEvent(false))
			using (ManualResetEvent dropped = new ManualResetEvent(false))
			{
				worker.EnqueueWork("Block", delegate { started.Set(); gate.WaitOne(10000); });
				Assert.True(started.WaitOne(10000));
				worker.EnqueueWork("First", delegate { }, dropped);
				worker.EnqueueWork("Second", delegate { });
				Assert.True(dropped.WaitOne(2000));
				gate.Set();
			}
		}

		[Fact]
		public void LoggingEventHandlerKeepsDeliveringAfterASubscriberThrowsOnce()
		{
			bool thrown = false;
			ExecutionContext.InitializeWithCustomContext(new TestExecutionContext());
			try
			{
				using (ManualResetEvent delivered = new ManualResetEvent(false))
				using (LoggingEventHandler handler = new LoggingEventHandler("LoggingEventHandlerTests"))
				{
					handler.OnLogMessage += (sender, args) =>
					{
						if (!thrown)
						{
							thrown = true;
							throw new InvalidOperationException();
						}
						if (args.Message == "second")
						{
							delivered.Set();
						}
					};
					NLog.Logger logger = LogManager.GetLogger("LoggingEventHandlerTests");
					logger.Error("first");
					logger.Error("second");
					Assert.True(delivered.WaitOne(10000));
				}
			}
			finally
			{
				LogManager.Configuration = null;
				ExecutionContext.InitializeWithCustomContext(null);
			}
		}

		private class TestExecutionContext : IExecutionContext
		{
			public Assembly EntryAssembly => typeof(LoggerTests).Assembly;

			public AssemblyName EntryAssemblyName => EntryAssembly.GetName();

			public string EntryAssemblyLocation => EntryAssembly.Location;
		}
	}
}
