namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox
{
  /// <summary>
  /// Represents an <see cref="Unit"/> ComboBox
  /// </summary>
  public class LantariaUnitComboBox : LantariaComboBox
  {
    #region Properties

    private PhysicalQuantity m_physicalQuantity = null;

    /// <summary>
    /// Gets or sets the physical quantity the user can pick his unit from
    /// </summary>
    public PhysicalQuantity PhysicalQuantity
    {
      get
      {
        return this.m_physicalQuantity;
      }

      set
      {
        // Setting the same quantity again while items are loaded changes nothing and keeps the
        // user's selection. If the list is empty, it reloads.
        if (value != null)
        {
          if (value.Equals(this.m_physicalQuantity) == false)
          {
            this.m_physicalQuantity = value;
          }
          else if (this.Properties.Items.Count > 0)
          {
            return; // Don't do anything at all
          }

          // Checked before clearing, so on this error the current items are left in place.
          if (this.m_physicalQuantity.PreferredUnits.Count == 0)
          {
            throw new System.ArgumentException("Physical quantity must provide at least one preferred unit");
          }

          this.Properties.Items.Clear();
          this.SetItems(this.m_physicalQuantity.PreferredUnits);

          // Default selected value
          this.SelectedValue = this.m_physicalQuantity.DefaultUnit;
        }
        else
        {
          // Null empties the list and clears the selection.
          this.m_physicalQuantity = null;
          this.Properties.Items.Clear();
          this.SelectedIndex = -1;
        }
      }
    }

    #endregion

    #region CTORs

    /// <summary>
    /// Creates a new <see cref="LantariaUnitComboBox" />
    /// </summary>
    public LantariaUnitComboBox()
      : base()
    {
      this.InitializeComponent();

      // Each item shows the unit's symbol.
      this.Initialize<Unit>(x => x.Symbol);
    } // End of LantariaUnitComboBox

    #endregion

    #region Methods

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

    #region Generated Code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    } // End of InitializeComponent

    #endregion

    #region Fields

    private System.ComponentModel.IContainer components = null;

    #endregion
  }
}
