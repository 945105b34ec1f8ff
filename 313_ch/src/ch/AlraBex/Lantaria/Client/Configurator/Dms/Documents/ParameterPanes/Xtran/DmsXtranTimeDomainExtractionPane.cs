/*
 * Edits one time-domain extraction object: its name, state, extraction type, rectifier, one time
 * parameter, trigger phase angle and, for integrated extractions, the integrated physical
 * quantity. The constructor fills the lists that never change, BindParameters fills the lists that
 * depend on the bound object and binds the rectifier and extraction type, and UnbindParameters
 * undoes this and empties the rectifier list. A change of extraction type reaches
 * OnExtractionTypeChanged through the binding watcher; it rebuilds the rectifier list and calls
 * UpdateRectifierParameter. That method chooses which of the three stacked controls in the
 * time-parameter panel is visible and sets their label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Winform.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using LantariaRole = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    [ToolboxItem(false)]
    public partial class DmsXtranTimeDomainExtractionPane : ParameterBasePane
    {
        /// <summary>
        /// Caption of the extraction group box as set in InitializeComponent. It is read once, so
        /// each bind appends the object's parent name to this fixed text and not to the caption of
        /// an earlier bind.
        /// </summary>
        private readonly string _extractionBaseTitle;

        public DmsXtranTimeDomainExtractionPane()
        {
            // Must run first, because every control used by the following calls is created here.
            InitializeComponent();
            PopulateCbxExtractionType();
            PopulateCbxRotationCount();
            // Gives the trigger angle box the phase quantity, so its values are entered and shown
            // in phase units for every bound object.
            m_pvbTriggerPhaseAngle.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Phase;
            _extractionBaseTitle = m_grpExtraction.Text;
        }

        protected override void BindParameters()
        {

            base.BindParameters();
            var extractionBase = GetObject<DmsXtranTimeDomainExtractionBase>();

            // With a base caption "T" and a parent named "A", the group box shows "T A".
            m_grpExtraction.Text = _extractionBaseTitle + @" " + extractionBase.ExtractionParent.Name;
            // Only integrated extractions show the physical quantity row; for any other subtype
            // the label and combo stay hidden.
            bool isIntegrtedExtraction = extractionBase is DmsXtranIntegratedTimeDomainExtraction;
            m_lblPhysicalQuantity.Visible = isIntegrtedExtraction;
            m_cmbPhysicalQuantity.Visible = isIntegrtedExtraction;

            if (extractionBase is DmsXtranIntegratedTimeDomainExtraction integratedExtraction)
            {
                // The list is filled before the selection is made, or the search would find
                // nothing. The search takes the first item whose tag pair holds the object's
                // current quantity. If the same quantity appears under two integration counts, the
                // one added first wins. If none matches, the selection is set to null.
                PopulateCbxPhysicalQuantity(integratedExtraction);

                // Select the item matching the integrated physical quantity
                m_cmbPhysicalQuantity.SelectedItem =
                  m_cmbPhysicalQuantity
                    .ListBoxItems
                    .Cast<NListBoxItem>()
                    .Select(i => i.Tag)
                    .FirstOrDefault(
                      t => (t is KeyValuePair<int, PhysicalQuantity> keyValuePair) &&
                           (keyValuePair.Value.Equals(integratedExtraction.IntegratedPhysicalQuantity)));
            }

            // Fill the Rectifier Box
            PopulateRectifiers(extractionBase.ExtractionType);

            // The rectifier list was just filled for the object's extraction type, so the bound
            // rectifier value has items to match when the binding is made.
            Binder.Bind(extractionBase, $"{nameof(extractionBase.Rectifier)}", m_cbxRectifier);
            // The watcher's ValueChanged event is wired to OnExtractionTypeChanged, so later
            // changes of the extraction type run through that handler.
            Binder.Bind(extractionBase, $"{nameof(extractionBase.ExtractionType)}", m_bwExtrationType, true);
            m_outlistOutputs.Bind(extractionBase);
        }

        protected override void UnbindParameters()
        {
            // Bindings are removed for the same object that BindParameters bound.
            var extractionBase = GetObject<DmsXtranTimeDomainExtractionBase>();

            Binder.Unbind(extractionBase, $"{nameof(extractionBase.ExtractionType)}", m_bwExtrationType);

            m_outlistOutputs.Unbind(extractionBase);

            base.UnbindParameters();

            Binder.Unbind(extractionBase, $"{nameof(extractionBase.Rectifier)}", m_cbxRectifier);

            // Passing null only clears the rectifier list. The combo stays empty until the next
            // BindParameters fills it for the new object.
            PopulateRectifiers(null);
        }

        protected override void RegisterControls()
        {
            // Every registration uses the base type, including the integrated quantity, which only
            // the integrated subtype has.
            var domainExtractionType = typeof(DmsXtranTimeDomainExtractionBase);

            ControlsManager.RegisterControl(m_txtName, $"{nameof(DmsXtranExtraction.Name)}", domainExtractionType,
              BindingType.ReadWrite, LantariaRole.Service);
            ControlsManager.RegisterControl(m_edbState, $"{nameof(DmsXtranExtraction.IsDisabled)}", domainExtractionType,
              BindingType.ReadWrite, LantariaRole.Service, LantariaRole.Service);
            ControlsManager.RegisterControl(m_cbxExtractionType, $"{nameof(DmsXtranTimeDomainExtractionBase.ExtractionType)}", domainExtractionType,
              BindingType.ReadWrite, LantariaRole.Service);
            // The rectifier and the physical quantity are registered with the default binding type
            // rather than ReadWrite. This pane binds the rectifier by hand and writes the physical
            // quantity in OnPhysicalQuantityValueChanged.
            ControlsManager.RegisterControl(m_cbxRectifier, $"{nameof(DmsXtranTimeDomainExtractionBase.Rectifier)}",
              domainExtractionType, default(BindingType), LantariaRole.Service);
            ControlsManager.RegisterControl(m_tsbDecayTime, $"{nameof(DmsXtranTimeDomainExtractionBase.DecayTime)}",
              domainExtractionType, BindingType.ReadWrite, LantariaRole.Service);
            ControlsManager.RegisterControl(m_tsbResponseTime, $"{nameof(DmsXtranTimeDomainExtractionBase.ResponseTime)}",
              domainExtractionType, BindingType.ReadWrite, LantariaRole.Service);
            ControlsManager.RegisterControl(m_txtRotationCount, $"{nameof(DmsXtranTimeDomainExtractionBase.RotationCount)}",
              domainExtractionType, BindingType.ReadWrite, LantariaRole.Service);
            ControlsManager.RegisterControl(m_pvbTriggerPhaseAngle, $"{nameof(DmsXtranTimeDomainExtractionBase.TriggerPhaseAngle)}",
              domainExtractionType, BindingType.ReadWrite, LantariaRole.Service);
            ControlsManager.RegisterControl(m_cmbPhysicalQuantity, $"{nameof(DmsXtranIntegratedTimeDomainExtraction.IntegratedPhysicalQuantity)}",
              domainExtractionType, default(BindingType), LantariaRole.Service);
        }

        private void PopulateCbxExtractionType()
        {
            // Each item shows the localized text of an entry of SupportedRectifiers, and its tag
            // holds the entry itself.
            foreach (var item in DmsXtranTimeDomainExtractionBase.SupportedRectifiers)
            {
                NListBoxItem listBoxItem = new NListBoxItem()
                { Text = item.ToLocalizedString(), Tag = item };
                m_cbxExtractionType.ListBoxItems.Add(listBoxItem);
            }
        }

        /// <summary>
        /// A null type leaves the list empty. Otherwise it holds the rectifiers compatible with
        /// that type, showing each one's name with the rectifier as tag.
        /// </summary>
        private void PopulateRectifiers(DmsXtranTimeDomainExtractionType? extractionType)
        {
            m_cbxRectifier.ListBoxItems.Clear();
            if (extractionType != null)
            {
                foreach (var item in extractionType.Value.GetCompatibleRectifiers())
                {
                    NListBoxItem listBoxItem = new NListBoxItem()
                    { Text = item.Name, Tag = item };
                    m_cbxRectifier.ListBoxItems.Add(listBoxItem);
                }
            }
        }

        /// <summary>
        /// The list is fixed, so it is filled once from the constructor.
        /// </summary>
        private void PopulateCbxRotationCount()
        {
            foreach (var item in DmsXtranTimeDomainExtractionBase.SupportedRotationCount)
            {
                NListBoxItem listBoxItem = new NListBoxItem()
                { Text = item.ToString(), Tag = item };
                m_txtRotationCount.ListBoxItems.Add(listBoxItem);
            }
        }

        private void PopulateCbxPhysicalQuantity(DmsXtranIntegratedTimeDomainExtraction extraction)
        {
            m_cmbPhysicalQuantity.ListBoxItems.Clear();
            // The list stays empty unless the extraction has a processing block and its parent has
            // a physical quantity.
            if (extraction?.ProcessingBlock is not null &&
                extraction.ExtractionParent.PhysicalQuantity is { } physicalQuantity)
            {
                // Integration counts whose integrated unit group is null add nothing. For example,
                // if count 1 yields a group holding X and Y, the tags (1, X) and (1, Y) are added.
                foreach (int integrationCount in DmsXtranIntegratedTimeDomainExtraction.SupportedIntegrationCount)
                {
                    if (physicalQuantity.GetTimeIntegratedUnitGroup(integrationCount) is { } unitGroup)
                    {
                        foreach (var item in unitGroup.PhysicalQuantities)
                        {
                            // The tag pairs the integration count with the quantity, so the change
                            // handler can write both back to the object.
                            NListBoxItem physicalQuantityListItem =
                                new NListBoxItem()
                                {
                                    Text = item.Name,
                                    Tag = new KeyValuePair<int, PhysicalQuantity>(integrationCount, item)
                                };
                            m_cmbPhysicalQuantity.ListBoxItems.Add(physicalQuantityListItem);
                        }
                    }
                }
            }
        }

        private void OnRectifierChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // The selected item is cast directly to a rectifier before the visible parameters are
            // worked out.
            UpdateRectifierParameter((Rectifier)m_cbxRectifier.SelectedItem);
        }

        private void UpdateRectifierParameter(Rectifier rectifier)
        {
            // Every flag starts false and the label empty, so with no bound object all three time
            // controls and the trigger angle are hidden.
            bool showDecayTime = false;
            bool showResponseTime = false;
            bool showRotationCount = false;
            bool showTriggerAngle = false;
            string parameterLabel = string.Empty;

            var extractionBase = GetObject<DmsXtranTimeDomainExtractionBase>();

            if (extractionBase is not null)
            {
                switch (extractionBase.ExtractionType)
                {
                    case (DmsXtranTimeDomainExtractionType.Waveform):
                        // For waveform extraction, a rectifier compatible with RMS or average
                        // shows the response time. One compatible with peak or peak-peak shows the
                        // decay time. Any other rectifier throws.
                        if (SystemRectifierProvider.TimeDomain.TrueRms.Rms.CompatibleRectifiers.Contains(rectifier) ||
                            SystemRectifierProvider.TimeDomain.TrueAverage.Average.CompatibleRectifiers.Contains(rectifier))
                        {
                            showResponseTime = true;
                            parameterLabel = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Label_TimeDomainExtractionResponseTime;
                        }

                        else if (SystemRectifierProvider.TimeDomain.TruePeak.Peak.CompatibleRectifiers.Contains(rectifier) ||
                        SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak.CompatibleRectifiers.Contains(rectifier))
                        {
                            showDecayTime = true;
                            parameterLabel = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Label_TimeDomainExtractionDecayTime;
                        }
                        else
                        {
                            throw new NotSupportedException();
                        }
                        break;
                    // These four triggered or rotation-based types show only the rotation count.
                    case (DmsXtranTimeDomainExtractionType.MultipleRotationsAverage):
                    case (DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice):
                    case (DmsXtranTimeDomainExtractionType.TriggeredPeakPeak):
                    case (DmsXtranTimeDomainExtractionType.TriggeredPeak):
                        showRotationCount = true;
                        parameterLabel = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Label_TimeDomainExtractionRotationCount;
                        break;
                    // Phase-triggered types show the rotation count and also the trigger phase
                    // angle.
                    case (DmsXtranTimeDomainExtractionType.PhaseTriggeredValue):
                    case (DmsXtranTimeDomainExtractionType.AveragedPhaseTriggeredValue):
                        showRotationCount = true;
                        parameterLabel = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Label_TimeDomainExtractionRotationCount;

                        showTriggerAngle = true;
                        break;
                    // Any other extraction type throws, so a new type needs its own case here.
                    default:
                        throw new NotSupportedException();
                }
            }

            // Show or hide controls
            m_tsbDecayTime.Visible = showDecayTime;
            // The three time controls share one docked panel, and the cases above turn on at most
            // one of them.
            m_tsbResponseTime.Visible = showResponseTime;
            m_txtRotationCount.Visible = showRotationCount;

            // Update labels based on the selected Rectifier
            m_lblTimeParam.Text = parameterLabel;
            m_lblTriggerPhaseAngle.Visible = showTriggerAngle;
            m_pvbTriggerPhaseAngle.Visible = showTriggerAngle;
            m_lblTimeParam.Text = parameterLabel;
        }

        private void OnPhysicalQuantityValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // When the bound object is not an integrated extraction, no value is written.
            var extractionBase = GetObject<DmsXtranIntegratedTimeDomainExtraction>();

            if (extractionBase != null)
            {
                KeyValuePair<int, PhysicalQuantity> pair;

                switch (args.Value)
                {
                    // Only a tag pair is handled; any other value, such as one left after the list
                    // is cleared, is ignored.
                    case (KeyValuePair<int, PhysicalQuantity>):
                        pair = (KeyValuePair<int, PhysicalQuantity>)args.Value;

                        // Choosing the quantity already set writes and pulses nothing.
                        if (extractionBase.IntegratedPhysicalQuantity != pair.Value)
                        {
                            // The count and the quantity are written together so they stay
                            // consistent. Each property is then pulsed so controls bound to it
                            // refresh.
                            extractionBase.IntegrationCount = pair.Key;
                            extractionBase.IntegratedPhysicalQuantity = pair.Value;
                            Binder.Pulse(extractionBase, $"{nameof(extractionBase.IntegrationCount)}");
                            Binder.Pulse(extractionBase, $"{nameof(extractionBase.IntegratedPhysicalQuantity)}");
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private void OnExtractionTypeChanged(IBindable sender, BindableValueChangedArgs args)
        {
            var extractionBase = GetObject<DmsXtranTimeDomainExtraction>();
            if (extractionBase is not null)
            {
                // The rectifier binding is removed before its list is cleared, the list is
                // refilled for the new type, and the binding is restored so it matches against the
                // new items.
                Binder.Unbind(extractionBase, $"{nameof(extractionBase.Rectifier)}", m_cbxRectifier);
                PopulateRectifiers(extractionBase.ExtractionType);
                Binder.Bind(extractionBase, $"{nameof(extractionBase.Rectifier)}", m_cbxRectifier);

                var extractionItem = GetObject<DmsXtranTimeDomainExtractionBase>();

                if (extractionItem is not null)
                {
                    // The visible time parameter is recomputed from the object's current rectifier
                    // and new type, because the rectifier combo's handler may not run when its
                    // binding is restored.
                    UpdateRectifierParameter(extractionItem.Rectifier);
                }
            }
        }
    }
}
