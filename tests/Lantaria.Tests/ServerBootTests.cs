using System;
using System.IO;
using Lantaria.Server.BootStrapper;
using Lantaria.Server.WindowsService;
using Prism.Ioc;
using Xunit;

namespace Lantaria.Tests
{
	public class ServerBootTests
	{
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
