/*
 * Fills a combo box with rectifiers, showing each by name. PopulateAccordingToPhysicalQuantity
 * picks the phase or non-phase supported set and passes it to Populate. Populate rebuilds the
 * items only when their content changes, then selects the first entry.
 */
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox
{
  /// <summary>
  /// Represents a Rectifier ComboBox
  /// </summary>
  public class LantariaRectifierComboBox : LantariaComboBox
  {
    #region CTORs

    /// <summary>
    /// Creates a new <see cref="LantariaRectifierComboBox" />
    /// </summary>
    public LantariaRectifierComboBox()
      : base()
    {
      this.InitializeComponent();

      // A null rectifier, added by Populate when includeNone is true, is shown with the None
      // resource text instead of being dereferenced.
      this.Initialize<Rectifier>(r => r == null ? global::ch.AlraBex.Lantaria.Client.Configurator.Controls.Properties.Resources.None : r.Name);
    }

    #endregion

    #region Public Methods

    public void PopulateAccordingToPhysicalQuantity(PhysicalQuantity physicalQuantity, bool includeNone = true)
    {
      IEnumerable<Rectifier> rectifiersAccordingToPhysicalQuantity;
      if (physicalQuantity != null)
      {
        // Only the Phase quantity gets the phase rectifiers; any other quantity, or null below,
        // gets the non-phase set.
        rectifiersAccordingToPhysicalQuantity = physicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase) == true
          ? GenericSupportedRectifiersHelper.SupportedPhaseRectifiers
          : GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers;
      }
      else
      {
        rectifiersAccordingToPhysicalQuantity = GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers;
      }

      this.Populate(rectifiersAccordingToPhysicalQuantity, includeNone);
    }

    public void Populate(IEnumerable<Rectifier> rectifiers, bool includeNone = true)
    {
      IEnumerable<Rectifier> currentRectifiers = this.Properties.Items.OfType<DevExpress.XtraEditors.Controls.ComboBoxItem>().Select(i => i.Value).OfType<Rectifier>();
      // Rebuilding only on a content change keeps the user's selection when the same set is passed
      // again.
      if (currentRectifiers.ContentEquals(rectifiers) == false)
      {
        this.Properties.Items.Clear();
        if (rectifiers != null)
        {
          IEnumerable<Rectifier> sortedRectifiers;
          if (includeNone == false)
          {
            sortedRectifiers = rectifiers.OrderBy(r => r.Name);
          }
          else
          {
            // Union places the null entry first, ahead of the name-sorted rectifiers, and drops
            // duplicates.
            sortedRectifiers = (new Rectifier[] { null }).Union(rectifiers.OrderBy(r => r.Name));
          }

          this.SetItems(sortedRectifiers);
        }

        // After a rebuild the first entry is selected; this is the None entry when includeNone is
        // true.
        this.SelectedIndex = 0;
      }
    }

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
