/*
 * A static data item holding a frequency line value, with its Configuration redeclared through new
 * as an IFrequencyLineDataEntity.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
   public interface ILantariaFrequencyLineDataItem : ILantariaStaticDataItem
   {
      LantariaFrequencyLineValue Value { get; }
      new IFrequencyLineDataEntity Configuration { get; set; }
   }
}
