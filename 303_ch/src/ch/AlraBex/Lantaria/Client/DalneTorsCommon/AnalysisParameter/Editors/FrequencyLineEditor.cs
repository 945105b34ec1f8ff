/*
 * A Windows Forms editor that edits or creates frequency-line analysis parameter items through two
 * value boxes, one for amplitude and one for frequency. It has two modes. In modification mode,
 * ConfigureForItemsModification checks the selected items and fills the boxes from the first
 * item's configuration entity, and GetModifiedItems then writes the box values back into those
 * same items. In creation mode, ConfigureForItemsCreation checks the entities and puts zero into
 * both boxes, and GetCreatedItems builds new items from the box values. Each get method reads the
 * field that its configure method set, so the configure call must come first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Editors
{
    using Resources = ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter;

    /// <summary>
    /// A <see cref="Editor"/> for <see cref="FrequencyLineAnalysisParameterEntity"/> and <see cref="FrequencyLineAnalysisParameterItem"/>.
    /// </summary>
    internal class FrequencyLineEditor : Editor
    {
        /// <summary>
        /// Deferred LINQ sequence over the caller's items, set in modification mode; each query on
        /// it enumerates the caller's sequence again.
        /// </summary>
        private IEnumerable<FrequencyLineAnalysisParameterItem> m_modifiedItems;
        /// <summary>
        /// Deferred sequence over the entities passed in creation mode; GetCreatedItems filters it
        /// again when called.
        /// </summary>
        private IEnumerable<FrequencyLineAnalysisParameterEntity> m_creationEntities;
        /// <summary>
        /// Designer container, disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel m_table;
        private ValueBox m_vbFrequency;
        private ValueBox m_vbAmplitude;

        /// <summary>
        /// The name comes from nameof, so renaming the class changes this string.
        /// </summary>
        public override string EditorName => nameof(FrequencyLineEditor);

        /// <summary>
        /// Initializes a new instance of the <see cref="FrequencyLineEditor"/> class.
        /// </summary>
        /// <param name="activeConfiguration">The currently active configuration.</param>
        /// <param name="acceptedParameters">A list of parameters, that can be edited/created.</param>
        public FrequencyLineEditor(LantariaConfiguration activeConfiguration, IEnumerable<AnalysisParameterDefinition> acceptedParameters)
            : base(activeConfiguration, acceptedParameters)
        {
            // Creates the layout table and both value boxes; both configure methods dereference
            // these boxes, so this must run first.
            this.InitializeComponent();
        }

        /// <summary>
        /// Configures the editor to edit the specified items.
        /// </summary>
        /// <param name="items">The items to edit.</param>
        public override void ConfigureForItemsModification(IEnumerable<IAnalysisParameterItem> items)
        {
            // Check pre-conditions
            if (items == null)
            {
                // A null selection is rejected before any enumeration.
                throw new ArgumentNullException(nameof(items));
            }

            if (!items.Any())
            {
                // An empty selection is rejected, which also guarantees that the First() calls
                // below succeed.
                throw new ArgumentException(Resources.ArgumentException_MinimalNumberOfItems);
            }

            // The assignment inside the condition keeps the filtered sequence. A count mismatch
            // means that some item has another type: for example, three items with one foreign
            // item give 2 != 3.
            if (((this.m_modifiedItems = items.OfType<FrequencyLineAnalysisParameterItem>())).Count() != items.Count())
            {
                throw new ArgumentException(Resources.ArgumentException_OnlyFrequencyLineItems);
            }

            // Every item's amplitude unit group must equal that of the first item, because one box
            // shows all of them.
            if (this.m_modifiedItems.Any(i => !Equals(i.AmplitudeValue.Unit.UnitsGroup, this.m_modifiedItems.First().AmplitudeValue.Unit.UnitsGroup)))
            {
                throw new ArgumentException(Resources.ArgumentException_SameUnitsGroup);
            }

            // Runs only when the first item has an amplitude rectifier; every item must then have
            // a rectifier whose compatible list contains the first item's rectifier. When the
            // first item has none, the other items' rectifiers are not checked.
            if (this.m_modifiedItems.First().AmplitudeRectifier != null && this.m_modifiedItems.Any(i => i.AmplitudeRectifier == null || !i.AmplitudeRectifier.CompatibleRectifiers.Contains(this.m_modifiedItems.First().AmplitudeRectifier)))
            {
                throw new ArgumentException(Resources.ArgumentException_SameRectifiers);
            }

            // Same unit-group rule as for amplitude, applied to frequency.
            if (this.m_modifiedItems.Any(i => !Equals(i.FrequencyValue.Unit.UnitsGroup, this.m_modifiedItems.First().FrequencyValue.Unit.UnitsGroup)))
            {
                throw new ArgumentException(Resources.ArgumentException_SameUnitsGroup);
            }

            // Same rectifier rule as for amplitude, applied to the frequency rectifiers.
            if (this.m_modifiedItems.First().FrequencyRectifier != null && this.m_modifiedItems.Any(i => i.FrequencyRectifier == null || !i.FrequencyRectifier.CompatibleRectifiers.Contains(this.m_modifiedItems.First().FrequencyRectifier)))
            {
                throw new ArgumentException(Resources.ArgumentException_SameRectifiers);
            }

            // Check boxes are shown in modification mode and hidden in creation mode.
            this.m_vbAmplitude.UseCheckBoxes = true;
            this.m_vbFrequency.UseCheckBoxes = true;

            // Replaces the filtered sequence with a cast over the full input; the type check above
            // makes the cast succeed for every element.
            this.m_modifiedItems = items.Cast<FrequencyLineAnalysisParameterItem>();
            FrequencyLineAnalysisParameterItem item = this.m_modifiedItems.First();

            // Reference the entity for this item
            if (!this.ActiveConfiguration.GetEntities<IFrequencyLineDataEntity>().TryGetValue(item.ConfigurationNodeId, out IFrequencyLineDataEntity dataEntity))
            {
                // With no data entity for the item's node, the method returns early; the boxes
                // keep their earlier setup, and only UseCheckBoxes has changed.
                return;
            }

            // The definition built from the item's DefinitionId is the key into the entity's
            // parameter dictionary.
            AnalysisParameterDefinition definition = new AnalysisParameterDefinition(item.DefinitionId);
            if (!dataEntity.AnalysisParameterEntities.TryGetValue(definition, out IAnalysisParameterEntity parameterEntity))
            {
                return;
            }

            // A direct cast: it throws InvalidCastException if the stored entity is of another
            // type. Only the first item's entity configures the boxes for the whole selection.
            FrequencyLineAnalysisParameterEntity entity = (FrequencyLineAnalysisParameterEntity)parameterEntity;

            // Initialize amplitude value box
            this.m_vbAmplitude.Initialize(entity.PhysicalQuantity, entity.CompatibleRectifiers);

            // Initialize frequency value box
            this.m_vbFrequency.Initialize(entity.FrequencyPhysicalQuantity, entity.FrequencyCompatibleRectifiers);


            // Compares every amplitude with the first one using the == operator of the value type;
            // rectifiers are not part of this test.
            bool allSelectedAmplitudeHaveSameValue = this.m_modifiedItems.All(i => i.AmplitudeValue == item.AmplitudeValue);

            // Set the initial value if every selected item has same value
            if (allSelectedAmplitudeHaveSameValue)
            {
                // When the values agree, the box shows the shared value together with the first
                // item's rectifier.
                this.m_vbAmplitude.PhysicalValue = item.AmplitudeValue;
                this.m_vbAmplitude.Rectifier = item.AmplitudeRectifier;
            }
            else
            {
                // Mixed values leave the box blank instead of showing one item's value.
                this.m_vbAmplitude.PhysicalValue = null;
                this.m_vbAmplitude.Rectifier = null;
            }

            // Editability follows agreement, so a mixed selection is read-only and
            // GetModifiedItems leaves those amplitudes unchanged.
            bool isAmplitudeEditable = allSelectedAmplitudeHaveSameValue;
            this.m_vbAmplitude.ValueEditable = isAmplitudeEditable;
            this.m_vbAmplitude.RectifierEditable = isAmplitudeEditable;


            // The same agreement test is applied to the frequencies.
            bool allSelectedFrequenciesHaveSameValue = this.m_modifiedItems.All(i => i.FrequencyValue == item.FrequencyValue);

            // Set the initial value if every selected item has same value
            if (allSelectedFrequenciesHaveSameValue)
            {
                this.m_vbFrequency.PhysicalValue = item.FrequencyValue;
                this.m_vbFrequency.Rectifier = item.FrequencyRectifier;
            }
            else
            {
                this.m_vbFrequency.PhysicalValue = null;
                this.m_vbFrequency.Rectifier = null;
            }

            // A frequency box with mixed values becomes read-only, so its values are never
            // overwritten.
            bool isFrequencyEditable = allSelectedFrequenciesHaveSameValue;
            this.m_vbFrequency.ValueEditable = isFrequencyEditable;
            this.m_vbFrequency.RectifierEditable = isFrequencyEditable;
        }

        /// <summary>
        /// Gets the modified items.
        /// </summary>
        /// <returns>
        /// A list containing the modified items.
        /// </returns>
        public override IEnumerable<IAnalysisParameterItem> GetModifiedItems()
        {
            // Every item receives the same box values, and the items are changed in place.
            foreach (FrequencyLineAnalysisParameterItem item in this.m_modifiedItems)
            {
                // A value is written only when the box is editable and holds a value, so a blank
                // or read-only box keeps each item's own value.
                if (this.m_vbAmplitude.ValueEditable && this.m_vbAmplitude.PhysicalValue != null)
                {
                    item.AmplitudeValue = this.m_vbAmplitude.PhysicalValue;
                }

                // The rectifier write is gated on ValueEditable, not on RectifierEditable, and is
                // skipped when no rectifier is selected.
                if (this.m_vbAmplitude.ValueEditable && this.m_vbAmplitude.Rectifier != null)
                {
                    item.AmplitudeRectifier = this.m_vbAmplitude.Rectifier;
                }

                if (this.m_vbFrequency.ValueEditable && this.m_vbFrequency.PhysicalValue != null)
                {
                    item.FrequencyValue = this.m_vbFrequency.PhysicalValue;
                }

                if (this.m_vbFrequency.ValueEditable && this.m_vbFrequency.Rectifier != null)
                {
                    item.FrequencyRectifier = this.m_vbFrequency.Rectifier;
                }
            }

            // Returns the same sequence that was changed, so the caller sees the updated item
            // objects.
            return this.m_modifiedItems;
        }

        /// <summary>
        /// Configures the editor to edit the specified items.
        /// </summary>
        /// <param name="entities">The entities to create items from.</param>
        public override void ConfigureForItemsCreation(IEnumerable<IAnalysisParameterEntity> entities)
        {
            // Check pre-conditions
            if (entities == null)
            {
                // Creation mode uses the same null and empty checks as modification mode.
                throw new ArgumentNullException(nameof(entities));
            }

            if (!entities.Any())
            {
                throw new ArgumentException(Resources.ArgumentException_MinimalNumberOfItems);
            }

            // Keeps the filtered entities; any entity of another type makes the counts differ.
            if (((this.m_creationEntities = entities.OfType<FrequencyLineAnalysisParameterEntity>())).Count() != entities.Count())
            {
                throw new ArgumentException(Resources.ArgumentException_OnlyFrequencyLineItems);
            }

            // Whole physical quantities are compared here, although the error message is the
            // unit-group one.
            if (this.m_creationEntities.Any(i => !Equals(i.PhysicalQuantity, this.m_creationEntities.First().PhysicalQuantity)))
            {
                throw new ArgumentException(Resources.ArgumentException_SameUnitsGroup);
            }

            // When the first entity lists rectifiers, every entity must list the first of them:
            // for example, first entity [A, B] and another [B] fails, because A is missing.
            if (this.m_creationEntities.First().CompatibleRectifiers != null && this.m_creationEntities.First().CompatibleRectifiers.Any() &&
                this.m_creationEntities.Any(i => !i.CompatibleRectifiers.Contains(this.m_creationEntities.First().CompatibleRectifiers.First())))
            {
                throw new ArgumentException(Resources.ArgumentException_SameRectifiers);
            }

            // The same physical-quantity rule, applied to frequency.
            if (this.m_creationEntities.Any(i => !Equals(i.FrequencyPhysicalQuantity, this.m_creationEntities.First().FrequencyPhysicalQuantity)))
            {
                throw new ArgumentException(Resources.ArgumentException_SameUnitsGroup);
            }

            // The same rectifier rule, applied to the frequency rectifier lists.
            if (this.m_creationEntities.First().FrequencyCompatibleRectifiers != null && this.m_creationEntities.First().FrequencyCompatibleRectifiers.Any() &&
                this.m_creationEntities.Any(i => !i.FrequencyCompatibleRectifiers.Contains(this.m_creationEntities.First().FrequencyCompatibleRectifiers.First())))
            {
                throw new ArgumentException(Resources.ArgumentException_SameRectifiers);
            }

            // No check boxes in creation mode: every field is filled in for the new items.
            this.m_vbAmplitude.UseCheckBoxes = false;
            this.m_vbFrequency.UseCheckBoxes = false;

            // The first entity sets the quantities and rectifier choices for both boxes.
            FrequencyLineAnalysisParameterEntity entity = this.m_creationEntities.First();

            // Initialize amplitude value box
            this.m_vbAmplitude.Initialize(entity.PhysicalQuantity, entity.CompatibleRectifiers);

            // Init default value for new value
            this.m_vbAmplitude.PhysicalValue = new PhysicalValue(0f, entity.PhysicalQuantity.DefaultUnit, true);

            // Initialize frequency value box
            this.m_vbFrequency.Initialize(entity.FrequencyPhysicalQuantity, entity.FrequencyCompatibleRectifiers);

            // Init default value for new value
            this.m_vbFrequency.PhysicalValue = new PhysicalValue(0f, entity.FrequencyPhysicalQuantity.DefaultUnit, true);
        }

        /// <summary>
        /// Gets the created items.
        /// </summary>
        /// <returns>
        /// A list containing the created items.
        /// </returns>
        public override IEnumerable<IAnalysisParameterItem> GetCreatedItems()
        {
            List<IAnalysisParameterItem> result = new List<IAnalysisParameterItem>();
            // Only entities whose definition is in AcceptedParameters produce items; others are
            // dropped silently, so the result can be empty.
            foreach (FrequencyLineAnalysisParameterEntity entity in this.m_creationEntities.Where(e => this.AcceptedParameters.Contains(e.Definition)))
            {
                // Each new item takes its node and definition ids from its own entity and gets the
                // current environment time, but all items share the box values.
                result.Add(new FrequencyLineAnalysisParameterItem(entity.ConfigurationNode.Id, entity.Definition.Id, LantariaEnvironment.Instance.Now)
                {
                    AmplitudeValue = this.m_vbAmplitude.PhysicalValue,
                    AmplitudeRectifier = this.m_vbAmplitude.Rectifier,
                    FrequencyValue = this.m_vbFrequency.PhysicalValue,
                    FrequencyRectifier = this.m_vbFrequency.Rectifier
                });
            }

            // A new list is built on each call, so repeated calls create new item objects.
            return result;
        }

        #region IDisposable

        /// <summary>Releases unmanaged resources and performs other cleanup operations before the object is reclaimed by garbage collection.</summary>
        /// <param name="disposing">Whether or not to dispose of the object.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal, not when called from a
            // finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // Base cleanup runs in both cases, after the container is released.
            base.Dispose(disposing);
        }
        #endregion IDisposable

        #region Windows Form Designer generated code

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.m_table = new TableLayoutPanel();
            this.m_vbFrequency = new ValueBox();
            this.m_vbAmplitude = new ValueBox();
            this.m_table.SuspendLayout();
            this.SuspendLayout();
            this.m_table.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_table.ColumnCount = 1;
            this.m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_table.Controls.Add(this.m_vbFrequency, 0, 1);
            this.m_table.Controls.Add(this.m_vbAmplitude, 0, 0);
            this.m_table.Location = new System.Drawing.Point(0, 0);
            this.m_table.Name = "m_table";
            this.m_table.RowCount = 3;
            this.m_table.RowStyles.Add(new RowStyle());
            this.m_table.RowStyles.Add(new RowStyle());
            this.m_table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_table.Size = new System.Drawing.Size(347, 160);
            this.m_table.TabIndex = 4;
            this.m_vbFrequency.Dock = DockStyle.Fill;
            this.m_vbFrequency.Location = new System.Drawing.Point(3, 83);
            this.m_vbFrequency.Name = "m_vbFrequency";
            this.m_vbFrequency.PhysicalValue = null;
            this.m_vbFrequency.Rectifier = null;
            this.m_vbFrequency.RectifierEditable = true;
            this.m_vbFrequency.RectifierReadOnly = false;
            this.m_vbFrequency.Size = new System.Drawing.Size(341, 74);
            this.m_vbFrequency.TabIndex = 8;
            this.m_vbFrequency.Text = "Frequency (Hz)";
            this.m_vbFrequency.UseCheckBoxes = true;
            this.m_vbFrequency.ValueEditable = false;
            this.m_vbAmplitude.Dock = DockStyle.Fill;
            this.m_vbAmplitude.Location = new System.Drawing.Point(3, 3);
            this.m_vbAmplitude.Name = "m_vbAmplitude";
            this.m_vbAmplitude.PhysicalValue = null;
            this.m_vbAmplitude.Rectifier = null;
            this.m_vbAmplitude.RectifierEditable = true;
            this.m_vbAmplitude.RectifierReadOnly = false;
            this.m_vbAmplitude.Size = new System.Drawing.Size(341, 74);
            this.m_vbAmplitude.TabIndex = 6;
            this.m_vbAmplitude.Text = "Amplitude (dBV)";
            this.m_vbAmplitude.UseCheckBoxes = true;
            this.m_vbAmplitude.ValueEditable = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.m_table);
            this.MinimumSize = new System.Drawing.Size(0, 163);
            this.Name = "FrequencyLineEditor";
            this.Size = new System.Drawing.Size(347, 163);
            this.m_table.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
    }
}
