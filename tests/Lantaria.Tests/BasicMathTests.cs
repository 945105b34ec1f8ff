using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Data.BasicMath;
using Xunit;

namespace Lantaria.Tests
{
    public class BasicMathTests
    {
        [Fact]
        public void BadQualityFlagOutranksUncertainInput()
        {
            Assert.Equal(LantariaQuality.Good, DataFlags.NoFlag.ToLantariaQuality());
            Assert.Equal(LantariaQuality.Uncertain, DataFlags.UncertainInputVariable.ToLantariaQuality());
            Assert.Equal(LantariaQuality.Bad, (DataFlags.UncertainInputVariable | DataFlags.NotEnoughDataToBeComputed).ToLantariaQuality());
        }
    }
}
