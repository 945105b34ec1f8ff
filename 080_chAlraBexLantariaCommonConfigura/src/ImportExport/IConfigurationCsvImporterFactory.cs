using System;
using System.Text;

namespace ch.AlraBex.Lantaria.Common.Configuration.ImportExport
{
   /// <summary>
   /// Factory to create a configuration CSV importer.
   /// </summary>
   public interface IConfigurationCsvImporterFactory
   {
      /// <summary>
      /// Get the priority for the factory class. If more than one factory can be applied for a given node, the factory with the highest priority is used.
      /// </summary>
      int Priority { get; }

      /// <summary>
      /// Returns whether or not the factory can be applied to a specific node.
      /// </summary>
      /// <param name="target">The target node to add entities to.</param>
      /// <returns>Whether or not the factory can be applied to this node.</returns>
      bool IsApplicable( IConfigurationNode target );

      /// <summary>
      /// Create an instance of a <see cref="ConfigurationCsvImporter"></see> for the given node.
      /// </summary>
      /// <param name="target">The target node to add entities to.</param>
      /// <param name="filePath">The path to the CSV flat file to import.</param>
      /// <param name="delimiter">The column delimiter to use when parsing the file.</param>
      /// <param name="fileEncoding">The encoding of the file contents</param>
      /// <param name="duplicatesExistingNodes">If true, the imported node will have new IDs separate from the existing nodes. The user will be asked how to proceed.
      ///    If false, the imported node will have the same IDs as the node already in the configuration. The node will be replaced automatically.</param>
      /// <param name="addActionDispatcher">Optional action dispatcher to use when adding new entity nodes to the configuration outside the main UI thread.</param>
      /// <returns>The instance of the importer.</returns>
      ConfigurationCsvImporter CreateConfigurationCsvImporter( IConfigurationNode target, string filePath, char delimiter, Encoding fileEncoding, bool duplicatesExistingNodes, Action<Action> addActionDispatcher );
   }
}
