using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox
{
  using System.ComponentModel;
  using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;

  /// <summary>
  /// Binding capable Lantaria CheckBox
  /// </summary>
  public class LantariaCheckBox : DevExpress.XtraEditors.CheckEdit, IBindingConsumer
  {
    #region Properties

    /// <see cref="IBindingConsumer.BindingPropertyName" />
    public string BindingPropertyName
    {
      get { return this.m_bindingBridge.PropertyName;  }
      set { this.m_bindingBridge.PropertyName = value; }
    } // End of BindingPropertyName

    /// <see cref="IBindingConsumer.BindingSource" />
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IBindingSource BindingSource
    {
      get { return this.m_bindingBridge.Source;  }
      set { this.m_bindingBridge.Source = value; }
    } // End of BindingSource

    #endregion

    #region CTORs

    /// <summary>
    /// Creates a new <see cref="LantariaCheckBox" />
    /// </summary>
    public LantariaCheckBox()
      : base()
    {
      this.InitializeComponent();

      // The bridge links Checked to the property named BindingPropertyName on BindingSource. The
      // properties above dereference it, so every constructor must create it.
      this.m_bindingBridge = new BindingBridge<bool>();
      this.m_bindingBridge.ValueChanged += this.OnValueChanged;
    } // End of LantariaCheckBox

    /// <summary>
    /// Creates a new <see cref="LantariaCheckBox" />
    /// </summary>
    public LantariaCheckBox(IContainer container)
    {
      // The container disposes this control when the container itself is disposed.
      container.Add(this);

      this.InitializeComponent();

      this.m_bindingBridge = new BindingBridge<bool>();
      this.m_bindingBridge.ValueChanged += this.OnValueChanged;
    } // End of LantariaCheckBox

    #endregion

    #region Methods

    /// <summary>
    /// A change to Checked, from the user or from code, is pushed to the bound property.
    /// </summary>
    private void OnCheckedChanged(object sender, EventArgs args)
    {
      this.OnPropertiesChanged();
      this.m_bindingBridge.Value = this.Checked;
    } // End of OnCheckedChanged

    /// <summary>
    /// Setting Checked to a new value raises CheckedChanged, which writes the same value back to
    /// the bridge.
    /// </summary>
    private void OnValueChanged(BindingBridge<bool> sender, EventArgs<bool> args)
    {
      this.Checked = args.Data;
    } // End of OnValueChanged

    /// <summary>
    /// Clean up any resources being used
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    } // End of Dispose

    #endregion

    /// <summary>
    /// The handler is wired here so that both constructors get it.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.CheckedChanged += this.OnCheckedChanged;
      this.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
    } // End of InitializeComponent

    #region Fields

    private readonly BindingBridge<bool> m_bindingBridge;
    private System.ComponentModel.IContainer components = null;

    #endregion
  }
}
