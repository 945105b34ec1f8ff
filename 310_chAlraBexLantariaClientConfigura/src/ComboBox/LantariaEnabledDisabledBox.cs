namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox
{
  /// <summary>
  /// UI control to select a boolean where true is amplified to enabled and false to disabled
  /// </summary>
  public class LantariaEnabledDisabledBox : LantariaComboBox
  {
    #region Properties
    /// <summary>
    /// Defaults to true, which swaps the texts: the value true shows Disabled and false shows
    /// Enabled.
    /// </summary>
    private bool m_inverted = true;
    /// <summary>
    /// Gets or sets whether true is amplified to enabled  and false to disabled
    /// </summary>
    [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(true)]
    public bool Inverted
    {
      get
      {
        return this.m_inverted;
      }

      set
      {
        this.m_inverted = value;
        // Re-renders the item texts so a change made after construction shows at once.
        this.RefreshTexts();
      }
    }

    #endregion

    #region CTORs

    /// <summary>
    /// Creates a new <see cref="LantariaEnabledDisabledBox" />
    /// </summary>
    public LantariaEnabledDisabledBox()
      : base()
    {
      this.InitializeComponent();

      this.Initialize<bool>(this.GetText);
      // The items are the two bools in a fixed order. Only their displayed text depends on
      // Inverted.
      base.SetItems(new bool[] { false, true });
    } // End of LantariaEnabledDisabledBox

    #endregion

    #region Accessors

    private string GetText(bool value)
    {
      // The flip happens before choosing the resource text, so Inverted changes only the label and
      // never the stored value.
      if (m_inverted == true)
      {
        value = !value;
      }

      if (value == true)
      {
        return global::ch.AlraBex.Lantaria.Client.Configurator.Controls.Properties.Resources.LantariaEnabledDisabledBox_Enabled;
      }
      else
      {
        return global::ch.AlraBex.Lantaria.Client.Configurator.Controls.Properties.Resources.LantariaEnabledDisabledBox_Disabled;
      }
    } // End of GetText

    #endregion

    #region Protected Methods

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

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    } // End of InitializeComponent

    #region Fields

    private System.ComponentModel.IContainer components = null;

    #endregion
  }
}
