using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
  /// <summary>
  /// Holds a single float value together with the scalar configuration that produced it.
  /// </summary>
  public interface ILantariaScalarDataItem : ILantariaStaticDataItem
  {
    float Value { get; }

    /// <summary>
    /// This Configuration hides the read-only one from ILantariaStaticDataItem and adds a setter.
    /// </summary>
    IScalarDataEntity Configuration { get; set; }
  }
}
