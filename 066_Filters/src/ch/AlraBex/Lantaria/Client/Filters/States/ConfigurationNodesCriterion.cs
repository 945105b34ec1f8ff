/*
 * Keeps a selection of configuration nodes for a filter and stores it in XML as a list of node
 * Ids. Ids read before any configuration is known wait in a pending list until SetConfiguration
 * gets a non-null configuration and turns them into node objects. Ids read after a configuration
 * is set are resolved at once. With nothing pending, SetConfiguration swaps the nodes already held
 * for the nodes with the same Ids in the new configuration.
 */
namespace ch.AlraBex.Lantaria.Client.Filters.States
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Xml;
   using System.Xml.Schema;
   using System.Xml.Serialization;

   using ch.AlraBex.Lantaria.Common.Configuration;
   using ch.AlraBex.Lantaria.Common.Configuration.Extensions;


   /// <summary>
   /// Defines the configuration node criterion.
   /// </summary>
   [Serializable]
   public class ConfigurationNodesCriterion :
      ItemCriterion,
      IXmlSerializable
   {
      #region Constants...

      /// <summary>
      /// Specifies the name of the 'ConfigurationNodes' XML element.
      /// </summary>
      private const string XML_CONFIGURATIONNODES = "ConfigurationNodes";

      /// <summary>
      /// Specifies the name of the 'ConfigurationNode' XML element.
      /// </summary>
      private const string XML_CONFIGURATIONNODE = "ConfigurationNode";

      #endregion


      #region Private members...

      /// <summary>
      /// SetConfiguration can replace this list with a new one, and it empties the old list first,
      /// so a reference taken earlier from ConfigurationNodes ends up empty.
      /// </summary>
      private List<IConfigurationNode> _configurationNodes;

      private LantariaConfiguration _configuration;

      /// <summary>
      /// Non-null only from a read done without a configuration until the next SetConfiguration
      /// call with a non-null configuration.
      /// </summary>
      private List<Guid> _readIds;

      #endregion

      #region Public properties...

      /// <summary>
      /// Gets the configuration nodes.
      /// </summary>
      public ICollection<IConfigurationNode> ConfigurationNodes
      {
         get
         {
            return _configurationNodes;
         }
      }

      #endregion

      #region ctors...

      /// <summary>
      /// Initializes an instance of the <see cref="ConfigurationNodesCriterion"/> class.
      /// </summary>
      public ConfigurationNodesCriterion()
      {
         _configurationNodes = new List<IConfigurationNode>();
      }

      #endregion

      #region Public methods...

      /// <summary>
      /// Sets the configuration
      /// </summary>
      /// <param name="configuration">The configuration to set.</param>
      public void SetConfiguration(LantariaConfiguration configuration)
      {
         _configuration = configuration;

         // A null configuration is only stored; the held nodes and any pending Ids stay unchanged.
         if (_configuration != null)
         {
            if (_readIds != null)
            {
               _configurationNodes.Clear();

               foreach (var id in _readIds)
               {
                  // An Id with no matching node is dropped, so the list can end up shorter than
                  // the Ids that were read.
                  var node = _configuration.FindFirst<IConfigurationNode>(c => c.Id.Equals(id));

                  if (node != null)
                  {
                     _configurationNodes.Add(node);
                  }
               }

               // With the pending list gone, later calls take the re-binding branch.
               _readIds = null;
            }
            else
            {
               // Keeps each configuration node whose Id equals a held node's Id, in the
               // configuration's order. Example: holding A and B, and given a configuration with a
               // node A2 that has A's Id but no node with B's Id, the result is just A2.
               var notMatchingCriteria =
                  _configuration.
                  FindAll(c => true, true, true).
                  Distinct().
                  Where(ncn => _configurationNodes.
                     Any(ecf => ecf.Id.Equals(ncn.Id))).
                  ToList();

               _configurationNodes.Clear();

               _configurationNodes = notMatchingCriteria;
            }
         }
      }

      #endregion


      #region IXmlSerializable implementation...

      /// <summary>
      /// Gets the schema.
      /// </summary>
      /// <returns>null</returns>
      XmlSchema IXmlSerializable.GetSchema()
      {
         return null;
      }

      /// <summary>
      /// Reads the xml.
      /// </summary>
      /// <param name="reader">The nodes reader.</param>
      void IXmlSerializable.ReadXml(XmlReader reader)
      {
         OnReadXml(reader);
      }

      /// <summary>
      /// Writes the xml
      /// </summary>
      /// <param name="writer">The nodes writer.</param>
      void IXmlSerializable.WriteXml(XmlWriter writer)
      {
         OnWriteXml(writer);
      }

      #endregion

      #region Protected methods...

      /// <summary>
      /// Reads the XML.
      /// </summary>
      protected override void OnReadXml(XmlReader reader)
      {
         // Reading replaces the current selection; it never adds to it.
         _configurationNodes.Clear();

         // Without a configuration the Ids cannot be resolved yet, so a fresh pending list
         // collects them.
         if (_configuration == null)
         {
            _readIds = new List<Guid>();
         }

         // Reads until the closing ConfigurationNodes element.
         while (reader.Read())
         {
            if (reader.Name == XML_CONFIGURATIONNODE)
            {
               var noeStrId = reader.TryGetAttribute<Guid>(XmlIdAttribute, Guid.Empty);

               // The Guid.Empty default passed above marks an element without a usable Id, and
               // that element is skipped.
               if (noeStrId != Guid.Empty)
               {
                  if (_configuration != null)
                  {
                     // An Id equal to the configuration's own Id selects the configuration itself;
                     // any other Id is looked up among its nodes.
                     var item = noeStrId.Equals(_configuration.Id) ? _configuration :
                        _configuration.FindFirst<IConfigurationNode>(c => c.Id.Equals(noeStrId));

                     if (item != null)
                     {
                        _configurationNodes.Add(item);
                     }
                  }
                  else
                  {
                     _readIds.Add(noeStrId);
                  }
               }
            }
            else if (reader.Name == XML_CONFIGURATIONNODES &&
               reader.NodeType == XmlNodeType.EndElement)
            {
               return;
            }
         }
      }

      /// <summary>
      /// Writes the XML.
      /// </summary>
      protected override void OnWriteXml(XmlWriter writer)
      {
         // OnReadXml stops at the end tag of this wrapping element.
         writer.WriteStartElement(XML_CONFIGURATIONNODES);

         foreach (var nodeitem in _configurationNodes)
         {
            writer.WriteStartElement(XML_CONFIGURATIONNODE);
            writer.WriteAttributeString(XmlIdAttribute, nodeitem.Id.ToString());
            writer.WriteEndElement();
         }

         writer.WriteEndElement();
      }

      #endregion
   }
}
