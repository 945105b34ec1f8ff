using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Properties;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.DataRepository
{
  /// <summary>
  /// This class contains information to establish the data repository connection.
  /// </summary>
  [ProtoContract]
  public abstract class DataRepositoryIdentifierBase : IDataRepositoryIdentifier
  {
    /// <summary>
    /// Protobuf field 1. The number must stay fixed for previously serialized identifiers to load.
    /// </summary>
    [ProtoMember(1)]
    private readonly string m_startFilePath;

    /// <summary>
    /// Initializes a new instance of the <see cref="DataRepositoryIdentifierBase"/> class.
    /// </summary>
    protected DataRepositoryIdentifierBase()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataRepositoryIdentifierBase"/> class.
    /// </summary>
    /// <param name="startFilePath">The full path of the start file to the data repository.</param>
    protected DataRepositoryIdentifierBase(string startFilePath)
    {
      // The path is neither checked nor normalized; null is stored as given.
      this.m_startFilePath = startFilePath;
    }

    /// <summary>
    /// Gets the type of the data repository.
    /// </summary>
    /// <value>The type of the data repository.</value>
    public abstract DataRepositoryType Type { get; }
    
    /// <summary>
    /// Gets the start file path to the data repository.
    /// </summary>
    /// <value>
    /// The start file path to the data repository.
    /// </value>
    public string StartFilePath => this.m_startFilePath;


    /// <summary>
    /// Gets the icon for the, data repository.
    /// </summary>
    /// <value>
    /// The icon for data repositories.
    /// </value>
    public abstract Image Icon { get; }

    /// <summary>
    /// Gets the name of the data source.
    /// </summary>
    /// <value>
    /// The name of the data source.
    /// </value>
    public abstract string DataSourceName { get; }

    /// <summary>
    /// Gets the name of the data repository.
    /// </summary>
    /// <value>
    /// The name of the data repository.
    /// </value>
    public abstract string DataRepositoryName { get; }
  }
}
