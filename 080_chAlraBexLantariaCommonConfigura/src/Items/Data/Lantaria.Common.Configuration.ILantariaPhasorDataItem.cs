using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
  /// <summary>
  /// A phasor is both a vector value and a frequency line, so it can be used wherever either is
  /// expected.
  /// </summary>
  public interface ILantariaPhasorDataItem : ILantariaVectorDataItem, ILantariaFrequencyLineDataItem
  {
    /// <summary>
    /// This Value hides the polar Value inherited from ILantariaVectorDataItem, so which one is seen
    /// depends on the reference type.
    /// </summary>
    LantariaPhasorValue Value { get; }
    IPhasorDataEntity Configuration { get; set; }
  }
}
