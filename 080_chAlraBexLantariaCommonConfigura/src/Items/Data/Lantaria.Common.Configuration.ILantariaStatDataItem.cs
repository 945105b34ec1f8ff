using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
  /// <summary>This interface is to be implemented by data items whose value consists of an instant value or statistics calculated on top of instant values at predefined intervals.</summary>
  public interface ILantariaStaticDataItem : ILantariaDataItem
  {
    /// <summary>
    /// Read-only here; derived interfaces redeclare Configuration with a setter and a more specific
    /// entity type.
    /// </summary>
    IStaticDataEntity Configuration { get; }
  }
}
