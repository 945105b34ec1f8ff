/*
 * A WinForms user control that edits a processing block's sensor-OK check: an enable flag, a time
 * delay, and upper and lower limits. Hosting code calls RegisterControls so a controls manager
 * binds the four editors to the block's properties. Bind stores the block, sets both limit boxes
 * to the block's electrical physical quantity, and for dynamic or tacho blocks watches
 * InputChannel. Unbind undoes this. When the watched channel changes, the limit boxes are reset to
 * the block's current quantity, or to null once unbound.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;

#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;

public class XmcSensorOkCheckSetup : UserControl
{
    #region FIELDS

    /// <summary>
    /// Set by Bind and cleared by Unbind; OnInputChannelChanged reads it to tell whether a block is
    /// still bound.
    /// </summary>
    private XmcProcessingBlock m_processingBlock;

    private IContainer components;
    private Nevron.UI.WinForm.Controls.NGroupBox m_grpSensorOkCheck;
    private TableLayoutPanel m_table;
    private Label m_lblEnabled;
    private Label m_lblUpperLimit;
    private Label m_lblTimeDelay;
    private Label m_lblLowerLimit;
    private LantariaCheckBox m_ckbEnabled;
    private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbUpperLimit;
    private LantariaTimeSpanBox m_tsbTimeDelay;
    private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbLowerLimit;
    /// <summary>
    /// Its ValueChanged event is wired to OnInputChannelChanged in InitializeComponent, and Bind
    /// attaches it to a block's InputChannel.
    /// </summary>
    private BindingWatcher m_inputChannelWatcher;

    #endregion


    #region CONSTRUCTORS

    public XmcSensorOkCheckSetup()
    {
        InitializeComponent();
    }

    #endregion


    #region PUBLIC METHODS

    /// <summary>
    /// Each binding path is prefix plus the property name, so a prefix P gives P +
    /// "SensorOkCheckEnabled". All four editors are read-write for any role.
    /// </summary>
    public void RegisterControls(IControlsManager controlsManager, Type type, string prefix)
    {
        controlsManager.RegisterControl(
            m_ckbEnabled,
            prefix + nameof(XmcDynamicProcessingBlock.SensorOkCheckEnabled),
            type,
            BindingType.ReadWrite,
            LantariaRole.Any);

        controlsManager.RegisterControl(
            m_tsbTimeDelay,
            prefix + nameof(XmcDynamicProcessingBlock.SensorOkCheckTimeDelay),
            type,
            BindingType.ReadWrite,
            LantariaRole.Any);

        controlsManager.RegisterControl(
            m_pvbUpperLimit,
            prefix + nameof(XmcDynamicProcessingBlock.SensorOkCheckUpperLimit),
            type,
            BindingType.ReadWrite,
            LantariaRole.Any);

        controlsManager.RegisterControl(
            m_pvbLowerLimit,
            prefix + nameof(XmcDynamicProcessingBlock.SensorOkCheckLowerLimit),
            type,
            BindingType.ReadWrite,
            LantariaRole.Any);
    }

    /// <summary>
    /// The limit units come from ElectricalPhysicalQuantity and are read here once. For blocks that
    /// are neither dynamic nor tacho, no watcher is attached, so their units change only on the
    /// next Bind.
    /// </summary>
    public void Bind(XmcProcessingBlock processingBlock)
    {
        this.m_processingBlock = processingBlock;
        m_pvbLowerLimit.PhysicalQuantity = m_processingBlock.ElectricalPhysicalQuantity;
        m_pvbUpperLimit.PhysicalQuantity = m_processingBlock.ElectricalPhysicalQuantity;

        // Input Channel changes cannot be handled with the ControlsManager, because there you need a ReadWriteModel which doesn't approve of SpecialLogicalChannel
        if (processingBlock is XmcDynamicProcessingBlock || processingBlock is XmcTachoProcessingBlock)
        {
            Binder.Bind(processingBlock, nameof(XmcDynamicProcessingBlock.InputChannel), processingBlock.GetType(), m_inputChannelWatcher, true);
        }
    }

    /// <summary>
    /// Detaches the watcher using the block passed in, not m_processingBlock, then clears the limit
    /// units and the stored block.
    /// </summary>
    public void Unbind(XmcProcessingBlock processingBlock)
    {
        // Input Channel changes cannot be handled with the ControlsManager, because there you need a ReadWriteModel which doesn't approve of SpecialLogicalChannel
        if (processingBlock is XmcDynamicProcessingBlock || processingBlock is XmcTachoProcessingBlock)
        {
            Binder.Unbind(processingBlock, nameof(XmcDynamicProcessingBlock.InputChannel), processingBlock.GetType(), m_inputChannelWatcher);
        }

        m_pvbLowerLimit.PhysicalQuantity = null;
        m_pvbUpperLimit.PhysicalQuantity = null;
        this.m_processingBlock = null;
    }

    #endregion


    #region PRIVATE METHODS

    /// <summary>
    /// Because of the null check, a change event arriving after Unbind clears the units instead of
    /// reading a block that is no longer set.
    /// </summary>
    private void OnInputChannelChanged(IBindable sender, BindableValueChangedArgs args)
    {
        if (this.m_processingBlock != null) // This event is also called when the controlManager enables/disables controls
        {
            m_pvbLowerLimit.PhysicalQuantity = this.m_processingBlock.ElectricalPhysicalQuantity;
            m_pvbUpperLimit.PhysicalQuantity = this.m_processingBlock.ElectricalPhysicalQuantity;
        }
        else
        {
            m_pvbLowerLimit.PhysicalQuantity = null;
            m_pvbUpperLimit.PhysicalQuantity = null;
        }
    }

    /// <summary>
    /// Disposes the designer container only when disposing is true, not on a finalizer pass.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout uses two rows, with labels in columns 0 and 3 and editors in columns 1 and
    /// 4. Texts and sizes are applied from the resources.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(XmcSensorOkCheckSetup));
        this.m_grpSensorOkCheck = new Nevron.UI.WinForm.Controls.NGroupBox();
        this.m_table = new TableLayoutPanel();
        this.m_lblEnabled = new Label();
        this.m_lblUpperLimit = new Label();
        this.m_lblTimeDelay = new Label();
        this.m_lblLowerLimit = new Label();
        this.m_ckbEnabled = new LantariaCheckBox();
        this.m_pvbUpperLimit = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
        this.m_tsbTimeDelay = new LantariaTimeSpanBox();
        this.m_pvbLowerLimit = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
        this.m_inputChannelWatcher = new BindingWatcher();
        this.m_grpSensorOkCheck.SuspendLayout();
        this.m_table.SuspendLayout();
        this.SuspendLayout();
        //
        // m_grpSensorOkCheck
        //
        this.m_grpSensorOkCheck.Controls.Add(this.m_table);
        resources.ApplyResources(this.m_grpSensorOkCheck, "m_grpSensorOkCheck");
        this.m_grpSensorOkCheck.Name = "m_grpSensorOkCheck";
        this.m_grpSensorOkCheck.TabStop = false;
        //
        // m_table
        //
        resources.ApplyResources(this.m_table, "m_table");
        this.m_table.Controls.Add(this.m_lblEnabled, 0, 0);
        this.m_table.Controls.Add(this.m_lblUpperLimit, 0, 1);
        this.m_table.Controls.Add(this.m_lblTimeDelay, 3, 0);
        this.m_table.Controls.Add(this.m_lblLowerLimit, 3, 1);
        this.m_table.Controls.Add(this.m_ckbEnabled, 1, 0);
        this.m_table.Controls.Add(this.m_pvbUpperLimit, 1, 1);
        this.m_table.Controls.Add(this.m_tsbTimeDelay, 4, 0);
        this.m_table.Controls.Add(this.m_pvbLowerLimit, 4, 1);
        this.m_table.Name = "m_table";
        //
        // m_lblEnabled
        //
        resources.ApplyResources(this.m_lblEnabled, "m_lblEnabled");
        this.m_lblEnabled.Name = "m_lblEnabled";
        //
        // m_lblUpperLimit
        //
        resources.ApplyResources(this.m_lblUpperLimit, "m_lblUpperLimit");
        this.m_lblUpperLimit.Name = "m_lblUpperLimit";
        //
        // m_lblTimeDelay
        //
        resources.ApplyResources(this.m_lblTimeDelay, "m_lblTimeDelay");
        this.m_lblTimeDelay.Name = "m_lblTimeDelay";
        //
        // m_lblLowerLimit
        //
        resources.ApplyResources(this.m_lblLowerLimit, "m_lblLowerLimit");
        this.m_lblLowerLimit.Name = "m_lblLowerLimit";
        //
        // m_ckbEnabled
        //
        this.m_ckbEnabled.ButtonProperties.BorderOffset = 2;
        resources.ApplyResources(this.m_ckbEnabled, "m_ckbEnabled");
        this.m_ckbEnabled.Name = "m_ckbEnabled";
        //
        // m_pvbUpperLimit
        //
        resources.ApplyResources(this.m_pvbUpperLimit, "m_pvbUpperLimit");
        this.m_pvbUpperLimit.Name = "m_pvbUpperLimit";
        this.m_pvbUpperLimit.PhysicalQuantity = null;
        this.m_pvbUpperLimit.ReadOnly = false;
        //
        // m_tsbTimeDelay
        //
        resources.ApplyResources(this.m_tsbTimeDelay, "m_tsbTimeDelay");
        this.m_tsbTimeDelay.Name = "m_tsbTimeDelay";
        this.m_tsbTimeDelay.UseDays = false;
        this.m_tsbTimeDelay.UseMilliseconds = false;
        this.m_tsbTimeDelay.Value = TimeSpan.Parse("00:00:00");
        //
        // m_pvbLowerLimit
        //
        resources.ApplyResources(this.m_pvbLowerLimit, "m_pvbLowerLimit");
        this.m_pvbLowerLimit.Name = "m_pvbLowerLimit";
        this.m_pvbLowerLimit.PhysicalQuantity = null;
        this.m_pvbLowerLimit.ReadOnly = false;
        //
        // m_inputChannelWatcher
        //
        this.m_inputChannelWatcher.ValueChanged += new BindableValueChangedHandler(this.OnInputChannelChanged);
        //
        // XmcSensorOkCheckSetup
        //
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.m_grpSensorOkCheck);
        this.Name = "XmcSensorOkCheckSetup";
        this.m_grpSensorOkCheck.ResumeLayout(false);
        this.m_table.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
