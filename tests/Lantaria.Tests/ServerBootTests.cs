using System;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Core.LiveData;
using Lantaria.Server.BootStrapper;
using Lantaria.Server.WindowsService;
using Prism.Ioc;
using Xunit;

namespace Lantaria.Tests
{
	public class ServerBootTests
	{
		private class Absent<T> : RealProxy
		{
			public Absent()
				: base(typeof(T))
			{
			}

			public override IMessage Invoke(IMessage message)
			{
				return new ReturnMessage(null, null, 0, null, (IMethodCallMessage)message);
			}
		}

		private class Counter : IReadablePerformanceCounter
		{
			public string Unit => "%";

			public string ModuleName => "Server";

			public string Name => "Queue";

			public double? MinimumValue => 0;

			public double? MaximumValue => 100;

			public bool TryGetNextValue(out float nextValue)
			{
				nextValue = 42;
				return true;
			}
		}

		[Fact]
		public void LastMonitorLeavingFromItsOwnValueHandlerStopsThePolling()
		{
			IPerformanceValueGetter getter = new PerformanceCounterValueGetter(new Counter());
			var left = new ManualResetEventSlim();
			EventHandler<IPerformanceValueGetter, EventArgs<double>> handler = null;
			handler = (sender, args) =>
			{
				getter.NewValue -= handler;
				left.Set();
			};

			getter.NewValue += handler;

			Assert.True(left.Wait(TimeSpan.FromSeconds(20)));
		}

		[Fact]
		public void LiveStatesGroupStopsWhileItsNotifierWaits()
		{
			var manager = new LiveStatesManager((IDataManager)new Absent<IDataManager>().GetTransparentProxy());
			ILiveStatesGroup group = manager.CreateGroup(Guid.NewGuid(), (g, n) => true);
			group.Start(false);
			System.Threading.Thread.Sleep(200);

			Assert.True(Task.Run(() => group.Stop()).Wait(TimeSpan.FromSeconds(10)));
			Assert.False(group.Active);
		}

		[Fact]
		public void BootStopsAtTheCodedUnitCatalogueAndShutdownAfterItLeavesNoCoreManager()
		{
			string startFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".vshdf");
			File.WriteAllText(startFile, string.Empty);
			var boot = new Boot(new DefaultContainerExtension());
			var service = new App();
			var environment = new Server.WindowsService.Abstractions.Environment(service, service, service, service);
			try
			{
				Exception stop = Record.Exception(() => boot.Start(startFile));

				while (stop != null && !(stop is TypeInitializationException))
				{
					stop = stop.InnerException;
				}
				Assert.Equal("ch.AlraBex.Lantaria.Units.UnitManager", Assert.IsType<TypeInitializationException>(stop).TypeName);
				Assert.Null(boot.CoreManager);
				boot.DoShutdown(environment);
			}
			finally
			{
				File.Delete(startFile);
			}
		}
	}
}
