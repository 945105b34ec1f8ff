/*
 * Holds the file definition for system event files, built from the system events content
 * identifier, the row version and size, and a name taken from the string table.
 */
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

static class HdSystemEventsFile
{
  #region Fields

  public static readonly IHdEventsFileDefinition FileDefinition   = new HdEventsFileDefinition(StandardDataRepositoryContentIdentifierProvider.SystemEventsDataRepositoryContentIdentifier, HdSystemEventsFileRow.FileVersion, HdSystemEventsFileRow.RowSize, global::StringTable.Get(55483));

  #endregion
}
