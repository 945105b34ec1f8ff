/*
 * Provides a WinForms editor for the X and Y values and rectifiers of cartesian-pair analysis
 * parameter items, using two ValueBox controls. It works in two modes, and each mode is a
 * configure call followed by a read-back call. ConfigureForItemsModification validates existing
 * items and fills the boxes, then GetModifiedItems writes the box values back into those same
 * items. ConfigureForItemsCreation validates entities and sets both boxes to zero, then
 * GetCreatedItems builds new items from the boxes. The sequences saved by the configure calls are
 * the state the read-back calls rely on, so each read-back call needs its matching configure call
 * first.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Editors
{
    /// <summary>
    /// Inherits the configuration and accepted definitions from Editor and overrides its members
    /// that throw NotImplementedException.
    /// </summary>
    internal class CartesianPairEditor : Editor
    {
        /// <summary>
        /// Set by ConfigureForItemsModification to a deferred query over the caller's items;
        /// GetModifiedItems enumerates it and writes into each item, and it is null until that
        /// call.
        /// </summary>
        private IEnumerable<CartesianPairAnalysisParameterItem> m_modifiedItems;

        /// <summary>
        /// Set by ConfigureForItemsCreation to a deferred OfType query over the caller's entities;
        /// GetCreatedItems filters it by AcceptedParameters.
        /// </summary>
        private IEnumerable<CartesianPairAnalysisParameterEntity> m_creationEntities;

        private IContainer components;

        private TableLayoutPanel m_table;

        /// <summary>
        /// Y axis box; the designer puts it in table row 1, below the X box in row 0.
        /// </summary>
        private ValueBox m_vbY;

        private ValueBox m_vbX;

        /// <summary>
        /// Overrides the base getter, which throws NotImplementedException.
        /// </summary>
        public override string EditorName
        {
            get { return "Cartesian Pair Editor"; }
        }

        /// <summary>
        /// The base constructor throws ArgumentNullException for a null configuration before
        /// InitializeComponent creates the boxes.
        /// </summary>
        public CartesianPairEditor(LantariaConfiguration activeConfiguration, IEnumerable<AnalysisParameterDefinition> acceptedParameters)
            : base(activeConfiguration, acceptedParameters)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validates every item against the first one, then fills the boxes from the first item
        /// where all values agree. Throws ArgumentNullException for null input, and
        /// ArgumentException for an empty sequence, for any item of another type, or for mismatched
        /// unit groups or rectifiers on either axis.
        /// </summary>
        public override void ConfigureForItemsModification(IEnumerable<IAnalysisParameterItem> items)
        {
            if (items == null)
            {
                throw new System.ArgumentNullException("items");
            }

            if (!items.Any())
            {
                throw new System.ArgumentException(Resources.AnalysisParameter.ArgumentException_MinimalNumberOfItems);
            }

            // OfType drops items of other types, so a lower count means at least one foreign item;
            // for example, three items of which one is of another type give 2 against 3.
            if ((m_modifiedItems = items.OfType<CartesianPairAnalysisParameterItem>()).Count() != items.Count())
            {
                throw new System.ArgumentException(Resources.AnalysisParameter.ArgumentException_OnlyCartesianPairItems);
            }

            if (m_modifiedItems.Any(i => !Equals(i.XValue.Unit.UnitsGroup, m_modifiedItems.First().XValue.Unit.UnitsGroup)))
            {
                throw new System.ArgumentException(Resources.AnalysisParameter.ArgumentException_SameUnitsGroup);
            }

            // This check runs only when the first item has a rectifier; then every item needs one
            // whose CompatibleRectifiers contains the first item's. If the first item has none,
            // the other items' rectifiers are not checked.
            if (m_modifiedItems.First().XRectifier != null)
            {
                if (m_modifiedItems.Any(i => i.XRectifier == null || !i.XRectifier.CompatibleRectifiers.Contains(m_modifiedItems.First().XRectifier)))
                {
                    throw new System.ArgumentException(Resources.AnalysisParameter.ArgumentException_SameRectifiers);
                }
            }

            if (m_modifiedItems.Any(i => !Equals(i.YValue.Unit.UnitsGroup, m_modifiedItems.First().YValue.Unit.UnitsGroup)))
            {
                throw new System.ArgumentException(Resources.AnalysisParameter.ArgumentException_SameUnitsGroup);
            }

            if (m_modifiedItems.First().YRectifier != null)
            {
                if (m_modifiedItems.Any(i => i.YRectifier == null || !i.YRectifier.CompatibleRectifiers.Contains(m_modifiedItems.First().YRectifier)))
                {
                    throw new System.ArgumentException(Resources.AnalysisParameter.ArgumentException_SameRectifiers);
                }
            }

            // Every item passed the type check, so Cast cannot fail here; the result is still a
            // deferred query, so each later enumeration reads the caller's sequence again.
            m_modifiedItems = items.Cast<CartesianPairAnalysisParameterItem>();
            var analysisParameterItem = m_modifiedItems.First();
            IVectorDataEntity entity;
            // If the configuration has no vector entity for the first item's node, or no parameter
            // entity for its definition below, the method returns after validation without
            // touching the boxes, so they keep what they showed before.
            if (!ActiveConfiguration.GetEntities<IVectorDataEntity>().TryGetValue(analysisParameterItem.ConfigurationNodeId, out entity))
            {
                return;
            }
            var parameterDefinition = new AnalysisParameterDefinition(analysisParameterItem.DefinitionId);
            IAnalysisParameterEntity analysisParameter;
            if (!entity.AnalysisParameterEntities.TryGetValue(parameterDefinition, out analysisParameter))
            {
                return;
            }
            // Any parameter entity of another type makes this cast throw InvalidCastException.
            var analysisParameterEntity = (CartesianPairAnalysisParameterEntity)analysisParameter;

            // Both axes use the entity's single physical quantity and rectifier list.
            m_vbX.Initialize(analysisParameterEntity.PhysicalQuantity, analysisParameterEntity.CompatibleRectifiers);
            m_vbY.Initialize(analysisParameterEntity.PhysicalQuantity, analysisParameterEntity.CompatibleRectifiers);

            m_vbX.UseCheckBoxes = true;
            m_vbY.UseCheckBoxes = true;

            // Values are compared with == against the first item, and only values decide. When
            // they agree, the box shows the first item's rectifier even if other items carry
            // different compatible ones. When they differ, the box is cleared and made
            // non-editable, and GetModifiedItems skips a box that reads null, so each item keeps
            // its own X.
            var isXValueEqual = m_modifiedItems.All(i => i.XValue == analysisParameterItem.XValue);
            if (isXValueEqual)
            {
                m_vbX.PhysicalValue = analysisParameterItem.XValue;
                m_vbX.Rectifier = analysisParameterItem.XRectifier;
            }
            else
            {
                m_vbX.PhysicalValue = null;
                m_vbX.Rectifier = null;
            }
            m_vbX.ValueEditable = isXValueEqual;
            m_vbX.RectifierEditable = isXValueEqual;

            // Same rule for the Y axis, decided independently of X.
            var isYValueEqual = m_modifiedItems.All(i => i.YValue == analysisParameterItem.YValue);
            if (isYValueEqual)
            {
                m_vbY.PhysicalValue = analysisParameterItem.YValue;
                m_vbY.Rectifier = analysisParameterItem.YRectifier;
            }
            else
            {
                m_vbY.PhysicalValue = null;
                m_vbY.Rectifier = null;
            }
            m_vbY.ValueEditable = isYValueEqual;
            m_vbY.RectifierEditable = isYValueEqual;
        }

        /// <summary>
        /// Needs ConfigureForItemsModification first; otherwise the foreach meets a null
        /// m_modifiedItems. Changes the items in place and returns the same sequence.
        /// </summary>
        public override IEnumerable<IAnalysisParameterItem> GetModifiedItems()
        {
            foreach (var modifiedItem in m_modifiedItems)
            {
                // Each of the four properties is written only when its box is non-null, so a
                // cleared box leaves that property as it was on every item.
                if (m_vbX.PhysicalValue != null)
                {
                    modifiedItem.XValue = m_vbX.PhysicalValue;
                }

                if (m_vbX.Rectifier != null)
                {
                    modifiedItem.XRectifier = m_vbX.Rectifier;
                }

                if (m_vbY.PhysicalValue != null)
                {
                    modifiedItem.YValue = m_vbY.PhysicalValue;
                }

                if (m_vbY.Rectifier != null)
                {
                    modifiedItem.YRectifier = m_vbY.Rectifier;
                }
            }

            return m_modifiedItems;
        }

        /// <summary>
        /// Mirrors the modification checks but on entities: all must be cartesian pair entities
        /// with the same physical quantity, and failures raise the same exception types.
        /// </summary>
        public override void ConfigureForItemsCreation(IEnumerable<IAnalysisParameterEntity> entities)
        {
            if (entities == null)
            {
                throw new System.ArgumentNullException("entities");
            }

            if (!entities.Any())
            {
                throw new System.ArgumentException(Resources.AnalysisParameter.ArgumentException_MinimalNumberOfItems);
            }

            if ((m_creationEntities = entities.OfType<CartesianPairAnalysisParameterEntity>()).Count() != entities.Count())
            {
                throw new System.ArgumentException(Resources.AnalysisParameter.ArgumentException_OnlyCartesianPairItems);
            }

            if (m_creationEntities.Any(i => !Equals(i.PhysicalQuantity, m_creationEntities.First().PhysicalQuantity)))
            {
                throw new System.ArgumentException(Resources.AnalysisParameter.ArgumentException_SameUnitsGroup);
            }

            // When the first entity lists rectifiers, every entity must list the first entity's
            // first rectifier; for example, lists {A,B} and {B,A} pass because both contain A,
            // while {B} fails.
            if (m_creationEntities.First().CompatibleRectifiers != null && m_creationEntities.First().CompatibleRectifiers.Any())
            {
                if (m_creationEntities.Any(i => !i.CompatibleRectifiers.Contains(m_creationEntities.First().CompatibleRectifiers.First())))
                {
                    throw new System.ArgumentException(Resources.AnalysisParameter.ArgumentException_SameRectifiers);
                }
            }

            // Check boxes are turned off here, unlike in modification mode.
            m_vbX.UseCheckBoxes = false;
            m_vbY.UseCheckBoxes = false;

            // The boxes are set up from the first entity only; the checks above make its quantity
            // match all the others.
            var firstEntity = m_creationEntities.First();

            m_vbX.Initialize(firstEntity.PhysicalQuantity, firstEntity.CompatibleRectifiers);
            // Each axis starts at 0 in the quantity's default unit.
            m_vbX.PhysicalValue = new PhysicalValue(0f, firstEntity.PhysicalQuantity.DefaultUnit, true);

            m_vbY.Initialize(firstEntity.PhysicalQuantity, firstEntity.CompatibleRectifiers);
            m_vbY.PhysicalValue = new PhysicalValue(0f, firstEntity.PhysicalQuantity.DefaultUnit, true);
        }

        /// <summary>
        /// Creates one item for each validated entity whose definition is in AcceptedParameters and
        /// skips the rest, so the result can be empty. Every item gets the same box values. Each
        /// one is stamped with LantariaEnvironment.Instance.Now as read at that moment.
        /// </summary>
        public override IEnumerable<IAnalysisParameterItem> GetCreatedItems()
        {
            var result = new List<IAnalysisParameterItem>();
            // Needs ConfigureForItemsCreation first, since m_creationEntities is null before that
            // call.
            foreach (var entity in m_creationEntities.Where(e => AcceptedParameters.Contains(e.Definition)))
            {
                result.Add(new CartesianPairAnalysisParameterItem(entity.ConfigurationNode.Id, entity.Definition.Id, LantariaEnvironment.Instance.Now)
                {
                    XValue = m_vbX.PhysicalValue,
                    XRectifier = m_vbX.Rectifier,
                    YValue = m_vbY.PhysicalValue,
                    YRectifier = m_vbY.Rectifier
                });
            }

            return result;
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes this class's container when disposing, then lets the base class dispose its
        /// own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion IDisposable Members

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_table = new System.Windows.Forms.TableLayoutPanel();
            m_vbY = new ValueBox();
            m_vbX = new ValueBox();
            m_table.SuspendLayout();
            SuspendLayout();
            // 
            // m_table
            // 
            m_table.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_table.ColumnCount = 1;
            m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_table.Controls.Add(m_vbX, 0, 0);
            m_table.Controls.Add(m_vbY, 0, 1);
            m_table.Location = new System.Drawing.Point(0, 0);
            m_table.Name = "m_table";
            m_table.RowCount = 3;
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_table.Size = new System.Drawing.Size(347, 160);
            m_table.TabIndex = 4;
            // 
            // m_vbY
            // 
            m_vbY.Dock = DockStyle.Fill;
            m_vbY.Location = new System.Drawing.Point(3, 3);
            m_vbY.Name = "m_vbY";
            m_vbY.PhysicalValue = null;
            m_vbY.Rectifier = null;
            m_vbY.RectifierEditable = true;
            m_vbY.RectifierReadOnly = false;
            m_vbY.Size = new System.Drawing.Size(341, 74);
            m_vbY.TabIndex = 9;
            m_vbY.Text = "Y-Axis";
            m_vbY.UseCheckBoxes = true;
            m_vbY.ValueEditable = false;
            // 
            // m_vbX
            // 
            m_vbX.Dock = DockStyle.Fill;
            m_vbX.Location = new System.Drawing.Point(3, 83);
            m_vbX.Name = "m_vbX";
            m_vbX.PhysicalValue = null;
            m_vbX.Rectifier = null;
            m_vbX.RectifierEditable = true;
            m_vbX.RectifierReadOnly = false;
            m_vbX.Size = new System.Drawing.Size(341, 74);
            m_vbX.TabIndex = 8;
            m_vbX.Text = "X-Axis";
            m_vbX.UseCheckBoxes = true;
            m_vbX.ValueEditable = false;
            // 
            // CustomVectorValueEditor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(m_table);
            MinimumSize = new System.Drawing.Size(0, 163);
            Name = "CustomVectorValueEditor";
            Size = new System.Drawing.Size(347, 163);
            m_table.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
