namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox
{
  /// <summary>
  /// Represents a <see cref="PhysicalQuantity"/> ComboBox
  /// </summary>
  public class LantariaPhysicalQuantityComboBox : LantariaComboBox
  {
    #region CTORs

    /// <summary>
    /// Creates a new <see cref="LantariaPhysicalQuantityComboBox" />
    /// </summary>
    public LantariaPhysicalQuantityComboBox()
      : base()
    {
      this.InitializeComponent();

      // Each item shows the quantity's name.
      this.Initialize<PhysicalQuantity>(q => q.Name);
      // The list is filled once here from the preferred quantities and is not refreshed
      // afterwards.
      this.SetItems(PhysicalQuantity.PreferredPhysicalQuantities);
    } // End of LantariaPhysicalQuantityComboBox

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
