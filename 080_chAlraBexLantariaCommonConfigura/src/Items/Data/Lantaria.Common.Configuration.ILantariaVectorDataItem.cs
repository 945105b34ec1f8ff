/*
 * Describes a vector data item whose polar value is also offered in Cartesian form, with a
 * settable vector configuration.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
  public interface ILantariaVectorDataItem : ILantariaStaticDataItem
  {
    LantariaPolarValue Value { get; }

    LantariaCartesianValue CartesianValue { get; }

    IVectorDataEntity Configuration { get; set; }
  }
}
