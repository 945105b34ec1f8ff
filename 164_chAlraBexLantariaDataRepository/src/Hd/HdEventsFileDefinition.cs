/*
 * Holds the fixed description of one kind of events file: its content identifier, current version,
 * row size and display name. Every instance shares the same events header layout from
 * HdFileHeaderInformationProvider, so only the row content varies between definitions.
 */
using System;
using ch.AlraBex.Lantaria.DataRepository.Hd.EventsAccess.FilesAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  internal class HdEventsFileDefinition : IHdEventsFileDefinition
  {
    public IFileHeaderInformation FileHeaderInformation { get; }

    public DataRepositoryContentIdentifier FileContentIdentifier { get; }

    public Version CurrentFileVersion { get; }

    public int RowSize { get; }

    public string UserFriendlyName { get; }

    public HdEventsFileDefinition( DataRepositoryContentIdentifier fileContentIdentifier, Version currentFileVersion, int rowSize, string userFriendlyName )
    {
      // Not a constructor argument: each events file definition uses the one events header layout,
      // whatever its content or version.
      FileHeaderInformation = HdFileHeaderInformationProvider.EventsFileHeaderInformation;
      FileContentIdentifier = fileContentIdentifier;
      CurrentFileVersion = currentFileVersion;
      RowSize = rowSize;
      UserFriendlyName = userFriendlyName;
    }
  }
}
