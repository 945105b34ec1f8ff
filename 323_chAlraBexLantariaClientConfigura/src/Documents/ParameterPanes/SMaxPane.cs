/*
 * Lets users configure an S-max data entity and also serves as the context that the embedded
 * static data entity setup control calls back into. The context methods allow exactly one data and
 * output type, SMaxUnfiltered, and turn the chosen averaging type into the entity's
 * AveragingEnabled flag. On binding, the pane fills the rectifier list and sets itself as the
 * setup control's context before binding that control. It also binds the two processing block name
 * fields through property paths. Unbinding undoes these steps with the same paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Utils;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataTypes;
using Nevron.UI.WinForm.Controls;
using LantariaRole = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes;

/// <summary>
/// Use this <see cref="ParameterBasePane"/> to configure vibration values.
/// </summary>
/// <seealso cref="ParameterBasePane"/>
/// <seealso cref="IXmcStaticDataEntitySetupContext"/>
public partial class SMaxPane : ParameterBasePane, IXmcStaticDataEntitySetupContext
{
    #region IXmcStaticDataEntitySetupContext Members

    /// <inheritdoc />
    public List<EnumerationItem<DataAndOutputType>> GetAvailableDataAndOutputTypes()
    {
        // A one-element list, so the setup control can only offer SMaxUnfiltered.
        return new DataAndOutputType[]
        {
            DataAndOutputType.SMaxUnfiltered
        }.Select(t => new EnumerationItem<DataAndOutputType>(t)).ToList();
    }

    /// <inheritdoc />
    public DataAndOutputType GetDataAndOutputType(XmcStaticDataEntity entity)
    {
        if (entity == null)
            throw new ArgumentNullException(nameof(entity));

        // Any entity other than XmcSElteToEntity is rejected; the other entity-taking methods
        // below that check the type follow the same rule.
        if (entity is not XmcSElteToEntity)
            throw new InvalidOperationException();

        return DataAndOutputType.SMaxUnfiltered;
    }

    /// <inheritdoc />
    public IEnumerable<AveragingType> GetValidAveragingTypes(DataAndOutputType dataAndOutputType, bool isFrequencyDomainExtraction)
    {
        // Both parameters are ignored: every data type and extraction mode gets the same two
        // choices.
        return new AveragingType[]
        {
            AveragingType.None,
            AveragingType.Algebraic
        };
    }

    /// <inheritdoc />
    public AveragingType GetAveragingType(XmcStaticDataEntity entity)
    {
        // The as cast yields null for any other entity type, and that null is passed on to the
        // helper as it is.
        return XmcHelper.GetAveragingType(entity as XmcSElteToEntity);
    }

    /// <inheritdoc />
    public void CheckAndUpdateEntity(XmcStaticDataEntity entity)
    {
    }

    /// <inheritdoc />
    public void UpdateDataEntity(DataAndOutputType dataAndOutputType, AveragingType averagingType)
    {
        // Check parameters
        if (dataAndOutputType != DataAndOutputType.SMaxUnfiltered)
            throw new ArgumentException(Properties.Resources.UnexpectedSElteToAndOutputType);

        // get config object
        XmcSElteToEntity entity = GetObject<XmcSElteToEntity>();

        // Enable/disable averaging
        bool enableAveraging = averagingType != AveragingType.None;

        // Only None turns averaging off; Algebraic turns it on. HasChanges is set only when the
        // flag actually flips, so repeating a call with the same value leaves the document
        // unchanged.
        if (entity.AveragingEnabled != enableAveraging)
        {
            entity.AveragingEnabled = enableAveraging;
            Helper.HasChanges = true;
        }
    }

    /// <inheritdoc />
    public string BuildAutomaticName(XmcStaticDataEntity entity)
    {
        return XmcHelper.BuildAutomaticName(entity as XmcSElteToEntity);
    }

    /// <inheritdoc />
    public bool UseCustomFullDisplayValues(XmcStaticDataEntity entity)
    {
        if (entity == null)
            throw new ArgumentNullException(nameof(entity));

        // Same null and type checks as the setter below; the value is read straight from the
        // entity.
        if (entity is not XmcSElteToEntity xmcSMax)
            throw new InvalidOperationException();

        return xmcSMax.UseCustomFullDisplayValues;
    }

    /// <inheritdoc />
    public void SetUseCustomFullDisplayValue(XmcStaticDataEntity entity, bool value)
    {
        if (entity == null)
            throw new ArgumentNullException(nameof(entity));

        if (entity is not XmcSElteToEntity xmcSMax)
            throw new InvalidOperationException();

        xmcSMax.UseCustomFullDisplayValues = value;
    }
    #endregion

    #region Construction and Destruction

    /// <summary>
    /// Initializes a new instance of the <see cref="SMaxPane"/> class.
    /// </summary>
    public SMaxPane()
    {
        InitializeComponent();

        // EnumerationItem<T>.ResourceManager is static, so this assignment applies to every item
        // of these two enumeration types, not just the ones in this pane.
        ResourceManager resourceManager = new(typeof(Properties.Resources));
        EnumerationItem<DataAndOutputType>.ResourceManager = resourceManager;
        EnumerationItem<AveragingType>.ResourceManager = resourceManager;
    }
    #endregion

    #region IPersistableView Members

    /// <inheritdoc />
    public override void ApplyAccessRights()
    {
        base.ApplyAccessRights();
        // The embedded setup control applies access rights on its own, so it is called after the
        // base pane's rights are applied.
        m_staticDataEntitySetup.ApplyAccessRights();
    }

    /// <inheritdoc />
    protected override void BindParameters()
    {
        // The list is filled before the base binding runs, so the combo already holds its items by
        // then.
        PopulateRectifierCombobox();
        base.BindParameters();

        XmcSElteToEntity dataEntity = GetObject<XmcSElteToEntity>();

        // The context must be set before Bind, because the setup control takes its type and
        // averaging choices from this pane.
        m_staticDataEntitySetup.SetContext(this);
        m_staticDataEntitySetup.Bind(dataEntity);
        m_dpsProcessingBlockSetup.BindProcessingBlock1Name(dataEntity, $"{nameof(XmcSElteToEntity.DualShaftRelativeProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.XProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.Name)}");
        m_dpsProcessingBlockSetup.BindProcessingBlock2Name(dataEntity, $"{nameof(XmcSElteToEntity.DualShaftRelativeProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.YProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.Name)}");
    }

    /// <inheritdoc />
    protected override void UnbindParameters()
    {
        base.UnbindParameters();

        XmcSElteToEntity dataEntity = GetObject<XmcSElteToEntity>();

        // Undoes the binding in reverse order, unbinding first and then clearing the context. The
        // paths below must match those in BindParameters.
        m_staticDataEntitySetup.Unbind(dataEntity);
        m_staticDataEntitySetup.ClearContext();
        m_dpsProcessingBlockSetup.UnbindProcessingBlock1Name(dataEntity, $"{nameof(XmcSElteToEntity.DualShaftRelativeProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.XProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.Name)}");
        m_dpsProcessingBlockSetup.UnbindProcessingBlock2Name(dataEntity, $"{nameof(XmcSElteToEntity.DualShaftRelativeProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.YProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.Name)}");
    }

    /// <inheritdoc />
    protected override void RegisterControls()
    {
        Type objectType = typeof(XmcSElteToEntity);

        // Binds the rectifier combo to SMaxPreferredRectifier for reading and writing; only the
        // Installer role is passed as allowed to edit it.
        ControlsManager.RegisterControl(m_cbxRectifier, nameof(XmcSElteToEntity.SMaxPreferredRectifier), objectType, BindingType.ReadWrite, new[] { LantariaRole.Installer });

        // The setup control registers its own controls with the same manager.
        m_staticDataEntitySetup.RegisterControls(ControlsManager);
    }
    #endregion

    #region Methods

    /// <summary>
    /// Populates the rectifier combobox.
    /// </summary>
    private void PopulateRectifierCombobox()
    {
        // Clearing first keeps repeated bindings from adding the same rectifiers twice.
        m_cbxRectifier.ListBoxItems.Clear();

        foreach (Rectifier rectifier in XmcSElteToEntity.SupportedRectifiers)
        {
            // Text is shown to the user and Tag keeps the rectifier object itself. The combo is
            // set to Sorted in the designer, so the list appears in name order, not in the order
            // of SupportedRectifiers.
            NListBoxItem item = new()
            {
                Text = rectifier.Name,
                Tag = rectifier,
            };

            m_cbxRectifier.ListBoxItems.Add(item);
        }
    }
    #endregion

    #region Override

    /// <summary>
    /// Releases the unmanaged resources used by the <see cref="SMaxPane"/> and optionally
    /// releases the managed resources.
    /// </summary>
    /// <param name="disposing">
    /// <b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
        // The designer's component container is released only on an explicit dispose, not when
        // disposing is false.
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }
    #endregion
}
