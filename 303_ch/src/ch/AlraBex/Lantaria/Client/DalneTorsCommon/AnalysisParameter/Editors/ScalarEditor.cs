/*
 * Edits scalar analysis parameters through one shared value box, either changing a batch of
 * existing items or creating new ones from entities. ConfigureForItemsModification checks the
 * items, fills the box and stores the items; GetModifiedItems then writes the box contents back
 * into those same item objects. ConfigureForItemsCreation checks the entities, seeds the box with
 * zero and stores the entities; GetCreatedItems then builds one new item for each accepted entity.
 * Each Get method iterates the sequence its Configure method stored, so the Configure call must
 * come first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using AnalysisParameterResources = ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Editors
{
    internal partial class ScalarEditor : Editor
    {
        #region Privateattributes

        /// <summary>
        /// Lazy sequence over the caller's items, so changes made in GetModifiedItems reach the
        /// caller's objects.
        /// </summary>
        private IEnumerable<ScalarAnalysisParameterItem> m_modifiedItems;
        
        /// <summary>
        /// Stays null until ConfigureForItemsCreation runs; GetCreatedItems would then throw a
        /// NullReferenceException.
        /// </summary>
        private IEnumerable<ScalarAnalysisParameterEntity> m_creationEntities;
        
        private IContainer components;

        private TableLayoutPanel m_table;
        private ValueBox m_vbValue;


        #endregion

        public override string EditorName => "Scalar editor";

        #region Constructor

        public ScalarEditor(LantariaConfiguration activeConfiguration,
            IEnumerable<AnalysisParameterDefinition> acceptedParameters) :
                base(activeConfiguration, acceptedParameters)
        {
            InitializeComponent();
        }


        #endregion

        public override void ConfigureForItemsModification(IEnumerable<IAnalysisParameterItem> items)
        {
            #region Preconditions

            if (items == null)
                throw new ArgumentNullException(nameof(items));
            if (!items.Any())
                throw new ArgumentException(AnalysisParameterResources.ArgumentException_MinimalNumberOfItems);
            // The count comparison fails as soon as any item is not a ScalarAnalysisParameterItem,
            // e.g. 3 items of which 2 are scalar.
            if ((m_modifiedItems = items.OfType<ScalarAnalysisParameterItem>()).Count() != items.Count())
                throw new ArgumentException(AnalysisParameterResources.ArgumentException_OnlyScalarItems);
            if (m_modifiedItems.Any(i => !Equals(i.Value.Unit.UnitsGroup, m_modifiedItems.First().Value.Unit.UnitsGroup)))
                throw new ArgumentException(AnalysisParameterResources.ArgumentException_SameUnitsGroup);
            // Runs only when the first item has a rectifier; every item, including the first, must
            // then list that rectifier among its compatible ones, and an item with no rectifier
            // fails the check.
            if (m_modifiedItems.First().Rectifier != null && m_modifiedItems.Any(i => i.Rectifier?.CompatibleRectifiers.Contains(m_modifiedItems.First().Rectifier) != true))
                throw new ArgumentException(AnalysisParameterResources.ArgumentException_SameRectifiers);
            #endregion
            
            m_vbValue.UseCheckBoxes = true;
            
            m_modifiedItems = items.Cast<ScalarAnalysisParameterItem>();
            var item = m_modifiedItems.First();

            IScalarDataEntity itemConfigurationNode;
            // If the first item's configuration node or its entity is not found, the method
            // returns with the items stored but the box not initialized.
            if (!ActiveConfiguration.GetEntities<IScalarDataEntity>().TryGetValue(item.ConfigurationNodeId, out itemConfigurationNode))
                return;
            var analysisParameterDefinition = new AnalysisParameterDefinition(item.DefinitionId);
            IAnalysisParameterEntity itemEntity;
            if (!itemConfigurationNode.AnalysisParameterEntities.TryGetValue(analysisParameterDefinition, out itemEntity))
                return;

            var entity = (ScalarAnalysisParameterEntity) itemEntity;
            m_vbValue.Initialize(entity.PhysicalQuantity, entity.CompatibleRectifiers);

            // Only values are compared. For example, two items at 5 and one at 7 give false, so
            // the box is blank and read-only and GetModifiedItems leaves every value unchanged.
            var isUnique = m_modifiedItems.All(i => i.Value == item.Value);
            if (isUnique)
            {
                m_vbValue.PhysicalValue = item.Value;
                // The rectifier shown is the first item's, even when the others differ.
                m_vbValue.Rectifier = item.Rectifier;
            }
            else
            {
                m_vbValue.PhysicalValue = null;
                m_vbValue.Rectifier = null;
            }

            m_vbValue.ValueEditable = isUnique;
            m_vbValue.RectifierEditable = isUnique;
        }

        public override IEnumerable<IAnalysisParameterItem> GetModifiedItems()
        {
            foreach (var item in m_modifiedItems)
            {
                // A blank or read-only box leaves the item's current value in place instead of
                // clearing it.
                if (m_vbValue.ValueEditable&&m_vbValue.PhysicalValue!=null)
                    item.Value = m_vbValue.PhysicalValue;
                if (m_vbValue.RectifierEditable && m_vbValue.Rectifier != null)
                    item.Rectifier = m_vbValue.Rectifier;
            }
            return m_modifiedItems;
        }

        public override void ConfigureForItemsCreation(IEnumerable<IAnalysisParameterEntity> entities)
        {
            #region Preconditions

            if (entities == null)
                throw new ArgumentNullException(nameof(entities));
            if (!entities.Any())
                throw new ArgumentException(AnalysisParameterResources.ArgumentException_MinimalNumberOfItems);
            if ((m_creationEntities = entities.OfType<ScalarAnalysisParameterEntity>()).Count() != entities.Count())
                throw new ArgumentException(AnalysisParameterResources.ArgumentException_OnlyScalarItems);
            if (m_creationEntities.Any(i => !Equals(i.PhysicalQuantity, m_creationEntities.First().PhysicalQuantity)))
                throw new ArgumentException(AnalysisParameterResources.ArgumentException_SameUnitsGroup);
            // When the first entity has compatible rectifiers, every entity must also list the
            // first of them; a null list fails.
            if (m_creationEntities.First().CompatibleRectifiers != null && m_creationEntities.First().CompatibleRectifiers.Any() && m_creationEntities.Any(i => i.CompatibleRectifiers?.Contains(m_creationEntities.First().CompatibleRectifiers.First()) != true))
                throw new ArgumentException(AnalysisParameterResources.ArgumentException_SameRectifiers);

            #endregion

            // Check boxes are used only in modification mode and are turned off for creation.
            m_vbValue.UseCheckBoxes = false;

            var entity = m_creationEntities.First();
            m_vbValue.Initialize(entity.PhysicalQuantity, entity.CompatibleRectifiers);
            // Creation starts from zero in the quantity's default unit, so GetCreatedItems has a
            // value even if the user changes nothing.
            m_vbValue.PhysicalValue = new PhysicalValue(0f,entity.PhysicalQuantity.DefaultUnit, true);
        }

        public override IEnumerable<IAnalysisParameterItem> GetCreatedItems()
        {
            var result = new List<IAnalysisParameterItem>();
            // Entities whose definition is not in AcceptedParameters are skipped without error, so
            // the result can be empty.
            foreach (var e in m_creationEntities.Where(e => AcceptedParameters.Contains(e.Definition)))
            {
                // Every new item gets the current time from LantariaEnvironment and takes its
                // value and rectifier from the box as it stands now.
                result.Add(new ScalarAnalysisParameterItem(e.ConfigurationNode.Id, e.Definition.Id, LantariaEnvironment.Instance.Now)
                {
                    Value = m_vbValue.PhysicalValue,
                    Rectifier = m_vbValue.Rectifier
                });
            }
            return result;
        }
       
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // The container is released only when disposing is true, while the base call runs in
            // both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        
    }
}
