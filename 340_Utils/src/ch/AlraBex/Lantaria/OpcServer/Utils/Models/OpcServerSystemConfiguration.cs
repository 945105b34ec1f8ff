/*
 * Describes one OPC server's identity, database file and data access type, and registers how these
 * are stored. The static constructor builds a single persisted definition that lists each property
 * with a key, a getter and a setter, plus a factory for new instances. The element definition of
 * every instance points to that shared definition. Two display names add a suffix to the
 * application or server name when the data access type is not its default value.
 */
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.OpcServer.Utils.Models;

public class OpcServerSystemConfiguration : IDefinedObject, IDefinitionCapableObject
{
    /// <summary>
    /// Returns the static definition rather than a per-instance one, so every configuration reports
    /// the same object.
    /// </summary>
    public IElementDefinition ElementDefinition => PersistanceDefinition;

    #region ApplicationId
    public Guid ApplicationId { get; set; }
    #endregion ApplicationId

    #region ApplicationName
    public string ApplicationName { get; set; }
    #endregion ApplicationName

    #region ServerId
    public Guid ServerId { get; set; }
    #endregion ServerId

    #region ServerName
    public string ServerName { get; set; }
    #endregion ServerName

    #region DatabaseFileName
    public string DatabaseFileName { get; set; }
    #endregion DatabaseFileName

    #region dataAccessType
    public DataAccessType DataAccessType { get; set; }
    #endregion dataAccessType

    #region ApplicationNameWithDataAccessTypeSuffix
    /// <summary>
    /// Example: with ApplicationName "Plant", the result is "Plant" for the default DataAccessType
    /// and "Plant - DNR" for any other value. A null name gives just the suffix.
    /// </summary>
    public string ApplicationNameWithDataAccessTypeSuffix => $"{ApplicationName}{GetSuffix()}";
    #endregion ApplicationNameWithDataAccessTypeSuffix

    #region ServerNameWithDataAccessTypeSuffix

    public string ServerNameWithDataAccessTypeSuffix
        => $"{ServerName}{GetSuffix()}";
    #endregion ServerNameWithDataAccessTypeSuffix

    /// <summary>
    /// Compares against default(DataAccessType) rather than a named member. The enum's zero value
    /// therefore gets no suffix, and every other value gets the same suffix.
    /// </summary>
    private string GetSuffix()
        => DataAccessType switch
        {
            default(DataAccessType) => string.Empty,
            _ => " - DNR"
        };

    #region Persist definition
    public static readonly PersistedElementDefinition<OpcServerSystemConfiguration> PersistanceDefinition;

    static OpcServerSystemConfiguration()
    {
        const string defaultSystemConfiguration = "OpcServerConfiguration";
        // The keys come from nameof, so renaming a property also changes its stored key. Data
        // saved under the old name would then no longer map to that property.
        const string applicationId = nameof(ApplicationId);
        const string applicationName = nameof(ApplicationName);
        const string serverId = nameof(ServerId);
        const string serverName = nameof(ServerName);
        const string databaseFileName = nameof(DatabaseFileName);
        const string typeName = nameof(DataAccessType);
        
        // The factory makes an empty instance whose properties the definition's setters then fill
        // in. Every property entry passes the same true flag.
        PersistanceDefinition = new PersistedElementDefinition<OpcServerSystemConfiguration>(
            defaultSystemConfiguration,
            new ObjectDefinition.PropertyDefinition.IPropertyDefinition<OpcServerSystemConfiguration>[]
            {
                new ObjectDefinition<OpcServerSystemConfiguration, Guid>(applicationId,
                    n => n.ApplicationId, (n, v) => n.ApplicationId = v, true),
                new ObjectDefinition<OpcServerSystemConfiguration, string>(applicationName,
                    n => n.ApplicationName, (n, v) => n.ApplicationName = v, true),
                new ObjectDefinition<OpcServerSystemConfiguration, Guid>(serverId,
                    n => n.ServerId, (n, v) => n.ServerId = v, true),
                new ObjectDefinition<OpcServerSystemConfiguration, string>(serverName,
                    n => n.ServerName, (n, v) => n.ServerName = v, true),
                new ObjectDefinition<OpcServerSystemConfiguration, string>(databaseFileName, n => n.DatabaseFileName,
                    (n, v) => n.DatabaseFileName = v, true),
                new ObjectDefinition<OpcServerSystemConfiguration, DataAccessType>(typeName, n => n.DataAccessType,
                    (n, v) => n.DataAccessType = v, true)
            }, () => new OpcServerSystemConfiguration());
    }
    #endregion
}
