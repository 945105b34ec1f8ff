using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.DataProviders.Alarms;
using ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator;
using ch.AlraBex.Lantaria.Data.BasicMath;
using ch.AlraBex.Lantaria.Server.Core.DataLogging;
using Xunit;

namespace Lantaria.Tests
{
	public class PostProcessingTests
	{
		private class Fake<T> : RealProxy
		{
			private readonly Func<string, object> _answer;

			private Fake(Func<string, object> answer)
				: base(typeof(T))
			{
				_answer = answer;
			}

			public static T Create(Func<string, object> answer)
			{
				return (T)new Fake<T>(answer).GetTransparentProxy();
			}

			public override IMessage Invoke(IMessage message)
			{
				IMethodCallMessage call = (IMethodCallMessage)message;
				return new ReturnMessage(_answer(call.MethodName), null, 0, call.LogicalCallContext, call);
			}
		}

		[Fact]
		public void AWaveformEndingAtZeroSpeedIsRejectedByTheUpdateRateFilter()
		{
			LantariaDataEntityIdentifier identifier = new LantariaDataEntityIdentifier(Guid.NewGuid(), 0);
			IDataEntity entity = Fake<IDataEntity>.Create(member => identifier);
			DateTime time = new DateTime(2024, 1, 1, 12, 0, 7, DateTimeKind.Utc);
			AggregatedDataItem item = new AggregatedDataItem(entity, new float[0], time, 0u, null, 0, default, false, 0f, 0f, time, time, true, time);

			Assert.False(new UpdateRateWaveformFilter(TimeSpan.FromSeconds(10)).Filter(item, 4));
		}

		[Fact]
		public void AlarmItemsArrivingBeforeControllersAreSetAreSkipped()
		{
			LantariaDataEntityIdentifier identifier = new LantariaDataEntityIdentifier(Guid.NewGuid(), 0);
			IAlarm alarm = Fake<IAlarm>.Create(member => member == "get_IsActive" ? true : member == "get_IsEventGenerationDisabled" ? false : member == "get_Id" ? Guid.NewGuid() : null);
			IStaticDataEntity entity = Fake<IStaticDataEntity>.Create(member => member == "get_Alarms" ? new[] { alarm } : identifier);
			ILantariaStaticDataItem item = Fake<ILantariaStaticDataItem>.Create(member => identifier);

			Assert.Empty(new AlarmsEventsController(new[] { entity }).CreateEvents(new[] { item }));
		}

		[Fact]
		public void ThePreLoggingBufferReturnsAPastWindowWhileNewerReadingsAreHeld()
		{
			LantariaDataEntityIdentifier identifier = new LantariaDataEntityIdentifier(Guid.NewGuid(), 0);
			DateTime time = new DateTime(2024, 1, 1, 12, 0, 0, DateTimeKind.Utc);
			DataBuffer buffer = new DataBuffer(TimeSpan.FromMinutes(1));
			for (int second = 0; second < 5; second++)
			{
				buffer.AddData(new ScalarDataItem(identifier, time.AddSeconds(second), second, DataFlags.NoFlag));
			}

			Assert.True(buffer.TryGetData(identifier, time.AddSeconds(1), time.AddSeconds(2), out List<ILantariaDataItem> items));
			Assert.Equal(new[] { time.AddSeconds(1), time.AddSeconds(2) }, items.ConvertAll(i => i.TimeStamp));
		}
	}
}
