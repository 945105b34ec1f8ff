using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using Xunit;

namespace Lantaria.Tests
{
	public class ConfigurationUtilsTests
	{
		[Fact]
		public void AnEmptyPolarArrayGivesEmptyAmplitudesAndPhases()
		{
			LantariaPolarValue[] values = new LantariaPolarValue[0];

			Assert.Empty(values.ExtractAmplitudes());
			Assert.Empty(values.ExtractPhases());
		}

		[Fact]
		public void AProviderRateBelowItsMinimumIsRaisedToAMultipleOfTheConsumersRate()
		{
			var identifier = new LantariaDataEntityIdentifier(Guid.NewGuid(), 1);
			var provider = Fake<IDataProvider>.Create((member, arguments) => member == "get_MinimumUpdateRate" ? (object)TimeSpan.FromSeconds(1.5) : member == "get_ProviderName" ? "provider" : null);
			var entity = Fake<IDataEntity>.Create((member, arguments) => member == "get_Identifier" ? identifier : (object)"entity");
			var consumer = Fake<IDataConsumerController>.Create((member, arguments) => member == "GetHashCode" ? (object)1 : member == "Equals" ? (object)true : "consumer");
			var providerController = new DataProviderDataEntityController(entity, provider, new IDataConsumerEntityController[0]);

			providerController.AddController(new DataConsumerDataEntityController(provider, consumer, identifier) { RequiredUpdateRate = TimeSpan.FromSeconds(1), IsUsed = true });

			Assert.Equal(TimeSpan.FromSeconds(2), providerController.RequiredUpdateRate);
		}
	}
}
