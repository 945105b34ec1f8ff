using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.Properties;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls;

/// <summary>
/// A two-item combo box bound as a Boolean, with an optional inversion between the selected item
/// and Value.
/// </summary>
public class LantariaEnabledDisabledBox : UserControl, IBindable
{
    #region Fields
    private IContainer components;
    private LantariaComboBox m_cbxMain;
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the state whether the value represents the inverted state (fausle is enabled).
    /// </summary>
    [Browsable(true)]
    [DefaultValue(true)]
    public Boolean Inverted { get; set; }

    /// <summary>
    /// Gets or sets the current selected value.
    /// </summary>
    public Boolean Value
    {
        get
        {
            Boolean retVal;

            if (m_cbxMain.SelectedItem is Boolean)
            {
                retVal = (Boolean)m_cbxMain.SelectedItem;

                // With Inverted true, selecting the item tagged true gives Value false, and
                // setting true selects the item tagged false.
                return Inverted ? !retVal : retVal;
            }

            // Throws when nothing Boolean is selected, for example before PopulateComboBox runs.
            throw new NotSupportedException();
        }
        set => m_cbxMain.SelectedItem = Inverted ? !value : value;
    }
    #endregion

    #region Construction
    /// <summary>
    /// Default constructor.
    /// </summary>
    public LantariaEnabledDisabledBox()
    {
        // Initialize components
        InitializeComponent();
        // Matches the DefaultValue(true) above, so the designer treats true as the default and
        // does not serialize it.
        Inverted = true;
        // Fill with default
        if (!this.DesignMode)
            PopulateComboBox();
    }
    #endregion

    #region IBindable Memebers
    /// <inheritdoc/>
    public event BindableValueChangedHandler ValueChanged;

    /// <inheritdoc/>
    Object IBindable.Value
    {
        set
        {
            if (value is Boolean)
                Value = (Boolean)value;
            else
                throw new NotSupportedException();
        }
    }

    /// <inheritdoc/>
    void IBindable.NotifyType(Type type)
    {
        // Only the exact Boolean type is accepted.
        if (!type.Equals(typeof(Boolean)))
            throw new NotSupportedException();
    }

    /// <inheritdoc/>
    void IBindable.OnUnbind()
    {
    }
    #endregion

    #region Methods

    /// <summary>
    /// Populates the combobox with default values.
    /// </summary>
    private void PopulateComboBox()
    {
        NListBoxItem enableItem;
        NListBoxItem disableItem;

        // Create and populates the items
        enableItem = new NListBoxItem
        {
            Text = Properties.Resources.Msg_Enabled,
            Tag = true
        };

        disableItem = new NListBoxItem
        {
            Text = Properties.Resources.Msg_Disabled,
            Tag = false
        };

        m_cbxMain.ListBoxItems.Clear();
        m_cbxMain.ListBoxItems.Add(enableItem);
        m_cbxMain.ListBoxItems.Add(disableItem);

        // Select the first item
        m_cbxMain.SelectedIndex = 0;
    }
    #endregion
    #region Handlers

    /// <summary>
    /// The value has changed.
    /// </summary>
    private void OnValueChanged(IBindable sender, BindableValueChangedArgs args)
    {
        // Reports this.Value rather than args, so listeners get the value after inversion.
        if (ValueChanged != null)
            ValueChanged(this, new BindableValueChangedArgs(this.Value));
    }
    #endregion

    #region Component

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out the child controls.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaEnabledDisabledBox));
        this.m_cbxMain = new LantariaComboBox();
        this.SuspendLayout();
        // 
        // m_cbxMain
        // 
        resources.ApplyResources(this.m_cbxMain, "m_cbxMain");
        this.m_cbxMain.Editable = false;
        this.m_cbxMain.FieldReadOnly = false;
        this.m_cbxMain.Name = "m_cbxMain";
        this.m_cbxMain.SelectedIndex = -1;
        this.m_cbxMain.SelectedItem = null;
        this.m_cbxMain.Sorted = false;
        this.m_cbxMain.UseAutoFill = true;
        this.m_cbxMain.ValueChanged += new BindableValueChangedHandler(this.OnValueChanged);
        // 
        // LantariaEnabledDisabledBox
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.m_cbxMain);
        this.Name = "LantariaEnabledDisabledBox";
        this.ResumeLayout(false);
    }
    #endregion
}
