namespace ch.AlraBex.Lantaria.Client.Filters.States
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Xml;
   using System.Xml.Serialization;

   using ch.AlraBex.Lantaria.Common.Configuration;
   using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
   using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
   using ch.AlraBex.Lantaria.Common.Configuration.Items.States;


   /// <summary>
   /// Defines the states filter.
   /// </summary>
   [Serializable]
   public class StatesFilter :
      Filter
   {
      #region Constants...

      /// <summary>
      /// Defines the live historical time criterion name.
      /// </summary>
      private const string XML_LIVE_HISTORICAL_TIME_CRITERIA = "LiveHistoricalTimeCriteria";

      /// <summary>
      /// Defines the state definitions criterion name.
      /// </summary>
      private const string XML_STATE_DEFINITIONS_CRITERION = "StateDefinitionsCriterion";

      /// <summary>
      /// Defines the configuration nodes criterion name.
      /// </summary>
      private const string XML_CONFIGURATION_NODES_CRITERION = "ConfigurationNodesCriterion";

      #endregion


      #region Private members...

      private readonly StateDefinitionsCriterion m_stateDefinitionCriterion;
      private readonly ConfigurationNodesCriterion m_configurationNodeCriterion;

      private readonly StateValuesCriterion m_stateValuesCriterion;

      private LantariaConfiguration m_configuration;
      #endregion

      #region Public properties...

      /// <summary>
      /// Gets the item criteria. 
      /// The item criteria contains all criteria relevant for the live data part.
      /// </summary>
      public override IEnumerable<ItemCriterion> ItemCriteria
      {
         get
         {
            // The state values criterion is left out of the item criteria; it only adds
            // constraints in ExtractConstraints.
            return new ItemCriterion[] 
            {
               m_stateDefinitionCriterion, 
               m_configurationNodeCriterion,
            };
         }
      }

      /// <summary>
      /// Gets the state values criterion.
      /// </summary>
      public StateValuesCriterion StateValuesCriterion
      {
         get
         {
            return m_stateValuesCriterion;
         }
      }

      /// <summary>
      /// Gets the state definition criterion.
      /// </summary>
      public StateDefinitionsCriterion StateDefinitionCriterion
      {
         get
         {
            return m_stateDefinitionCriterion;
         }
      }

      /// <summary>
      /// Gets the state definition node criterion.
      /// </summary>
      public ConfigurationNodesCriterion ConfigurationNodeCriterion
      {
         get
         {
            return m_configurationNodeCriterion;
         }
      }

      #endregion


      #region ctor...

      /// <summary>
      /// Initializes a new instance of the StatesFilter.
      /// </summary>
      public StatesFilter() :
         base()
      {
         m_stateDefinitionCriterion = new StateDefinitionsCriterion();
         m_configurationNodeCriterion = new ConfigurationNodesCriterion();
         m_stateValuesCriterion = new StateValuesCriterion();
      }

      #endregion


      #region Public methods...

      /// <summary>
      /// Sets the configuration.
      /// </summary>
      /// <param name="configuration">The configuration to set.</param>
      public override void SetConfiguration(LantariaConfiguration configuration)
      {
         m_configuration = configuration;

         // Both criteria are given the same configuration so that ids read from XML are resolved
         // against it.
         m_stateDefinitionCriterion.SetConfiguration(m_configuration);
         m_configurationNodeCriterion.SetConfiguration(m_configuration);
      }

      /// <summary>
      /// Extract the entities criteria
      /// </summary>
      /// <returns>The list of entities.</returns>
      public ILantariaStateEntityIdentifier[] ExtractEntities()
      {
         // Without a configuration the selected nodes may still be unresolved ids, so no entities
         // are returned.
         if (m_configuration == null)
         {
            return Array.Empty<ILantariaStateEntityIdentifier>();
         }

         var entities = new List<ILantariaStateEntity>();

         foreach (var nodeCriterion in m_configurationNodeCriterion.ConfigurationNodes)
         {
            // A selected state entity is used as is; any other node adds its state-entity children
            // from GetChildren.
            if (nodeCriterion is ILantariaStateEntity stateEntity)
            {
               entities.Add(stateEntity);
            }
            else
            {
               entities.AddRange(nodeCriterion.GetChildren().OfType<ILantariaStateEntity>());
            }
         }

         // Unless all definitions are allowed, an empty selection matches nothing instead of
         // everything.
         if (!m_stateDefinitionCriterion.AllDefinitions)
         {
            if (m_stateDefinitionCriterion.StateDefinitions == null ||
               !m_stateDefinitionCriterion.StateDefinitions.Any())
            {
               return Array.Empty<ILantariaStateEntityIdentifier>();
            }

            // Contains uses the definitions' own equality, so the definitions must come from the
            // same configuration as the entities.
            entities.RemoveAll(e => !m_stateDefinitionCriterion.StateDefinitions.Contains(e.Definition));
         }

         // Distinct removes entities reached both directly and through a parent, as long as
         // identifiers define equality.
         return entities.Select(e => e.Identifier).Distinct().ToArray();
      }

      /// <summary>
      /// Extracts the constraints for thie filter.
      /// </summary>
      /// <param name="isLiveStatesFilterController">true if the filter is used for live states filterController; Otherwise, false.</param>
      /// <returns>The list of filter constraints.</returns>
      public IEnumerable<IStatesFilterConstraint> ExtractConstraints(bool isLiveStatesFilterController)
      {
         var constraints = new List<IStatesFilterConstraint>();

         // Live controllers take no time constraints; only historical queries are limited by the
         // time ranges.
         if (!isLiveStatesFilterController)
         {
            foreach (var timeRangeCriterion in this.TimeRangeCriteria)
            {
               var constraint = timeRangeCriterion.ExtractConstraints();
               if (constraint != null)
               {
                  constraints.AddRange(constraint.OfType<IStatesFilterConstraint>());
               }
            }
         }

         // A state values constraint is added only when at least one value is selected, and in
         // both live and historical mode.
         if (m_stateValuesCriterion.StateValues.Any())
         {
            constraints.Add(m_stateValuesCriterion.ExtractConstraint());
         }

         return constraints;
      }

      /// <summary>
      /// Extracts a filter for the historical states from the current filter instance.
      /// </summary>
      /// <returns>The historical states filter.</returns>
      public Common.Configuration.Filters.States.StatesFilter ExtractFilter()
      {
         return ExtractHistoricalStatesFilter();
      }

      #endregion


      #region Protected methods...

      /// <summary>
      /// Called when reading from a XML.
      /// </summary>
      /// <param name="reader">Defines the XML reader instance.</param>
      protected override void OnReadXml(XmlReader reader)
      {
         if (reader == null)
         {
            throw new ArgumentNullException("reader");
         }

         while (reader.Read())
         {
            switch (reader.Name)
            {
               // Each section is read through its own subtree reader so that one section cannot
               // consume the next.
               case XML_LIVE_HISTORICAL_TIME_CRITERIA:
                  using (var subtreeReader = reader.ReadSubtree())
                  {
                     this.BaseReadXml(subtreeReader);
                  }
                  break;

               case XML_STATE_DEFINITIONS_CRITERION:
                  using (var subtreeReader = reader.ReadSubtree())
                  {
                     ((IXmlSerializable)m_stateDefinitionCriterion).ReadXml(subtreeReader);
                  }
                  break;

               case XML_CONFIGURATION_NODES_CRITERION:
                  using (var subtreeReader = reader.ReadSubtree())
                  {
                     ((IXmlSerializable)m_configurationNodeCriterion).ReadXml(subtreeReader);
                  }
                  break;
            }
         }
      }

      /// <summary>
      /// Called when writing to a XML.
      /// </summary>
      /// <param name="writer">Defines the XML writer instance.</param>
      protected override void OnWriteXml(XmlWriter writer)
      {
         if (writer == null)
         {
            throw new ArgumentNullException("writer");
         }

         // The base section is written first; reading matches sections by name, so their order
         // does not matter there.
         this.BaseWriteXml(writer);

         writer.WriteStartElement(XML_STATE_DEFINITIONS_CRITERION);
         ((IXmlSerializable)m_stateDefinitionCriterion).WriteXml(writer);
         writer.WriteEndElement();

         writer.WriteStartElement(XML_CONFIGURATION_NODES_CRITERION);
         ((IXmlSerializable)m_configurationNodeCriterion).WriteXml(writer);
         writer.WriteEndElement();
      }

      protected override Common.Configuration.Filters.Filter OnExtractFilter()
      {
         return ExtractHistoricalStatesFilter();
      }

      #endregion


      #region Private methods...

      private Common.Configuration.Filters.States.StatesFilter ExtractHistoricalStatesFilter()
      {
         var filter = new Common.Configuration.Filters.States.StatesFilter();

         // The historical query always includes time constraints, because ExtractConstraints is
         // called with false.
         ExtractEntities().ForEach(e => filter.EntityIdentifiers.Add(e));
         ExtractConstraints(false).ForEach(c => filter.Constraints.Add(c));

         return filter;
      }

      #endregion
   }
}
