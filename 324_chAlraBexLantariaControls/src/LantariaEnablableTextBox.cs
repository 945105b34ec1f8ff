/*
 * Combines a checkbox and a text box into one control that publishes three bindable values: the
 * checkbox state and two separate strings. When the checkbox is checked, the text box is disabled
 * and shows the string of the read-only text bindable. When it is unchecked, the text box is
 * editable and linked to the writable text bindable, which reports user edits through its
 * ValueChanged. Only one text bindable is associated with the text box at a time, and each keeps
 * its own string while detached, so toggling the checkbox swaps the displayed text.
 * OnCheckedChanged performs that swap and also runs once at construction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls;

public class LantariaEnablableTextBox : UserControl
{

    #region Fields
    /// <summary>
    /// Raises ValueChanged with the checkbox state and writes bound Boolean values into the
    /// checkbox.
    /// </summary>
    private readonly EnabledBindable m_enabledBindableObj;
    private readonly TextBindable m_enabledTextBindableObj;
    private readonly TextBindable m_disabledTextBindableObj;

    /// <summary>
    /// Container that owns the ToolTip, so disposing it in Dispose releases the tooltip.
    /// </summary>
    private IContainer components;
    private TableLayoutPanel m_tblMain;
    private NCheckBox m_ckbEnabled;
    private LantariaTextBox m_txtText;
    private ToolTip m_toolTip;
    #endregion


    #region Properties

    /// <summary>
    /// Gets the <see cref="IBindable"/> enabled.
    /// </summary>
    [Browsable(false)]
    public IBindable EnabledBindableObj => m_enabledBindableObj;


    /// <summary>
    /// Gets the <see cref="IBindable"/> enabled text.
    /// </summary>
    [Browsable(false)]
    public IBindable EnabledTextBindableObj => m_enabledTextBindableObj;


    /// <summary>
    /// Gets the <see cref="IBindable"/> disabled text.
    /// </summary>
    [Browsable(false)]
    public IBindable DisabledTextBindableObj => m_disabledTextBindableObj;

    /// <summary>
    /// Gets or sets the enabled checkbox tooltip.
    /// </summary>
    public string EnabledToolTip
    {
        // Reads and writes the checkbox's entry in the shared ToolTip, which starts with the text
        // set in InitializeComponent.
        get => m_toolTip.GetToolTip(m_ckbEnabled);
        set => m_toolTip.SetToolTip(m_ckbEnabled, value);
    }
    #endregion

    #region Construction

    /// <summary>
    /// Default constructor.
    /// </summary>
    public LantariaEnablableTextBox()
    {
        // Must run first because the bindables and the OnCheckedChanged call below use the
        // checkbox and text box it creates; that call then associates the text bindable that
        // matches the initial checkbox state.
        InitializeComponent();

        // Create bindable objects
        m_enabledBindableObj = new EnabledBindable(this);
        // The second argument sets read-only mode: this instance copies user edits back and
        // reports them, while the one created next never does.
        m_enabledTextBindableObj = new TextBindable(this, false);
        m_disabledTextBindableObj = new TextBindable(this, true);

        // Initialize controls
        OnCheckedChanged(this, EventArgs.Empty);
    }
    #endregion

    #region Notification handlers

    /// <summary>
    /// The handler invoked when the checked state change.
    /// </summary>
    /// <param name="sender">The sender control</param>
    /// <param name="e">The event arguments</param>
    private void OnCheckedChanged(Object sender, EventArgs e)
    {
        if (m_ckbEnabled.Checked == true)
        {
            // Dissociate clears the text box, so it must run before Associate, or the text just
            // pushed by the other bindable would be wiped.
            m_enabledTextBindableObj.Dissociate();
            m_disabledTextBindableObj.Associate();

            m_txtText.Enabled = false;
        }
        else
        {
            // Example: with "abc" stored in the writable bindable, unchecking clears the box
            // through Dissociate, then Associate writes "abc" into it.
            m_disabledTextBindableObj.Dissociate();
            m_enabledTextBindableObj.Associate();

            m_txtText.Enabled = true;
        }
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
        this.components = new System.ComponentModel.Container();
        this.m_tblMain = new TableLayoutPanel();
        this.m_ckbEnabled = new NCheckBox();
        this.m_txtText = new LantariaTextBox();
        this.m_toolTip = new ToolTip(this.components);
        this.m_tblMain.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_tblMain
        // 
        this.m_tblMain.ColumnCount = 2;
        this.m_tblMain.ColumnStyles.Add(new ColumnStyle());
        this.m_tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.m_tblMain.Controls.Add(this.m_ckbEnabled, 0, 0);
        this.m_tblMain.Controls.Add(this.m_txtText, 1, 0);
        this.m_tblMain.Dock = DockStyle.Fill;
        this.m_tblMain.Location = new Point(0, 0);
        this.m_tblMain.Margin = new Padding(0);
        this.m_tblMain.Name = "m_tblMain";
        this.m_tblMain.RowCount = 1;
        this.m_tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.m_tblMain.Size = new Size(250, 24);
        this.m_tblMain.TabIndex = 0;
        // 
        // m_ckbEnabled
        // 
        this.m_ckbEnabled.AutoSize = true;
        this.m_ckbEnabled.ButtonProperties.BorderOffset = 2;
        this.m_ckbEnabled.Dock = DockStyle.Fill;
        this.m_ckbEnabled.Location = new Point(0, 0);
        this.m_ckbEnabled.Margin = new Padding(0);
        this.m_ckbEnabled.Name = "m_ckbEnabled";
        this.m_ckbEnabled.Size = new Size(15, 24);
        this.m_ckbEnabled.TabIndex = 0;
        this.m_toolTip.SetToolTip(this.m_ckbEnabled, "Enable or disable the value");
        this.m_ckbEnabled.CheckedChanged += new EventHandler(this.OnCheckedChanged);
        // 
        // m_txtText
        // 
        this.m_txtText.Dock = DockStyle.Fill;
        this.m_txtText.Enabled = true;
        this.m_txtText.FieldReadOnly = false;
        this.m_txtText.InformationMessage = "";
        this.m_txtText.IsForwardNavigation = false;
        this.m_txtText.Location = new Point(15, 0);
        this.m_txtText.Margin = new Padding(0);
        this.m_txtText.Name = "m_txtText";
        this.m_txtText.NavigationName = null;
        this.m_txtText.ReadOnly = false;
        this.m_txtText.ShowNavigation = false;
        this.m_txtText.Size = new Size(235, 24);
        this.m_txtText.TabIndex = 1;
        this.m_txtText.UseSystemPasswordChar = false;
        // 
        // LantariaEnablableTextBox
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.m_tblMain);
        this.Name = "LantariaEnablableTextBox";
        this.Size = new Size(250, 24);
        this.m_tblMain.ResumeLayout(false);
        this.m_tblMain.PerformLayout();
        this.ResumeLayout(false);
    }
    #endregion

    #region Class EnabledBindable

    /// <summary>
    /// The enabled property.
    /// </summary>
    private class EnabledBindable : IBindable, IDisposable
    {
        #region Fields

        private readonly LantariaEnablableTextBox m_control;

        /// <summary>
        /// Set while Value writes to the checkbox, so the resulting CheckedChanged is not reported
        /// back to the binding source as a user change.
        /// </summary>
        private bool m_isBinding = false;

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor.
        /// </summary>
        public EnabledBindable(LantariaEnablableTextBox control)
        {
            m_control = control;

            // Subscribed after InitializeComponent attached OnCheckedChanged, so on each toggle
            // the text association is swapped before this handler raises ValueChanged.
            m_control.m_ckbEnabled.CheckedChanged += new EventHandler(OnEnableCheckedChanged);
        }

        #endregion

        #region Handlers

        /// <summary>
        /// The enable states have changed.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The arguments</param>
        private void OnEnableCheckedChanged(Object sender, EventArgs e)
        {
            if (m_isBinding == false && ValueChanged != null)
                ValueChanged(this, new BindableValueChangedArgs(m_control.m_ckbEnabled.Checked));
        }

        #endregion


        #region IBindable Members


        /// <inheritdoc/>
        public event BindableValueChangedHandler ValueChanged;

        /// <inheritdoc/>
        public Object Value
        {
            set
            {
                m_isBinding = true;

                // Unboxing throws if value is null or not a Boolean.
                m_control.m_ckbEnabled.Checked = (Boolean)value;

                m_isBinding = false;
            }
        }

        /// <inheritdoc/>
        public void NotifyType(Type type)
        {
            // Boolean is a struct, so only Boolean itself passes; any other bound type gets
            // NotSupportedException.
            if (!typeof(Boolean).IsAssignableFrom(type))
                throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public void OnUnbind()
        {
        }
        #endregion

        #region IDisposable Members

        /// <inheritdoc/>
        public void Dispose()
        {
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added in the constructor.
            m_control.m_ckbEnabled.CheckedChanged -= new EventHandler(OnEnableCheckedChanged);
        }
        #endregion
    }

    #endregion

    #region Class TextBindable

    /// <summary>
    /// The text property.
    /// </summary>
    private class TextBindable : IBindable, IDisposable
    {
        #region Fields

        private readonly LantariaEnablableTextBox m_control;

        /// <summary>
        /// When true, edits in the text box are never copied into m_value or reported.
        /// </summary>
        private readonly Boolean m_isReadonly;

        /// <summary>
        /// The bound string, kept while detached and written into the text box on Associate.
        /// </summary>
        private String m_value;

        /// <summary>
        /// Guards Associate and Dissociate, so repeated calls neither add duplicate handlers nor
        /// clear the text again.
        /// </summary>
        private Boolean m_associated = false;

        private Boolean m_isBinding = false;
        #endregion

        #region Construction

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TextBindable(LantariaEnablableTextBox control, Boolean isReadonly)
        {
            m_control = control;
            m_isReadonly = isReadonly;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Associates the bindable to the control.
        /// </summary>
        public void Associate()
        {
            if (!m_associated)
            {
                m_associated = true;
                // Text is set before subscribing, so pushing the stored string is not taken as a
                // user edit.
                m_control.m_txtText.Text = m_value;

                m_control.m_txtText.ValueChanged += new BindableValueChangedHandler(OnTextValueChanged);
            }
        }
        /// <summary>
        /// Dissociates the bindable of the control.
        /// </summary>
        public void Dissociate()
        {
            if (m_associated)
            {
                m_associated = false;
                // Unsubscribed before clearing, so the empty string is not copied into m_value or
                // reported.
                m_control.m_txtText.ValueChanged -= new BindableValueChangedHandler(OnTextValueChanged);
                m_control.m_txtText.Text = String.Empty;
            }
        }
        #endregion

        #region Handlers

        /// <summary>
        /// The text value has changed.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="args">The arguments</param>
        private void OnTextValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // m_value is refreshed only by the writable instance and only while a listener is
            // attached.
            if (m_isReadonly == false && m_isBinding == false && ValueChanged != null)
            {
                m_value = m_control.m_txtText.Text;

                ValueChanged(this, new BindableValueChangedArgs(m_value));
            }
        }
        #endregion

        #region IBindable Members

        /// <inheritdoc/>
        public event BindableValueChangedHandler ValueChanged;

        /// <inheritdoc/>
        public Object Value
        {
            // The string is always stored but reaches the text box only when associated; with the
            // checkbox checked, a value bound to the writable bindable waits in m_value until the
            // box is unchecked.
            set
            {
                //Notify that we are binding
                m_isBinding = true;

                //Keep the value
                m_value = (String)value;
                //Set the text if we are associated
                if (m_associated)
                    m_control.m_txtText.Text = m_value;

                //End binding
                m_isBinding = false;
            }
        }

        /// <inheritdoc/>
        public void NotifyType(Type type)
        {
            // String is sealed, so only String itself is accepted.
            if (!typeof(String).IsAssignableFrom(type))
                throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public void OnUnbind()
        {
        }
        #endregion

        #region IDisposable Members

        /// <inheritdoc/>
        public void Dispose()
        {
            // Detaches from the text box and clears its text if this instance was associated.
            Dissociate();
        }
        #endregion
    }

    #endregion
}
