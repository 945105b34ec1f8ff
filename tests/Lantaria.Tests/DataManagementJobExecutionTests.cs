using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Server.Core.DataManagement.Purge;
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
	}
}
