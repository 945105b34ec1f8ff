using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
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
	}
}
