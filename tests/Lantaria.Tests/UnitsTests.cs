using ch.AlraBex.Lantaria;
using Xunit;

namespace Lantaria.Tests
{
	public class UnitsTests
	{
		[Fact]
		public void SpeedConvertsFromMillimetersToInchesPerSecond()
		{
			var speed = new PhysicalValue(25.4f, SystemUnitsProvider.Units.MillimeterPerSecond, false);

			Assert.Equal(1f, speed.ConvertTo(SystemUnitsProvider.Units.InchPerSecond).Value, 4);
		}

		[Fact]
		public void TemperatureAppliesTheOffsetOnlyToAbsoluteValues()
		{
			var temperature = new PhysicalValue(100f, SystemUnitsProvider.Units.Celsius, false);

			Assert.Equal(212f, temperature.ConvertTo(SystemUnitsProvider.Units.Fahrenheit).Value, 2);
			Assert.Equal(180f, temperature.ConvertTo(SystemUnitsProvider.Units.Fahrenheit, false).Value, 2);
		}

		[Fact]
		public void UnitsOfDifferentGroupsDoNotConvert()
		{
			var length = new PhysicalValue(1f, SystemUnitsProvider.Units.Meter, false);

			Assert.False(length.CanConvertValueTo(SystemUnitsProvider.Units.Celsius));
		}
	}
}
