/*
 * Edits the name, disabled state and input spectrum of a CmPeakHoldProcessing object through three
 * registered editors. On each bind, the input spectrum list is rebuilt from the object's available
 * spectra, sorted by name. On unbind, that list is emptied.
 */
using System.Linq;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes
{
  [System.ComponentModel.ToolboxItem(false)]
  public partial class CmPeakHoldProcessingPane : ParameterBasePane
  {
    #region Constructors

    /// <summary>
    /// Initializes new instance.
    /// </summary>
    public CmPeakHoldProcessingPane()
    {
      InitializeComponent();

      // Each spectrum is shown by its hardware-view hierarchy string, and the out value is
      // discarded.
      m_cbxInputSpectrum.Initialize<ISpectrumDataEntity>(x => x.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _));
    }

    #endregion

    #region Protected methods

    protected override void RegisterControls()
    {
      ControlsManager.RegisterControl(m_txtName, "Name");
      // The state box is registered with the Service and Admin roles besides its property name.
      ControlsManager.RegisterControl(m_edbState, "IsDisabled", LantariaRole.Service, LantariaRole.Admin);
      ControlsManager.RegisterControl(m_cbxInputSpectrum, "PeakHoldInputSpectrum");
    }

    protected override void BindParameters()
    {
      CmPeakHoldProcessing peakHold = GetObject<CmPeakHoldProcessing>();
      // The spectra are loaded before base.BindParameters, so the list is already filled when the
      // base binding runs.
      m_cbxInputSpectrum.SetItems(peakHold.GetAvailableInputSpectra().OrderBy(x => x.Name));
      base.BindParameters();
    }

    protected override void UnbindParameters()
    {
      // Only the spectrum items are dropped here, and the base method is not called.
      m_cbxInputSpectrum.Properties.Items.Clear();
    }

    #endregion
  }
}
