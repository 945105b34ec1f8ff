/*
 * Edits a high-pass and a low-pass filter side by side, each with an enabled state, a cut-off
 * frequency, a transition bandwidth slope and an attenuation picked from a list. Callers construct
 * the control, call Initialize to store the eight bound property names and prepare the editors,
 * and only then call RegisterControls, which hands each editor and its stored name to a controls
 * manager. FieldsEnabled switches all eight editors at once. Every high-pass member has a low-pass
 * twin that is set up the same way.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;

public partial class DmsXtranBandFilteringSetup : UserControl
{
    /// <summary>
    /// Mirrors the last value given to FieldsEnabled; it is not read back from the editors, so
    /// enabling a single editor elsewhere does not change it.
    /// </summary>
    private bool m_fieldsEnabled;
    /// <summary>
    /// The eight name fields stay null until Initialize runs and are read only by RegisterControls.
    /// </summary>
    private string m_highPassEnabledPropertyName;
    private string m_highPassCutOffFrequencyPropertyName;
    private string m_highPassTransitionBandwidthSlopePropertyName;
    private string m_highPassCutOffFrequencyAttenuationPropertyName;

    private string m_lowPassEnabledPropertyName;
    private string m_lowPassCutOffFrequencyPropertyName;
    private string m_lowPassTransitionBandwidthSlopePropertyName;
    private string m_lowPassCutOffFrequencyAttenuationPropertyName;

    public bool FieldsEnabled
    {
        get => m_fieldsEnabled;

        set
        {
            // Only the eight input editors follow this flag; the labels and group boxes stay
            // enabled whatever the value.
            m_fieldsEnabled = value;

            m_edbHighPassState.Enabled = value;
            m_pvbHighPassCutOffFrequency.Enabled = value;
            m_pvbHighPassTransitionBandwidthSlope.Enabled = value;
            m_cbxHighPassFrequencyAttenuation.Enabled = value;

            m_edbLowPassState.Enabled = value;
            m_pvbLowPassCutOffFrequency.Enabled = value;
            m_pvbLowPassTransitionBandwidthSlope.Enabled = value;
            m_cbxLowPassFrequencyAttenuation.Enabled = value;
        }
    }

    public DmsXtranBandFilteringSetup()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Must run before RegisterControls, because that method registers the editors under the names
    /// stored here. The same attenuation sequence fills both the high-pass and the low-pass combo
    /// box.
    /// </summary>
    public void Initialize(IEnumerable<PhysicalValue> possibleCutOffFrequencyAttenuations
        , string highPassEnabledPropertyName
        , string highPassCutOffFrequencyPropertyName
        , string highPassTransitionBandwidthSlopePropertyName
        , string highPassCutOffFrequencyAttenuationPropertyName
        , string lowPassEnabledPropertyName
        , string lowPassCutOffFrequencyPropertyName
        , string lowPassTransitionBandwidthSlopePropertyName
        , string lowPassCutOffFrequencyAttenuationPropertyName
    )
    {
        m_highPassEnabledPropertyName = highPassEnabledPropertyName;
        m_highPassCutOffFrequencyPropertyName = highPassCutOffFrequencyPropertyName;
        m_highPassTransitionBandwidthSlopePropertyName = highPassTransitionBandwidthSlopePropertyName;
        m_highPassCutOffFrequencyAttenuationPropertyName = highPassCutOffFrequencyAttenuationPropertyName;

        m_lowPassEnabledPropertyName = lowPassEnabledPropertyName;
        m_lowPassCutOffFrequencyPropertyName = lowPassCutOffFrequencyPropertyName;
        m_lowPassTransitionBandwidthSlopePropertyName = lowPassTransitionBandwidthSlopePropertyName;
        m_lowPassCutOffFrequencyAttenuationPropertyName = lowPassCutOffFrequencyAttenuationPropertyName;

        // Assigning the physical quantity tells each value box to treat its input as a frequency
        // or as a filter slope.
        m_pvbHighPassCutOffFrequency.Properties.PhysicalQuantity =
            SystemUnitsProvider.PhysicalQuantities.Frequency;
        m_pvbHighPassTransitionBandwidthSlope.Properties.PhysicalQuantity
            = SystemUnitsProvider.PhysicalQuantities.FilterSlope;

        m_pvbLowPassCutOffFrequency.Properties.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Frequency;
        m_pvbLowPassTransitionBandwidthSlope.Properties.PhysicalQuantity =
            SystemUnitsProvider.PhysicalQuantities.FilterSlope;

        // Each combo box is typed to PhysicalValue and shows every item through its ToString text,
        // so its items are then set from the same sequence.
        m_cbxHighPassFrequencyAttenuation.Initialize<PhysicalValue>(e => e.ToString());
        m_cbxHighPassFrequencyAttenuation.SetItems(possibleCutOffFrequencyAttenuations);

        m_cbxLowPassFrequencyAttenuation.Initialize<PhysicalValue>(e => e.ToString());
        m_cbxLowPassFrequencyAttenuation.SetItems(possibleCutOffFrequencyAttenuations);
    }
    
    /// <summary>
    /// Call after Initialize; before it, every property name passed here is still null.
    /// </summary>
    public void RegisterControls(IControlsManager controlsManager)
    {
        // Each state box is registered with both the Admin and the SystemOperator roles. Every
        // frequency, slope and attenuation editor below gets only SystemOperator.
        controlsManager.RegisterControl(m_edbHighPassState, m_highPassEnabledPropertyName,
            LantariaAccessRightsDefinitions.LantariaRole.Admin, LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
        controlsManager.RegisterControl(m_pvbHighPassCutOffFrequency, m_highPassCutOffFrequencyPropertyName,
            LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
        controlsManager.RegisterControl(m_pvbHighPassTransitionBandwidthSlope,
            m_highPassTransitionBandwidthSlopePropertyName, LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
        controlsManager.RegisterControl(m_cbxHighPassFrequencyAttenuation,
            m_highPassCutOffFrequencyAttenuationPropertyName, LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);

        // The low-pass registrations repeat the high-pass ones above, with the same roles for the
        // matching editors.
        controlsManager.RegisterControl(m_edbLowPassState, m_lowPassEnabledPropertyName,
            LantariaAccessRightsDefinitions.LantariaRole.Admin, LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
        controlsManager.RegisterControl(m_pvbLowPassCutOffFrequency, m_lowPassCutOffFrequencyPropertyName,
            LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
        controlsManager.RegisterControl(m_pvbLowPassTransitionBandwidthSlope,
            m_lowPassTransitionBandwidthSlopePropertyName, LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
        controlsManager.RegisterControl(m_cbxLowPassFrequencyAttenuation, m_lowPassCutOffFrequencyAttenuationPropertyName,
            LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
    }
}
