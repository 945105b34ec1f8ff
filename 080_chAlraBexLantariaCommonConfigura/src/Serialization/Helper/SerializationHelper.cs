using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Aethon.IO;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Helper
{
  /// <summary>
  /// This static class allows to serialize a configuration to a file
  /// </summary>
  public static class SerializationHelper
  {
    #region Private Members
    // -------------------------------------------------------------------------
    // Private Members
    // -------------------------------------------------------------------------
    private static readonly Logger _logger = LoggerProvider.GetLogger("Serialization");
    #endregion

    #region Public Methods
    // ---------------------------------------------------------------------------
    // Public Methods
    // ---------------------------------------------------------------------------  


    /// <summary>
    /// Serializes the configuration to a file.
    /// </summary>
    /// <param name="configuration">The configuration.</param>
    /// <param name="fileName">Name of the file to which to serialize.</param>
    /// <exception cref="ArgumentNullException">Argument must not be null</exception>
    /// <exception cref="NullReferenceException">The root node must be set before, before serializing it</exception>
    public static void SerializeToFile(IConfigurationRootNode configuration, string fileName)
    {
      // FileMode.Create overwrites an existing file and creates a missing one.
      using (var fs = new SafeFinalizerFileStream(fileName, FileMode.Create))
      {
        SerializeToStream(configuration, fs);
      }
    }

    /// <summary>
    /// Serializes the configuration to a stream.
    /// </summary>
    /// <param name="configuration">The configuration.</param>
    /// <param name="stream">The stream to which to serialize.</param>
    /// <exception cref="ArgumentNullException">Argument must not be null</exception>
    /// <exception cref="NullReferenceException">The root node must be set before, before serializing it</exception>
    public static void SerializeToStream(IConfigurationNode configuration, Stream stream)
    {
      // A null configuration also fails this check, so it raises ArgumentException, not
      // ArgumentNullException.
      var definedObject = configuration as IIdentifiableDefinedObject;
      if (definedObject == null)
        throw new ArgumentException(
          "The given configuration does not implement the interface IIdentifiableDefinedObject",
          "configuration");
      // The cast to dynamic makes Save bind at run time to the node's concrete type rather than to
      // the interface type seen here.
      ConfigurationPersistanceManager.Instance.Save(stream, (dynamic)definedObject);
    }

    /// <summary>
    /// Deserializes the configuration from the given file.
    /// </summary>
    /// <param name="fileName">Name of the file from which to deserialize.</param>
    /// <param name="convertIfOlder">if set to <c>true</c> [convert if it's an older file].</param>
    /// <param name="correctIfErrors">if set to <c>true</c> [corrects if there are some errors].</param>
    /// <param name="hasBeenConverted">
    /// 	<c>true</c> [has been converted] versions [] loaded; otherwise, <c>false</c>.
    /// </param>
    /// <returns>
    /// A valid configuration accorfing to the given parameters or an InvalidOperationException
    /// </returns>
    /// <exception cref="ArgumentNullException">Argument must not be null</exception>
    /// <exception cref="NullReferenceException">The root node must be set before, before serializing it</exception>
    public static T DeserializeFromFile<T>(string fileName, bool convertIfOlder, bool correctIfErrors, out bool hasBeenConverted) where T : IConfigurationNode, IIdentifiableDefinedObject
    {
      // FileMode.Open throws if the file does not exist. That happens before DeserializeFromStream
      // runs, so the error is not logged or wrapped as a configuration error.
      using (var fs = new SafeFinalizerFileStream(fileName, FileMode.Open))
      {
        IEnumerable<ReferencingRequest> referencingRequests;
        // The unresolved referencing requests are dropped, so a caller loading from a file never
        // sees them.
        return DeserializeFromStream<T>(fs, convertIfOlder, correctIfErrors, out hasBeenConverted, out referencingRequests);
      }
    }

    /// <summary>
    /// Deserializes the configuration from the given stream.
    /// </summary>
    /// <param name="stream">The stream from which to deserialize.</param>
    /// <param name="convertIfOlder">if set to <c>true</c> [convert if it's an older file].</param>
    /// <param name="correctIfErrors">if set to <c>true</c> [corrects if there are some errors].</param>
    /// <param name="hasBeenConverted">
    /// 	<c>true</c> [has been converted] versions [] loaded; otherwise, <c>false</c>.
    /// </param>
    /// <param name="unresolvedReferencingRequests">The unresolved referencing requests.</param>
    /// <returns>
    /// A valid configuration accorfing to the given parameters or an InvalidOperationException
    /// </returns>
    /// <exception cref="ArgumentNullException">Argument must not be null.</exception>
    /// <exception cref="NullReferenceException">The root node must be set before, before serializing it.</exception>
    /// <exception cref="ArgumentException">
    /// When the node is not of the same version as the VersionNode has defined for the same type.
    /// </exception>
    public static T DeserializeFromStream<T>(Stream stream, bool convertIfOlder, bool correctIfErrors, out bool hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests) where T : IConfigurationNode, IIdentifiableDefinedObject
    {
      // The two known load exceptions are logged and rethrown unchanged, keeping their stack
      // traces. Any other failure is logged as fatal and wrapped, so callers only need to catch
      // InvalidConfigurationException or InvalidVersionException.
      try
      {
        return ConfigurationPersistanceManager.Instance.Load<T>(stream, out hasBeenConverted, out unresolvedReferencingRequests, convertIfOlder, correctIfErrors);
      }
      catch (InvalidConfigurationException e)
      {
        _logger.Error(e);
        throw;
      }
      catch (InvalidVersionException e)
      {
        _logger.Error(e);
        throw;
      }
      catch (Exception e)
      {
        _logger.Fatal(e, "DeserializeFromStream<T>(...)");
        // The original exception is passed in so its details are kept inside the configuration
        // error.
        throw new InvalidConfigurationException(e, "DeserializeFromStream<T>(...)");
      }
    }


    /// <summary>
    /// Serializes the given configuration node to string.
    /// </summary>
    /// <param name="configurationNode">The node to serialize.</param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException">Argument must not be null.</exception>
    /// <exception cref="NullReferenceException">The root node must be set before, before serializing it.</exception>
    public static string SerializeToString(IConfigurationNode configurationNode)
    {
      using (var ms = new SmallBlockMemoryStream())
      {
        SerializeToStream(configurationNode, ms);
        ms.Flush();
        // Rewind to the start, otherwise ReadToEnd would start at the end of the written data and
        // return an empty string.
        ms.Position = 0;
        // Disposing the reader also disposes the memory stream, before the outer using disposes it
        // again.
        using (var sr = new StreamReader(ms))
          return sr.ReadToEnd();
      }
    }

    /// <summary>
    /// Deserializes the given node from the string, also known as the Deserialization constructor.
    /// </summary>
    /// <param name="serializedXml">The serialized XML returned when serializing with SerializeToString.</param>
    /// <param name="unresolvedReferencingRequests">The requests for referencing xml objects.</param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException">Argument must not be null</exception>
    /// <exception cref="NullReferenceException">The root node must be set before, before serializing it</exception>
    public static T DeserializeFromString<T>(string serializedXml, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests) where T : IConfigurationNode, IIdentifiableDefinedObject
    {
      // The text is encoded as UTF-8 bytes. A null string throws ArgumentNullException here,
      // before any load is attempted.
      using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(serializedXml)))
      {
        bool _;
        // Older versions are never converted on this path, and the converted flag is discarded.
        return DeserializeFromStream<T>(ms, false, true, out _, out unresolvedReferencingRequests);
      }
    }

    #endregion
  }
}
