/*
 * Holds the file definition for user event files, combining the user events content identifier,
 * the row version and size, and a string-table name.
 */
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

static class HdUserEventsFile
{
  #region Fields

  public static readonly IHdEventsFileDefinition FileDefinition   = new HdEventsFileDefinition(StandardDataRepositoryContentIdentifierProvider.UserEventsDataRepositoryContentIdentifier, HdUserEventsFileRow.FileVersion, HdUserEventsFileRow.RowSize, global::StringTable.Get(56737));

  #endregion
}
