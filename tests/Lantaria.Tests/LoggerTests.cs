using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Logging;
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
	}
}
