/*
 * Lets the user edit the amplitude, frequency and phase of phasor analysis parameters, each as a
 * physical value with a rectifier, through the three value boxes the designer part lays out in a
 * table. There are two paths. ConfigureForItemsModification checks existing items, stores them in
 * m_modifiedItems and fills the boxes, and GetModifiedItems later writes the box contents back
 * into those items. ConfigureForItemsCreation checks entities, stores them in m_creationEntities
 * and sets zero defaults, and GetCreatedItems builds new items from them. Each Get method reads
 * the field that only its matching Configure method sets, so it must be called after that method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Editors
{
    /// <summary>
    /// Defines item editor for phasor ok type.
    /// </summary>
    internal partial class PhasorEditor : Editor
    {
        /// <summary>
        /// Get unique editor name.
        /// </summary>
        public override string EditorName
        {
            get
            {
                return "Phasor";
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="activeConfiguration">Active LANTARIA configuration.</param>
        /// <param name="acceptedParameters">Collection of accepted parameters.</param>
        public PhasorEditor(LantariaConfiguration activeConfiguration, IEnumerable<AnalysisParameterDefinition> acceptedParameters)
            : base(activeConfiguration, acceptedParameters)
        {
            // Creates m_table and the three ValueBox fields. Both Configure methods dereference
            // these fields, so this call must come before either of them.
            InitializeComponent();
        }

        /// <summary>
        /// Configures controls to enable items modification.
        /// </summary>
        /// <param name="items">Analysis parameter items to be modified.</param>
        public override void ConfigureForItemsModification(IEnumerable<IAnalysisParameterItem> items)
        {
            // check preconditions
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            // The items sequence is enumerated again by Any, Count, First and the later lambdas,
            // so a lazy sequence is evaluated once per pass.
            if (!items.Any())
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_MinimalNumberOfItems);
            }
            // OfType drops both non-phasor items and null elements, so the count comparison
            // catches either. For example, three items where one is of another type give 2 != 3,
            // which throws.
            m_modifiedItems = items.OfType<PhasorAnalysisParameterItem>();
            if (m_modifiedItems.Count() != items.Count())
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_OnlyPhasorsItems);
            }

            // Every item's amplitude unit must be in the same units group as the first item's.
            // Static Equals also accepts two null groups as equal.
            if (m_modifiedItems.Any(i => !Equals(i.AmplitudeValue.Unit.UnitsGroup, m_modifiedItems.First().AmplitudeValue.Unit.UnitsGroup)))
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_SameUnitsGroup);
            }
            // Runs only when the first item has an amplitude rectifier. Each item, the first
            // included, must then have a rectifier whose CompatibleRectifiers contains the first
            // item's rectifier. If the first item has none, the other items' rectifiers are not
            // checked.
            if (m_modifiedItems.First().AmplitudeRectifier != null && m_modifiedItems.Any(i => i.AmplitudeRectifier == null || !i.AmplitudeRectifier.CompatibleRectifiers.Contains(m_modifiedItems.First().AmplitudeRectifier)))
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_SameRectifiers);
            }

            // The same units-group and rectifier checks are repeated for frequency and then for
            // phase.
            if (m_modifiedItems.Any(i => !Equals(i.FrequencyValue.Unit.UnitsGroup, m_modifiedItems.First().FrequencyValue.Unit.UnitsGroup)))
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_SameUnitsGroup);
            }
            if (m_modifiedItems.First().FrequencyRectifier != null && m_modifiedItems.Any(i => i.FrequencyRectifier == null || !i.FrequencyRectifier.CompatibleRectifiers.Contains(m_modifiedItems.First().FrequencyRectifier)))
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_SameRectifiers);
            }

            if (m_modifiedItems.Any(i => !Equals(i.PhaseValue.Unit.UnitsGroup, m_modifiedItems.First().PhaseValue.Unit.UnitsGroup)))
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_SameUnitsGroup);
            }
            if (m_modifiedItems.First().PhaseRectifier != null && m_modifiedItems.Any(i => i.PhaseRectifier == null || !i.PhaseRectifier.CompatibleRectifiers.Contains(m_modifiedItems.First().PhaseRectifier)))
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_SameRectifiers);
            }

            // configure controls
            m_vbAmplitude.UseCheckBoxes = true;
            // Modification mode shows check boxes on all three boxes, and creation mode turns them
            // off.
            m_vbFrequency.UseCheckBoxes = true;
            m_vbPhase.UseCheckBoxes = true;

            // initialize controls with common values
            m_modifiedItems = items.Cast<PhasorAnalysisParameterItem>();
            // The first item is the reference. Its configuration node and definition choose the
            // entity whose quantities and rectifier lists configure all three boxes.
            PhasorAnalysisParameterItem referenceItem = m_modifiedItems.First();

            // get entity definition
            IPhasorDataEntity dataEntity;
            // If the node or the parameter entity is not found, the method returns without
            // touching the boxes. m_modifiedItems is already set, so GetModifiedItems still works
            // on whatever editability the boxes had before.
            if (!ActiveConfiguration.GetEntities<IPhasorDataEntity>().TryGetValue(referenceItem.ConfigurationNodeId, out dataEntity))
            {
                return;
            }
            var definition = new AnalysisParameterDefinition(referenceItem.DefinitionId);
            IAnalysisParameterEntity parameterEntity;
            if (!dataEntity.AnalysisParameterEntities.TryGetValue(definition, out parameterEntity))
            {
                return;
            }

            // initialize controls
            var entity = (PhasorAnalysisParameterEntity)parameterEntity;
            // The hard cast throws InvalidCastException if the found entity is not a
            // PhasorAnalysisParameterEntity.
            m_vbAmplitude.Initialize(entity.PhysicalQuantity, entity.CompatibleRectifiers);
            m_vbFrequency.Initialize(entity.FrequencyPhysicalQuantity, entity.FrequencyCompatibleRectifiers);
            // The phase box is offered this single rectifier, not the entity's
            // PhaseCompatibleRectifiers.
            m_vbPhase.Initialize(entity.PhasePhysicalQuantity, new List<Rectifier> { SystemRectifierProvider.Phase.PhaseCosLagAllPositive });

            // initilaize default values
            bool isSameAmplitudeForAll = m_modifiedItems.All(i => i.AmplitudeValue == referenceItem.AmplitudeValue);
            // Only the values are compared, yet the reference item's rectifier is shown. For
            // example, two items at 5 V with different rectifiers show 5 V, the first item's
            // rectifier, and an editable box.
            if (isSameAmplitudeForAll)
            {
                m_vbAmplitude.PhysicalValue = referenceItem.AmplitudeValue;
                m_vbAmplitude.Rectifier = referenceItem.AmplitudeRectifier;
            }
            else
            {
                m_vbAmplitude.PhysicalValue = null;
                m_vbAmplitude.Rectifier = null;
            }
            // The ValueEditable flag is what GetModifiedItems reads to decide whether to write
            // this field back. Items with differing values therefore stay untouched.
            m_vbAmplitude.ValueEditable = isSameAmplitudeForAll;
            m_vbAmplitude.RectifierEditable = isSameAmplitudeForAll;

            // Frequency follows the same rule as amplitude, comparing against the reference item's
            // frequency.
            bool isSameFrequencyForAll = m_modifiedItems.All(i => i.FrequencyValue == referenceItem.FrequencyValue);
            if (isSameFrequencyForAll)
            {
                m_vbFrequency.PhysicalValue = referenceItem.FrequencyValue;
                m_vbFrequency.Rectifier = referenceItem.FrequencyRectifier;
            }
            else
            {
                m_vbFrequency.PhysicalValue = null;
                m_vbFrequency.Rectifier = null;
            }
            m_vbFrequency.ValueEditable = isSameFrequencyForAll;
            m_vbFrequency.RectifierEditable = isSameFrequencyForAll;

            // Phase follows the same rule, comparing against the reference item's phase.
            bool isSamePhaseForAll = m_modifiedItems.All(i => i.PhaseValue == referenceItem.PhaseValue);
            if (isSamePhaseForAll)
            {
                m_vbPhase.PhysicalValue = referenceItem.PhaseValue;
                m_vbPhase.Rectifier = referenceItem.PhaseRectifier;
            }
            else
            {
                m_vbPhase.PhysicalValue = null;
                m_vbPhase.Rectifier = null;
            }
            m_vbPhase.ValueEditable = isSamePhaseForAll;
            m_vbPhase.RectifierEditable = isSamePhaseForAll;
        }

        /// <summary>
        /// Changes the stored items in place instead of creating new ones. For each box, the value
        /// is written only while ValueEditable is true and the value is not null.
        /// </summary>
        public override IEnumerable<IAnalysisParameterItem> GetModifiedItems()
        {
            foreach (var item in m_modifiedItems)
            {
                if (m_vbAmplitude.ValueEditable && (m_vbAmplitude.PhysicalValue != null))
                {
                    item.AmplitudeValue = m_vbAmplitude.PhysicalValue;
                }
                // The rectifier write is gated on ValueEditable as well, and RectifierEditable is
                // not consulted, so a null rectifier leaves each item's own rectifier unchanged.
                if (m_vbAmplitude.ValueEditable && (m_vbAmplitude.Rectifier != null))
                {
                    item.AmplitudeRectifier = m_vbAmplitude.Rectifier;
                }

                if (m_vbFrequency.ValueEditable && (m_vbFrequency.PhysicalValue != null))
                {
                    item.FrequencyValue = m_vbFrequency.PhysicalValue;
                }
                if (m_vbFrequency.ValueEditable && (m_vbFrequency.Rectifier != null))
                {
                    item.FrequencyRectifier = m_vbFrequency.Rectifier;
                }

                if (m_vbPhase.ValueEditable && (m_vbPhase.PhysicalValue != null))
                {
                    item.PhaseValue = m_vbPhase.PhysicalValue;
                }
                if (m_vbPhase.ValueEditable && (m_vbPhase.Rectifier != null))
                {
                    item.PhaseRectifier = m_vbPhase.Rectifier;
                }
            }
            // Returns the stored sequence itself rather than a new list.
            return m_modifiedItems;
        }

        /// <summary>
        /// Configures controls to enable items creation.
        /// </summary>
        /// <param name="entities">Analysis parameter entities to be created item for.</param>
        public override void ConfigureForItemsCreation(IEnumerable<IAnalysisParameterEntity> entities)
        {
            // check preconditions
            if (entities == null)
            {
                throw new ArgumentNullException("entities");
            }
            // An empty sequence is rejected before First is used by the checks below.
            if (!entities.Any())
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_MinimalNumberOfItems);
            }
            // OfType and the count comparison reject any entity that is not a phasor entity, as
            // well as null elements.
            m_creationEntities = entities.OfType<PhasorAnalysisParameterEntity>();
            if (m_creationEntities.Count() != entities.Count())
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_OnlyFrequencyLineItems);
            }

            // The whole amplitude physical quantity must be equal across entities, not only its
            // units group as in modification mode.
            if (m_creationEntities.Any(i => !Equals(i.PhysicalQuantity, m_creationEntities.First().PhysicalQuantity)))
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_SameUnitsGroup);
            }
            // Applies only when the first entity lists rectifiers. Every entity's list must then
            // contain the first entity's first rectifier. For example, a first list [A, B] and a
            // second list [A, C] pass, while a second list [B] throws.
            if ((m_creationEntities.First().CompatibleRectifiers != null) && m_creationEntities.First().CompatibleRectifiers.Any() && m_creationEntities.Any(i => !i.CompatibleRectifiers.Contains(m_creationEntities.First().CompatibleRectifiers.First())))
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_SameRectifiers);
            }

            // The same quantity and rectifier checks are repeated for frequency and then for
            // phase.
            if (m_creationEntities.Any(i => !Equals(i.FrequencyPhysicalQuantity, m_creationEntities.First().FrequencyPhysicalQuantity)))
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_SameUnitsGroup);
            }
            if ((m_creationEntities.First().FrequencyCompatibleRectifiers != null) && m_creationEntities.First().FrequencyCompatibleRectifiers.Any() && m_creationEntities.Any(i => !i.FrequencyCompatibleRectifiers.Contains(m_creationEntities.First().FrequencyCompatibleRectifiers.First())))
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_SameRectifiers);
            }

            if (m_creationEntities.Any(i => !Equals(i.PhasePhysicalQuantity, m_creationEntities.First().PhasePhysicalQuantity)))
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_SameUnitsGroup);
            }
            // This check uses PhaseCompatibleRectifiers, while the phase box below is offered a
            // fixed single-rectifier list.
            if ((m_creationEntities.First().PhaseCompatibleRectifiers != null) && m_creationEntities.First().PhaseCompatibleRectifiers.Any() && m_creationEntities.Any(i => !i.PhaseCompatibleRectifiers.Contains(m_creationEntities.First().PhaseCompatibleRectifiers.First())))
            {
                throw new ArgumentException(Resources.AnalysisParameter.ArgumentException_SameRectifiers);
            }

            // configure controls
            m_vbAmplitude.UseCheckBoxes = false;
            // The check boxes are turned off because every created item takes all of the box
            // values.
            m_vbFrequency.UseCheckBoxes = false;
            m_vbPhase.UseCheckBoxes = false;

            // initialize controls with common values
            PhasorAnalysisParameterEntity entity = m_creationEntities.First();
            // The first entity configures the boxes, and the checks above make its quantities
            // match every other entity's.
            m_vbAmplitude.Initialize(entity.PhysicalQuantity, entity.CompatibleRectifiers);
            // Each box starts at 0 in its quantity's default unit.
            m_vbAmplitude.PhysicalValue = new PhysicalValue(0f, entity.PhysicalQuantity.DefaultUnit, true);
            m_vbFrequency.Initialize(entity.FrequencyPhysicalQuantity, entity.FrequencyCompatibleRectifiers);
            m_vbFrequency.PhysicalValue = new PhysicalValue(0f, entity.FrequencyPhysicalQuantity.DefaultUnit, true);
            m_vbPhase.Initialize(entity.PhasePhysicalQuantity, new List<Rectifier> { SystemRectifierProvider.Phase.PhaseCosLagAllPositive });
            m_vbPhase.PhysicalValue = new PhysicalValue(0f, entity.PhasePhysicalQuantity.DefaultUnit, true);
        }

        /// <summary>
        /// Builds one new item per stored entity, and every item gets the same box values.
        /// </summary>
        public override IEnumerable<IAnalysisParameterItem> GetCreatedItems()
        {
            var result = new List<IAnalysisParameterItem>();
            // Entities whose definition is not in AcceptedParameters are skipped without error, so
            // the result can be empty.
            foreach (PhasorAnalysisParameterEntity entity in m_creationEntities.Where(e => AcceptedParameters.Contains(e.Definition)))
            {
                // All items from one call share the timestamp source LantariaEnvironment.Instance.Now,
                // read once per item.
                result.Add(new PhasorAnalysisParameterItem(entity.ConfigurationNode.Id, entity.Definition.Id, LantariaEnvironment.Instance.Now)
                {
                    AmplitudeValue = m_vbAmplitude.PhysicalValue, 
                    AmplitudeRectifier = m_vbAmplitude.Rectifier, 
                    FrequencyValue = m_vbFrequency.PhysicalValue, 
                    FrequencyRectifier = m_vbFrequency.Rectifier, 
                    PhaseValue = m_vbPhase.PhysicalValue, 
                    PhaseRectifier = m_vbPhase.Rectifier
                });
            }
            // A new list is built on each call, so calling twice creates a second set of items.
            return result;
        }

        /// <summary>
        /// Set by ConfigureForItemsModification and read and changed by GetModifiedItems. It stays
        /// null until the first call.
        /// </summary>
        private IEnumerable<PhasorAnalysisParameterItem> m_modifiedItems;

        /// <summary>
        /// Set by ConfigureForItemsCreation and read by GetCreatedItems. It stays null until the
        /// first call.
        /// </summary>
        private IEnumerable<PhasorAnalysisParameterEntity> m_creationEntities;
    }
}
