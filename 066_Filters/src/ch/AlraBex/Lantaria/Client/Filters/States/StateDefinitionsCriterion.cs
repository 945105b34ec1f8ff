/*
 * Keeps a filter's selection of state definitions plus an AllDefinitions flag, and stores both in
 * XML. Definitions are never looked up directly. Each Id is resolved by finding the first state
 * entity whose DefinitionId matches and taking that entity's Definition. Ids read before a
 * configuration is known wait until SetConfiguration gets a non-null configuration. With nothing
 * pending, SetConfiguration swaps the held definitions for those of the new configuration's
 * entities with the same definition Ids.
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
   using ch.AlraBex.Lantaria.Common.Configuration.Items.States;


   /// <summary>
   /// Defines the state definitions criterion.
   /// </summary>
   [Serializable]
   public class StateDefinitionsCriterion :
      ItemCriterion,
      IXmlSerializable
   {
      #region Constants...

      /// <summary>
      /// Specifies the name of the 'StateDefinitions' XML element.
      /// </summary>
      private const string XML_STATE_DEFINITIONS = "StateDefinitions";

      /// <summary>
      /// Specifies the name of the 'StateDefinition' XML element.
      /// </summary>
      private const string XML_STATE_DEFINITION = "StateDefinition";

      /// <summary>
      /// Specifies the name of the 'AllDefinitions' XML element.
      /// </summary>
      private const string XML_ALLDEFINITIONS = "AllDefinitions";

      #endregion


      #region Private members...

      /// <summary>
      /// SetConfiguration can replace this list, and it empties the old list first, so a reference
      /// taken earlier from StateDefinitions ends up empty.
      /// </summary>
      private List<ILantariaStateDefinition> m_stateDefinitions;

      private LantariaConfiguration m_configuration;

      /// <summary>
      /// Non-null only from a read done without a configuration until the next SetConfiguration
      /// call with a non-null configuration.
      /// </summary>
      private List<Guid> m_readIds;

      #endregion

      #region Public properties...

      /// <summary>
      /// Gets or sets the all definitions.
      /// </summary>
      public bool AllDefinitions { get; set; }

      /// <summary>
      /// Gets the state definitions.
      /// </summary>
      public ICollection<ILantariaStateDefinition> StateDefinitions
      {
         get
         {
            return m_stateDefinitions;
         }
      }

      #endregion

      #region ctors...

      /// <summary>
      /// Initializes an instance of the <see cref="StateDefinitionsCriterion"/> class.
      /// </summary>
      public StateDefinitionsCriterion()
      {
         m_stateDefinitions = new List<ILantariaStateDefinition>();
      }

      #endregion

      #region Public methods...

      /// <summary>
      /// Sets the configuration
      /// </summary>
      /// <param name="configuration">The configuration to set.</param>
      public void SetConfiguration(LantariaConfiguration configuration)
      {
         m_configuration = configuration;

         // A null configuration is only stored; held definitions and pending Ids stay unchanged.
         if (m_configuration != null)
         {
            if (m_readIds != null)
            {
               m_stateDefinitions.Clear();

               foreach (var id in m_readIds)
               {
                  // A definition Id that no entity uses yields nothing, so that Id is dropped.
                  var entity = m_configuration.FindFirst<ILantariaStateEntity>(e => e.DefinitionId == id);

                  if (entity != null)
                  {
                     m_stateDefinitions.Add(entity.Definition);
                  }
               }

               m_readIds = null;
            }
            else
            {
               // One definition is added per matching entity, with no duplicate removal. Example:
               // holding D1, and given entities E1 and E2 that both use D1's Id and E3 that uses
               // D2, the list becomes D1 from E1 and D1 from E2.
               var notMatchingCriteria = m_configuration.
                  GetStateEntities().
                  Where(ee => m_stateDefinitions.Any(ed => ed.Id == ee.Definition.Id)).
                  Select(ee => ee.Definition).
                  ToList();

               m_stateDefinitions.Clear();

               m_stateDefinitions = notMatchingCriteria;
            }
         }
      }

      #endregion


      #region Protected methods...

      /// <summary>
      /// Reads the xml.
      /// </summary>
      protected override void OnReadXml(XmlReader reader)
      {
         // The definition list is reset, but AllDefinitions keeps its value if the XML has no
         // AllDefinitions element.
         m_stateDefinitions.Clear();

         // A fresh pending list exists only when no configuration is set, and only then are Ids
         // collected into it.
         if (m_configuration == null)
         {
            m_readIds = new List<Guid>();
         }

         while (reader.Read())
         {
            // This check is not chained to the next one, so both element names are tested for each
            // node.
            if (reader.Name == XML_ALLDEFINITIONS)
            {
               AllDefinitions = reader.TryGetAttribute<bool>(XML_ALLVALUES, false);
            }

            if (reader.Name == XML_STATE_DEFINITION)
            {
               // A missing attribute gives an empty string, and the Guid constructor throws a
               // FormatException on it.
               var stateId = new Guid(reader.TryGetAttribute<string>(XML_VALUEID, string.Empty));

               if (m_configuration != null)
               {
                  // The Id is matched against each entity's DefinitionId, not against the entity's
                  // own Id.
                  var item = m_configuration.FindFirst<ILantariaStateEntity>(e => e.DefinitionId == stateId);

                  if (item != null)
                  {
                     m_stateDefinitions.Add(item.Definition);
                  }
               }
               else
               {
                  m_readIds.Add(stateId);
               }
            }
            else if (reader.Name == XML_STATE_DEFINITIONS &&
               reader.NodeType == XmlNodeType.EndElement)
            {
               // The closing StateDefinitions tag ends the read.
               return;
            }
         }
      }

      /// <summary>
      /// Writes the xml
      /// </summary>
      protected override void OnWriteXml(XmlWriter writer)
      {
         // AllDefinitions goes before the StateDefinitions element because OnReadXml returns at
         // that element's end tag and would never reach anything written after it.
         writer.WriteStartElement(XML_ALLDEFINITIONS);
         // The flag is written as lowercase "true" or "false".
         writer.WriteAttributeString(XML_ALLVALUES, AllDefinitions.ToString().ToLower());
         writer.WriteEndElement();

         writer.WriteStartElement(XML_STATE_DEFINITIONS);

         foreach (var stateDefinition in m_stateDefinitions)
         {
            writer.WriteStartElement(XML_STATE_DEFINITION);
            // The definition's own Id is written; on reading it is matched against entity
            // DefinitionId values.
            writer.WriteAttributeString(XML_VALUEID, stateDefinition.Id.ToString());
            writer.WriteEndElement();
         }

         writer.WriteEndElement();
      }

      #endregion

      #region IXmlSerializable implementation...

      /// <summary>
      /// Gets the schema.
      /// </summary>
      /// <returns>Null value.</returns>
      XmlSchema IXmlSerializable.GetSchema()
      {
         return null;
      }

      /// <summary>
      /// Reads the xml data.
      /// </summary>
      /// <param name="reader">The xml reader.</param>
      void IXmlSerializable.ReadXml(XmlReader reader)
      {
         OnReadXml(reader);
      }

      /// <summary>
      /// Writes the xml data.
      /// </summary>
      /// <param name="writer">The xml writter.</param>
      void IXmlSerializable.WriteXml(XmlWriter writer)
      {
         OnWriteXml(writer);
      }

      #endregion
   }
}
