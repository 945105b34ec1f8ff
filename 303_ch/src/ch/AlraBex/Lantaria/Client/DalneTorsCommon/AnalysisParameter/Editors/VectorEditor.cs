/*
 * A WinForms editor control for a batch of vector analysis parameters. It sets an amplitude and a
 * phase, each with a rectifier, either on existing items or on new items built from configuration
 * entities. Each mode has a configure call that checks the whole batch against its first element
 * and sets up the two ValueBox controls. It pairs with a getter that reads the boxes back.
 * GetModifiedItems needs ConfigureForItemsModification first, and GetCreatedItems needs
 * ConfigureForItemsCreation first, because each getter enumerates the sequence its configure call
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Editors
{
    internal class VectorEditor : Editor
  {
    /// <summary>
    /// Set by ConfigureForItemsModification as a lazy sequence over the caller's items, so
    /// enumerating it later reflects that collection and yields the caller's own objects.
    /// </summary>
    private IEnumerable<VectorAnalysisParameterItem> m_modifiedItems;
    /// <summary>
    /// Set by ConfigureForItemsCreation; GetCreatedItems turns each accepted entity in it into one
    /// new item.
    /// </summary>
    private IEnumerable<VectorAnalysisParameterEntity> m_creationEntities;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel m_table;
    private ValueBox m_vbAmplitude;
    private ValueBox m_vbPhase;

    public override string EditorName => "Vector Editor";

        /// <summary>
        /// This constructor skips InitializeComponent, so m_vbAmplitude and m_vbPhase stay null,
        /// and every configure and get method dereferences them.
        /// </summary>
        public VectorEditor()
    {
    }

    public VectorEditor(LantariaConfiguration activeConfiguration, IEnumerable<AnalysisParameterDefinition> acceptedParameters)
      : base(activeConfiguration, acceptedParameters)
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Every item is checked against the first one, so the first item decides the units groups and
    /// rectifiers the batch must share.
    /// </summary>
    public override void ConfigureForItemsModification(IEnumerable<IAnalysisParameterItem> items)
    {
      if (items == null)
        throw new ArgumentNullException("items");
      if (!items.Any<IAnalysisParameterItem>())
        throw new ArgumentException(ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter.ArgumentException_MinimalNumberOfItems);
      // OfType drops non-vector items, so a count mismatch means a mixed batch; for example, three
      // items with two vectors give 2 against 3 and throw.
      if ((this.m_modifiedItems = items.OfType<VectorAnalysisParameterItem>()).Count<VectorAnalysisParameterItem>() != items.Count<IAnalysisParameterItem>())
        throw new ArgumentException(ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter.ArgumentException_OnlyVectorItems);
      if (this.m_modifiedItems.Any<VectorAnalysisParameterItem>(i => !object.Equals(i.AmplitudeValue.Unit.UnitsGroup, m_modifiedItems.First().AmplitudeValue.Unit.UnitsGroup)))
        throw new ArgumentException(ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter.ArgumentException_SameUnitsGroup);
      // When the first item has an amplitude rectifier R, every item must have a rectifier whose
      // CompatibleRectifiers contains R; when the first has none, the check is skipped and other
      // items may hold any rectifier.
      if (null != this.m_modifiedItems.First<VectorAnalysisParameterItem>().AmplitudeRectifier && this.m_modifiedItems.Any<VectorAnalysisParameterItem>(i => i.AmplitudeRectifier == null || !i.AmplitudeRectifier.CompatibleRectifiers.Contains<Rectifier>(this.m_modifiedItems.First<VectorAnalysisParameterItem>().AmplitudeRectifier)))
        throw new ArgumentException(ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter.ArgumentException_SameRectifiers);
      if (this.m_modifiedItems.Any<VectorAnalysisParameterItem>(i => !object.Equals(i.PhaseValue.Unit.UnitsGroup, m_modifiedItems.First().PhaseValue.Unit.UnitsGroup)))
        throw new ArgumentException(ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter.ArgumentException_SameUnitsGroup);
      if (null != this.m_modifiedItems.First<VectorAnalysisParameterItem>().PhaseRectifier && this.m_modifiedItems.Any<VectorAnalysisParameterItem>(i => i.PhaseRectifier == null || !i.PhaseRectifier.CompatibleRectifiers.Contains<Rectifier>(this.m_modifiedItems.First<VectorAnalysisParameterItem>().PhaseRectifier)))
        throw new ArgumentException(ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter.ArgumentException_SameRectifiers);
      // Check boxes are on in modification mode and off in creation mode.
      this.m_vbAmplitude.UseCheckBoxes = true;
      this.m_vbPhase.UseCheckBoxes = true;
      this.m_modifiedItems = items.Cast<VectorAnalysisParameterItem>();
      VectorAnalysisParameterItem item = this.m_modifiedItems.First<VectorAnalysisParameterItem>();
      IVectorDataEntity vectorDataEntity;
      // Returning here leaves the check boxes on but the boxes uninitialized, and ValueEditable
      // keeps its earlier value; the designer starts it as false.
      if (!this.ActiveConfiguration.GetEntities<IVectorDataEntity>().TryGetValue(item.ConfigurationNodeId, out vectorDataEntity))
        return;
      AnalysisParameterDefinition parameterDefinition = new AnalysisParameterDefinition(item.DefinitionId);
      IAnalysisParameterEntity parameterEntity;
      if (!vectorDataEntity.AnalysisParameterEntities.TryGetValue(parameterDefinition, out parameterEntity))
        return;
      // The direct cast throws InvalidCastException if the entity stored under this definition is
      // not a VectorAnalysisParameterEntity.
      VectorAnalysisParameterEntity parameterEntity1 = (VectorAnalysisParameterEntity) parameterEntity;
      this.m_vbAmplitude.Initialize(parameterEntity1.PhysicalQuantity, parameterEntity1.CompatibleRectifiers);
      // The phase box is offered exactly one rectifier, whatever the entity allows.
      this.m_vbPhase.Initialize(parameterEntity1.PhasePhysicalQuantity, new List<Rectifier>(1)
      {
        SystemRectifierProvider.Phase.PhaseCosLagAllPositive
      });
      // The box shows a value only when all items share it; with amplitudes 5 and 7 the box is
      // blank and locked, and GetModifiedItems then leaves every amplitude unchanged. Rectifier
      // editability follows the value check, not any comparison of rectifiers.
      bool valueEditable = this.m_modifiedItems.All<VectorAnalysisParameterItem>(i => i.AmplitudeValue == item.AmplitudeValue);
      if (valueEditable)
      {
        this.m_vbAmplitude.PhysicalValue = item.AmplitudeValue;
        this.m_vbAmplitude.Rectifier = item.AmplitudeRectifier;
      }
      else
      {
        this.m_vbAmplitude.PhysicalValue = null;
        this.m_vbAmplitude.Rectifier = null;
      }
      this.m_vbAmplitude.ValueEditable = valueEditable;
      this.m_vbAmplitude.RectifierEditable = valueEditable;
      bool flag = this.m_modifiedItems.All<VectorAnalysisParameterItem>(i => i.PhaseValue == item.PhaseValue);
      if (flag)
      {
        this.m_vbPhase.PhysicalValue = item.PhaseValue;
        this.m_vbPhase.Rectifier = item.PhaseRectifier;
      }
      else
      {
        this.m_vbPhase.PhysicalValue = null;
        this.m_vbPhase.Rectifier = null;
      }
      this.m_vbPhase.ValueEditable = flag;
      this.m_vbPhase.RectifierEditable = flag;
    }

    /// <summary>
    /// Box contents are written into each item only where the box is editable and holds a non-null
    /// entry. Rectifiers are gated by ValueEditable, not RectifierEditable. The items are changed
    /// in place, and the same sequence is returned.
    /// </summary>
    public override IEnumerable<IAnalysisParameterItem> GetModifiedItems()
    {
      foreach (VectorAnalysisParameterItem modifiedItem in this.m_modifiedItems)
      {
        if (this.m_vbAmplitude.ValueEditable && this.m_vbAmplitude.PhysicalValue != null)
          modifiedItem.AmplitudeValue = this.m_vbAmplitude.PhysicalValue;
        if (this.m_vbAmplitude.ValueEditable && this.m_vbAmplitude.Rectifier != null)
          modifiedItem.AmplitudeRectifier = this.m_vbAmplitude.Rectifier;
        if (this.m_vbPhase.ValueEditable && this.m_vbPhase.PhysicalValue != null)
          modifiedItem.PhaseValue = this.m_vbPhase.PhysicalValue;
        if (this.m_vbPhase.ValueEditable && this.m_vbPhase.Rectifier != null)
          modifiedItem.PhaseRectifier = this.m_vbPhase.Rectifier;
      }
      return m_modifiedItems;
    }

    /// <summary>
    /// Entities are checked against the first entity by physical quantity and by the first entry of
    /// its rectifier lists.
    /// </summary>
    public override void ConfigureForItemsCreation(IEnumerable<IAnalysisParameterEntity> entities)
    {
      if (entities == null)
        throw new ArgumentNullException("entities");
      if (!entities.Any<IAnalysisParameterEntity>())
        throw new ArgumentException(ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter.ArgumentException_MinimalNumberOfItems);
      if ((this.m_creationEntities = entities.OfType<VectorAnalysisParameterEntity>()).Count<VectorAnalysisParameterEntity>() != entities.Count<IAnalysisParameterEntity>())
        throw new ArgumentException(ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter.ArgumentException_OnlyVectorItems);
      if (this.m_creationEntities.Any<VectorAnalysisParameterEntity>(i => !object.Equals(i.PhysicalQuantity, m_creationEntities.First().PhysicalQuantity)))
        throw new ArgumentException(ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter.ArgumentException_SameUnitsGroup);
      // With first-entity rectifiers [A, B], every entity's CompatibleRectifiers must contain A. A
      // null or empty list on the first entity skips this check.
      if (null != this.m_creationEntities.First<VectorAnalysisParameterEntity>().CompatibleRectifiers && this.m_creationEntities.First<VectorAnalysisParameterEntity>().CompatibleRectifiers.Any<Rectifier>() && this.m_creationEntities.Any<VectorAnalysisParameterEntity>(i => !i.CompatibleRectifiers.Contains<Rectifier>(this.m_creationEntities.First<VectorAnalysisParameterEntity>().CompatibleRectifiers.First<Rectifier>())))
        throw new ArgumentException(ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter.ArgumentException_SameRectifiers);
      if (this.m_creationEntities.Any<VectorAnalysisParameterEntity>(i => !object.Equals(i.PhasePhysicalQuantity, m_creationEntities.First().PhasePhysicalQuantity)))
        throw new ArgumentException(ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter.ArgumentException_SameUnitsGroup);
      if (null != this.m_creationEntities.First<VectorAnalysisParameterEntity>().PhaseCompatibleRectifiers && this.m_creationEntities.First<VectorAnalysisParameterEntity>().PhaseCompatibleRectifiers.Any<Rectifier>() && this.m_creationEntities.Any<VectorAnalysisParameterEntity>(i => !i.PhaseCompatibleRectifiers.Contains<Rectifier>(this.m_creationEntities.First<VectorAnalysisParameterEntity>().PhaseCompatibleRectifiers.First<Rectifier>())))
        throw new ArgumentException(ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter.ArgumentException_SameRectifiers);
      // Creation mode shows no check boxes; both boxes start at zero in the default unit of the
      // first entity's quantities.
      this.m_vbAmplitude.UseCheckBoxes = false;
      this.m_vbPhase.UseCheckBoxes = false;
      VectorAnalysisParameterEntity analysisParameterEntity1 = this.m_creationEntities.First<VectorAnalysisParameterEntity>();
      this.m_vbAmplitude.Initialize(analysisParameterEntity1.PhysicalQuantity, analysisParameterEntity1.CompatibleRectifiers);
      this.m_vbAmplitude.PhysicalValue = new PhysicalValue(0.0f, analysisParameterEntity1.PhysicalQuantity.DefaultUnit, true);
      this.m_vbPhase.Initialize(analysisParameterEntity1.PhasePhysicalQuantity, new List<Rectifier>(1)
      {
        SystemRectifierProvider.Phase.PhaseCosLagAllPositive
      });
      this.m_vbPhase.PhysicalValue = new PhysicalValue(0.0f, analysisParameterEntity1.PhasePhysicalQuantity.DefaultUnit, true);
    }

    /// <summary>
    /// Entities whose definition is not in AcceptedParameters are skipped without error, so the
    /// result can be shorter than the configured batch or empty.
    /// </summary>
    public override IEnumerable<IAnalysisParameterItem> GetCreatedItems()
    {
      List<IAnalysisParameterItem> analysisParameterItemList = new List<IAnalysisParameterItem>();
      // Every created item takes the same box values and rectifiers, and is stamped with the
      // configuration node id, the definition id and LantariaEnvironment.Instance.Now.
      foreach (VectorAnalysisParameterEntity analysisParameterEntity in this.m_creationEntities.Where<VectorAnalysisParameterEntity>(e => this.AcceptedParameters.Contains<AnalysisParameterDefinition>(e.Definition)))
        analysisParameterItemList.Add(new VectorAnalysisParameterItem(analysisParameterEntity.ConfigurationNode.Id, analysisParameterEntity.Definition.Id, LantariaEnvironment.Instance.Now)
        {
            AmplitudeValue = this.m_vbAmplitude.PhysicalValue,
            AmplitudeRectifier = this.m_vbAmplitude.Rectifier,
            PhaseValue = this.m_vbPhase.PhysicalValue,
            PhaseRectifier = this.m_vbPhase.Rectifier
        });
      return analysisParameterItemList;
    }

    /// <summary>
    /// The components container is disposed only on an explicit dispose, not from a finalizer,
    /// before the base control cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a one-column table with amplitude in row 0 and phase in row 1. Both boxes start
    /// locked with check boxes on until a configure call changes them.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_table = new System.Windows.Forms.TableLayoutPanel();
      this.m_vbAmplitude = new ValueBox();
      this.m_vbPhase = new ValueBox();
      this.m_table.SuspendLayout();
      this.SuspendLayout();
      this.m_table.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.m_table.ColumnCount = 1;
      this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.m_table.Controls.Add(m_vbAmplitude, 0, 0);
      this.m_table.Controls.Add(m_vbPhase, 0, 1);
      this.m_table.Location = new System.Drawing.Point(0, 0);
      this.m_table.Name = "m_table";
      this.m_table.RowCount = 3;
      this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
      this.m_table.Size = new System.Drawing.Size(347, 160);
      this.m_table.TabIndex = 4;
      this.m_vbAmplitude.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_vbAmplitude.Location = new System.Drawing.Point(3, 3);
      this.m_vbAmplitude.Name = "m_vbAmplitude";
      this.m_vbAmplitude.PhysicalValue = null;
      this.m_vbAmplitude.Rectifier = null;
      this.m_vbAmplitude.RectifierEditable = true;
      this.m_vbAmplitude.RectifierReadOnly = false;
      this.m_vbAmplitude.Size = new System.Drawing.Size(341, 74);
      this.m_vbAmplitude.TabIndex = 6;
      this.m_vbAmplitude.Text = "Amplitude";
      this.m_vbAmplitude.UseCheckBoxes = true;
      this.m_vbAmplitude.ValueEditable = false;
      this.m_vbPhase.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_vbPhase.Location = new System.Drawing.Point(3, 83);
      this.m_vbPhase.Name = "m_vbPhase";
      this.m_vbPhase.PhysicalValue = null;
      this.m_vbPhase.Rectifier = null;
      this.m_vbPhase.RectifierEditable = true;
      this.m_vbPhase.RectifierReadOnly = false;
      this.m_vbPhase.Size = new System.Drawing.Size(341, 74);
      this.m_vbPhase.TabIndex = 7;
      this.m_vbPhase.Text = "Phase";
      this.m_vbPhase.UseCheckBoxes = true;
      this.m_vbPhase.ValueEditable = false;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(m_table);
      this.MinimumSize = new System.Drawing.Size(0, 163);
      this.Name = "VectorEditor";
      this.Size = new System.Drawing.Size(347, 163);
      this.m_table.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
