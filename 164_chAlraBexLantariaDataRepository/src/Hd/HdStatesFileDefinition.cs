/*
 * Bundles the parameters of the states history file into one immutable object, published as the
 * static FileDefinition instance. That instance pairs the standard states content identifier with
 * HdStatesFile.FileVersion and the name "states history".
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	/// <summary>
    /// Defines all the parameters related to the states file
    /// </summary>
    internal class HdStatesFileDefinition : IHdStatesFileDefinition
    {
      public IFileHeaderInformation FileHeaderInformation { get; }

      public DataRepositoryContentIdentifier FileContentIdentifier { get; }

      public System.Version CurrentFileVersion { get; }

      public string UserFriendlyName { get; }

      public HdStatesFileDefinition( DataRepositoryContentIdentifier fileContentIdentifier, System.Version currentFileVersion, string userFriendlyName )
      {
         // The header information always comes from the shared states header provider, whatever
         // the constructor arguments; only the identifier, the version and the name vary.
         this.FileHeaderInformation = HdFileHeaderInformationProvider.StatesFileHeaderInformation;
         this.FileContentIdentifier = fileContentIdentifier;
         this.CurrentFileVersion = currentFileVersion;
         this.UserFriendlyName = userFriendlyName;
      }

      /// <summary>
      /// Files information
      /// </summary>
      public static readonly IHdStatesFileDefinition FileDefinition = new HdStatesFileDefinition( 
         StandardDataRepositoryContentIdentifierProvider.StatesDataRepositoryContentIdentifier,
         HdStatesFile.FileVersion,
         "states history" );
   }
}
