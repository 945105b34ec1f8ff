/*
 * Read-only interface exposing a frequency span as a lower and an upper PhysicalValue limit.
 */
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan
{
   public interface IFrequencySpan
   {
      PhysicalValue LowerLimit { get; }
      PhysicalValue UpperLimit { get; }
   }
}
