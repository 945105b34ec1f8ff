/*
 * A WinForms parameter pane that edits one frequency domain extraction, taken from the base pane
 * with GetObject. BindParameters titles the group box and fills the combo boxes first, then binds
 * model properties to controls and to non-visual BindingWatchers. Those watchers relay model
 * changes to handlers that show or hide the band and harmonic fields, rebuild the rectifier list,
 * and copy band values into the text and unit boxes. In the other direction, edits to a band value
 * or unit are turned into PhysicalValues and written to the model. Choosing a physical quantity
 * sets both the integration count and the integrated quantity. UnbindParameters reverses the
 * bindings and empties the lists that depend on the extraction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Settings;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    /// <summary>
    /// Parameter pane for a single frequency domain extraction in X-TRAN.
    /// </summary>
    [ToolboxItem(false)]
    public class DmsXtranFrequencyDomainExtractionPane : ParameterBasePane
    {
        /// <summary>
        /// The base of the title. The actual title will be this string followed by the name of the extraction source followed by ')'.
        /// </summary>
        private readonly string m_extractionBaseTitle;

        private System.ComponentModel.IContainer components;
        private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_edbState;
        private System.Windows.Forms.TableLayoutPanel m_tlpFrequencyDomainExtraction;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxRectifier;
        private System.Windows.Forms.Label m_lblOutputState;
        private System.Windows.Forms.Label m_lblBandStop;
        private System.Windows.Forms.Label m_lblBandStart;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.Label m_lblRectifier;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
        private System.Windows.Forms.Label m_lblHarmonicNumber;
        private Nevron.UI.WinForm.Controls.NGroupBox m_gbxFrequencyDomainExtraction;
        private System.Windows.Forms.TableLayoutPanel m_tlpMainLayout;
        /// <summary>
        /// Watcher bound to the model's ExtractionType; each change it reports goes to
        /// OnExtractionTypeChanged, which drives field visibility and the rectifier list.
        /// </summary>
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_bwExtractionType;
        private Nevron.UI.WinForm.Controls.NGroupBox m_grpDataEntity;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxPhysicalQuantity;
        private System.Windows.Forms.Label m_lblPhysicalQuantity;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbHarmonicNumber;
        private System.Windows.Forms.TableLayoutPanel m_tlpOutputLayout;
        /// <summary>
        /// The outputs list is bound and unbound separately through its own Bind and Unbind calls,
        /// not through Binder.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsOutputsList m_outlistOutputs;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxExtractionType;
        private System.Windows.Forms.Label m_lblExtractionType;
        /// <summary>
        /// Band start and stop each use a numeric box typed Single plus a unit combo. The value box
        /// and the unit combo both raise the same UI handler, so changing either one rebuilds the
        /// whole PhysicalValue.
        /// </summary>
        private ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox m_bandStartValue;
        private ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox m_bandStopValue;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_bandStartUnit;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_bandStopUnit;
        /// <summary>
        /// Watchers for BandStart and BandStop; they push model changes into the value and unit
        /// boxes through the FromModel handlers.
        /// </summary>
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_bwBandStart;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_bwBandStop;

        /// <summary>
        /// Initializes a new instance of DmsXtranFrequencyDomainExtractionPane.
        /// </summary>
        public DmsXtranFrequencyDomainExtractionPane()
        {
          InitializeComponent();
          // Set after InitializeComponent because the designer code resets PhysicalQuantity to
          // null.
          m_pvbHarmonicNumber.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.TrackedFrequency;
          // Captures the designer title once, before any binding. BindParameters can then append
          // the parent name on every bind without stacking suffixes from earlier binds.
          m_extractionBaseTitle = m_gbxFrequencyDomainExtraction.Text;
        }

        /// <summary>
        /// Override this method in your subclass where you will bind yourself and your controls to the data model.
        /// For complex bindings consider using the Binder class.
        /// </summary>
        protected override void BindParameters()
        {
          DmsXtranFrequencyDomainExtraction extraction = GetObject<DmsXtranFrequencyDomainExtraction>();

          // For example, a base title of "Frequency domain extraction" with a parent named "Ch1"
          // gives "Frequency domain extraction (Ch1)".
          m_gbxFrequencyDomainExtraction.Text = m_extractionBaseTitle + @" (" + extraction.ExtractionParent.Name + @")";

          // Populate comboboxes
          PopulateBandUnits();
          // The combos are filled before the base bind and the explicit Bind calls, so their items
          // already exist when bound values are selected in them.
          PopulateRectifiers(extraction.ExtractionType);
          PopulateCbxPhysicalQuantity(extraction);
          PopulateExtractionTypes(extraction);

          base.BindParameters();

          // Do actual bindings
          Binder.Bind(extraction, "Rectifier", m_cbxRectifier);
          // From here on, changes to ExtractionType, BandStart and BandStop reach the watcher
          // handlers instead of being bound directly to controls.
          Binder.Bind(extraction, "ExtractionType", m_bwExtractionType, true);
          Binder.Bind(extraction, "BandStart", m_bwBandStart, true);
          Binder.Bind(extraction, "BandStop", m_bwBandStop, true);

          // The tag of each item is a pair of integration count and quantity. This assigns the
          // first tag whose quantity equals the model's IntegratedPhysicalQuantity. FirstOrDefault
          // gives null when no tag matches.
          m_cbxPhysicalQuantity.SelectedItem = m_cbxPhysicalQuantity.ListBoxItems.Cast<NListBoxItem>()
            .Select(i => i.Tag)
            .FirstOrDefault(t => t is KeyValuePair<int, PhysicalQuantity> && ((KeyValuePair<int, PhysicalQuantity>)t).Value.Equals(extraction.IntegratedPhysicalQuantity));

          m_outlistOutputs.Bind(extraction);
        }

        /// <summary>
        /// Override this method in your subclass where you will unbind yourself and your controls from the POSTEC model.
        /// </summary>
        protected override void UnbindParameters()
        {
          // Releases every binding set up in BindParameters.
          var extraction = GetObject<DmsXtranFrequencyDomainExtraction>();

          Binder.Unbind(extraction, "ExtractionType", m_bwExtractionType);
          m_outlistOutputs.Unbind(extraction);

          base.UnbindParameters();

          Binder.Unbind(extraction, "Rectifier", m_cbxRectifier);
          Binder.Unbind(extraction, "BandStart", m_bwBandStart);
          Binder.Unbind(extraction, "BandStop", m_bwBandStop);

          // Passing null makes both Populate methods only clear their combo, so no stale
          // rectifiers or extraction types survive into the next bind.
          PopulateRectifiers(null);
          PopulateExtractionTypes(null);

          m_cbxPhysicalQuantity.ListBoxItems.Clear();
        }

        /// <summary>
        /// Override this to register all the controls in the form to different binder services.
        /// </summary>
        protected override void RegisterControls()
        {
          // Registers the controls with ControlsManager by property name, all for the
          // SystemOperator role. Only Rectifier and IntegratedPhysicalQuantity are registered as
          // ReadWrite; the others use BindingType.None.
          Type type = typeof(DmsXtranFrequencyDomainExtraction);
          ControlsManager.RegisterControl(m_txtName, "Name", type,
            Common.ControlsManagement.BindingType.None,
            Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);

          // Unlike the other registrations, the state box also passes a default role value as a
          // fourth argument.
          ControlsManager.RegisterControl(m_edbState, "Enabled", type,
            Common.ControlsManagement.BindingType.None,
            Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.SystemOperator,
            default(Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole));

          ControlsManager.RegisterControl(m_cbxExtractionType, "ExtractionType", type,
            Common.ControlsManagement.BindingType.None,
            Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);

          ControlsManager.RegisterControl(m_cbxRectifier, "Rectifier", type,
            Common.ControlsManagement.BindingType.ReadWrite,
            Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);

          ControlsManager.RegisterControl(m_pvbHarmonicNumber, "HarmonicNumber", type,
            Common.ControlsManagement.BindingType.None,
            Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);

          ControlsManager.RegisterControl(m_cbxPhysicalQuantity, "IntegratedPhysicalQuantity", type,
            Common.ControlsManagement.BindingType.ReadWrite,
            Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
        }

        /// <summary>
        /// Populates the ext. types. Extraction type depends on module type.
        /// </summary>
        /// <param name="extraction">The extraction.</param>
        private void PopulateExtractionTypes(DmsXtranFrequencyDomainExtraction extraction)
        {
          // The list stays empty when the extraction, its processing block or its module is null.
          m_cbxExtractionType.ListBoxItems.Clear();

          if (extraction != null && extraction.ProcessingBlock != null && extraction.ProcessingBlock.Module != null)
          {
            DmsXtranFrequencyDomainExtractionType[] exctractionTypes;
            // An Xstat module gets the Xstat set; any other module type gets the Xtran set.
            if (extraction.ProcessingBlock.Module is DmsXstatModule)
            {
              exctractionTypes = DmsXtranFrequencyDomainExtraction.XstatSupportedRectifiers;
            }
            else
            {
              exctractionTypes = DmsXtranFrequencyDomainExtraction.XtranSupportedRectifiers;
            }

            // Each item shows the localized name and carries the enum value as its tag.
            foreach (var ext in exctractionTypes)
            {
              NListBoxItem item = new NListBoxItem
              {
                Text = ext.ToLocalizedString(),
                Tag = ext
              };

              m_cbxExtractionType.ListBoxItems.Add(item);
            }
          }
        }

        /// <summary>
        /// Populates the rectifiers.
        /// </summary>
        /// <param name="extractionType">Type of the extraction.</param>
        private void PopulateRectifiers(DmsXtranFrequencyDomainExtractionType? extractionType)
        {
          // A null extraction type leaves the list empty.
          m_cbxRectifier.ListBoxItems.Clear();

          if (extractionType != null)
          {
            // The choices are whatever GetCompatibleRectifiers yields for the type, so the list
            // has to be rebuilt whenever the type changes.
            Rectifier[] rectifiers = extractionType.Value.GetCompatibleRectifiers().ToArray();

            foreach (Rectifier rectifier in rectifiers)
            {
              NListBoxItem item = new NListBoxItem
              {
                Text = rectifier.Name,
                Tag = rectifier
              };
              m_cbxRectifier.ListBoxItems.Add(item);
            }
          }
        }

        /// <summary>
        /// Populates the band units.
        /// </summary>
        private void PopulateBandUnits()
        {
          // Both unit combos are cleared first, so repeated binds do not accumulate units.
          m_bandStartUnit.ListBoxItems.Clear();
          m_bandStopUnit.ListBoxItems.Clear();

          // Both combos receive the same list: the preferred Frequency units followed by the
          // preferred TrackedFrequency units. Concat keeps that order and any duplicates; for
          // example, two Frequency units and one TrackedFrequency unit give three entries in each
          // combo.
          LantariaPhysicalQuantityPreferencesSettings.Instance.SelectedPreferencesSet[SystemUnitsProvider.PhysicalQuantities.Frequency].PreferredUnits.Concat(LantariaPhysicalQuantityPreferencesSettings.Instance.SelectedPreferencesSet[SystemUnitsProvider.PhysicalQuantities.TrackedFrequency].PreferredUnits)
            .ForEach(u =>
            {
              m_bandStartUnit.ListBoxItems.Add(new NListBoxItem { Text = u.Symbol, Tag = u });
              m_bandStopUnit.ListBoxItems.Add(new NListBoxItem { Text = u.Symbol, Tag = u });
            });
        }

        /// <summary>
        /// Populates the physical quantity.
        /// </summary>
        /// <param name="extraction"></param>
        private void PopulateCbxPhysicalQuantity(DmsXtranFrequencyDomainExtraction extraction)
        {
          // Items are added only when a processing block exists and the parent has a physical
          // quantity.
          m_cbxPhysicalQuantity.ListBoxItems.Clear();

          if (extraction != null && extraction.ProcessingBlock != null)
          {
            PhysicalQuantity extractionParentPhysicalQuantity = extraction.ExtractionParent.PhysicalQuantity;
            if (extractionParentPhysicalQuantity != null)
            {
              // Create all supported integrated output
              foreach (int supportedIntegration in DmsXtranFrequencyDomainExtraction.SupportedIntegrationCount)
              {
                // Unit groups are looked up for each supported integration count, and a count with
                // no group (null) is skipped.
                UnitsGroup integratedUnits = extractionParentPhysicalQuantity.GetTimeIntegratedUnitGroup(supportedIntegration);

                if (integratedUnits != null)
                {
                  foreach (PhysicalQuantity physicalQuantity in integratedUnits.PhysicalQuantities)
                  {
                    // The tag keeps the integration count with the quantity, so
                    // OnPhysicalQuantityChanged can recover both from a single selection.
                    NListBoxItem item = new NListBoxItem
                    {
                      Text = physicalQuantity.Name,
                      Tag = new KeyValuePair<int, PhysicalQuantity>(supportedIntegration, physicalQuantity)
                    };
                    m_cbxPhysicalQuantity.ListBoxItems.Add(item);
                  }

                }
              }
            }
          }
        }

        /// <summary>
        /// Called when [extraction type changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="BindableValueChangedArgs" /> instance containing the event data.</param>
        private void OnExtractionTypeChanged(IBindable sender, BindableValueChangedArgs args)
        {

          // Both flags start false, so a null extraction or any other extraction type hides the
          // band fields and the harmonic number.
          bool bBandmostSettings = false;
          bool bIsFrequencyDomain = false;
          DmsXtranFrequencyDomainExtraction extraction = GetObject<DmsXtranFrequencyDomainExtraction>();

          if (extraction != null)
          {

            // BandEnergy and BandPeak show the band start and stop fields. Harmonics and
            // SubHarmonics show the harmonic number instead.
            switch (extraction.ExtractionType)
            {
              case DmsXtranFrequencyDomainExtractionType.BandEnergy:
              case DmsXtranFrequencyDomainExtractionType.BandPeak:
                bBandmostSettings = true;
                break;
              case DmsXtranFrequencyDomainExtractionType.Harmonics:
              case DmsXtranFrequencyDomainExtractionType.SubHarmonics:
                bIsFrequencyDomain = true;
                break;
            }
          }

          // Band start stop
          m_lblBandStart.Visible
            = m_lblBandStop.Visible
            = m_bandStartUnit.Visible
            = m_bandStartValue.Visible
            = m_bandStopUnit.Visible
            = m_bandStopValue.Visible = bBandmostSettings;

          // harmonic number
          m_lblHarmonicNumber.Visible = m_pvbHarmonicNumber.Visible = bIsFrequencyDomain;

          // Rectifiers depend on ExtractionType
          extraction = GetObject<DmsXtranFrequencyDomainExtraction>();
          // The rectifier binding is removed, the list is repopulated for the new type, and the
          // binding is restored. This way the combo selects the model's rectifier among the newly
          // compatible items.
          if (extraction != null)
          {
            // Unbind
            Binder.Unbind(extraction, "Rectifier", m_cbxRectifier);

            // Rebuild
            PopulateRectifiers(extraction.ExtractionType);

            // ReBind
            Binder.Bind(extraction, "Rectifier", m_cbxRectifier);
          }
        }

        /// <summary>
        /// Called when [band start changed from UI].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnBandStartChangedFromUi(object sender, EventArgs e)
        {
          // Text that does not parse as a float, including empty text, leaves the model unchanged.
          if (float.TryParse(m_bandStartValue.Text, out var bandstartValue))
          {
            // The unit combo's selection is cast to Unit; if it is null, nothing is written.
            var unit = (Unit)m_bandStartUnit.SelectedItem;
            if (unit != null)
            {
              var extraction = GetObject<DmsXtranFrequencyDomainExtraction>();

              // For example, text "12.5" with kHz selected gives PhysicalValue(12.5, kHz, true).
              PhysicalValue startValue = new PhysicalValue(bandstartValue, unit, true);
              // The value is assigned only when it differs, so a value that already matches the
              // model, such as one just written by OnBandStartChangedFromModel, is not set again.
              if (extraction.BandStart == null || !extraction.BandStart.Equals(startValue))
              {
                extraction.BandStart = startValue;
              }
            }
          }
        }

        /// <summary>
        /// Called when [band start changed from model].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="BindableValueChangedArgs" /> instance containing the event data.</param>
        private void OnBandStartChangedFromModel(IBindable sender, BindableValueChangedArgs args)
        {
          // Shows the model's band start value and selects the unit item whose tag matches its
          // unit.
          var extraction = GetObject<DmsXtranFrequencyDomainExtraction>();
          if (extraction?.BandStart != null)
          {
            m_bandStartValue.Text = extraction.BandStart.Value.ToString();
            m_bandStartUnit.SelectedItem = m_bandStartUnit.ListBoxItems.GetItemByTagValue(extraction.BandStart.Unit);
          }
          else
          {
            // Default value when being set to null or empty (can occur on DMS3)
            m_bandStartValue.Text = "";
            // With no band start, the box is cleared and the first unit is selected. This relies
            // on PopulateBandUnits having added at least one unit.
            m_bandStartUnit.SelectedItem = m_bandStartUnit.ListBoxItems[0];
          }
        }

        /// <summary>
        /// Called when [band stop changed from UI].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnBandStopChangedFromUi(object sender, EventArgs e)
        {
          // Same parsing and unit rules as the band start handler, applied to the stop controls.
          if (float.TryParse(m_bandStopValue.Text, out var bandStopValue))
          {
            var unit = (Unit)m_bandStopUnit.SelectedItem;
            if (unit != null)
            {
              var extraction = GetObject<DmsXtranFrequencyDomainExtraction>();

              PhysicalValue stopValue = new PhysicalValue(bandStopValue, unit, true);
              // As for band start, only a differing value is written back to the model.
              if (extraction.BandStop == null || !extraction.BandStop.Equals(stopValue))
              {
                extraction.BandStop = stopValue;
              }
            }
          }
        }

        /// <summary>
        /// Called when [band stop changed from model].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="BindableValueChangedArgs" /> instance containing the event data.</param>
        private void OnBandStopChangedFromModel(IBindable sender, BindableValueChangedArgs args)
        {
          // Mirrors OnBandStartChangedFromModel for the stop value and unit.
          var extraction = GetObject<DmsXtranFrequencyDomainExtraction>();
          if (extraction?.BandStop != null)
          {
            m_bandStopValue.Text = extraction.BandStop.Value.ToString();
            m_bandStopUnit.SelectedItem = m_bandStopUnit.ListBoxItems.GetItemByTagValue(extraction.BandStop.Unit);
          }
          else
          {
            // Default value when being set to null or empty (can occur on DMS3)
            m_bandStopValue.Text = string.Empty;
            // This relies on at least one unit being present, just as for band start.
            m_bandStopUnit.SelectedItem = m_bandStopUnit.ListBoxItems[0];
          }
        }

        /// <summary>
        /// Used to take in account physical quantity changed by the user in order to set the integration coun, and fire events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnPhysicalQuantityChanged(IBindable sender, BindableValueChangedArgs args)
        {
          // Ignores any value that is not a count and quantity pair, such as a null selection.
          var extraction = GetObject<DmsXtranFrequencyDomainExtraction>();
          if (extraction != null && args.Value is KeyValuePair<int, PhysicalQuantity>)
          {
            KeyValuePair<int, PhysicalQuantity> pair = (KeyValuePair<int, PhysicalQuantity>)args.Value;
            // Nothing changes when the chosen quantity already equals the model's.
            if (extraction.IntegratedPhysicalQuantity != pair.Value)
            {
              // The count is written before the quantity, and both properties are then pulsed, so
              // bindings watching either one refresh.
              extraction.IntegrationCount = pair.Key;
              extraction.IntegratedPhysicalQuantity = pair.Value;
              // notificate binders
              Binder.Pulse(extraction, "IntegratedPhysicalQuantity");
              Binder.Pulse(extraction, "IntegrationCount");
            }
          }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
          // Designer components are disposed only on an explicit dispose, not from a finalizer
          // path.
          if (disposing && components != null)
          {
            components.Dispose();
          }
          base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
          this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
          this.m_cbxRectifier = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
          this.m_gbxFrequencyDomainExtraction = new Nevron.UI.WinForm.Controls.NGroupBox();
          this.m_tlpFrequencyDomainExtraction = new System.Windows.Forms.TableLayoutPanel();
          this.m_bandStartUnit = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
          this.m_lblExtractionType = new System.Windows.Forms.Label();
          this.m_cbxExtractionType = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
          this.m_pvbHarmonicNumber = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
          this.m_lblPhysicalQuantity = new System.Windows.Forms.Label();
          this.m_lblOutputState = new System.Windows.Forms.Label();
          this.m_lblBandStop = new System.Windows.Forms.Label();
          this.m_lblBandStart = new System.Windows.Forms.Label();
          this.m_lblName = new System.Windows.Forms.Label();
          this.m_lblRectifier = new System.Windows.Forms.Label();
          this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
          this.m_lblHarmonicNumber = new System.Windows.Forms.Label();
          this.m_bandStartValue = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
          this.m_bandStopValue = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
          this.m_cbxPhysicalQuantity = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
          this.m_bandStopUnit = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
          this.m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
          this.m_grpDataEntity = new Nevron.UI.WinForm.Controls.NGroupBox();
          this.m_tlpOutputLayout = new System.Windows.Forms.TableLayoutPanel();
          this.m_outlistOutputs = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsOutputsList();
          this.m_bwExtractionType = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
          this.m_bwBandStart = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
          this.m_bwBandStop = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
          this.m_gbxFrequencyDomainExtraction.SuspendLayout();
          this.m_tlpFrequencyDomainExtraction.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.m_pvbHarmonicNumber.Properties)).BeginInit();
          this.m_tlpMainLayout.SuspendLayout();
          this.m_grpDataEntity.SuspendLayout();
          this.m_tlpOutputLayout.SuspendLayout();
          this.SuspendLayout();
          // 
          // m_edbState
          // 
          this.m_tlpFrequencyDomainExtraction.SetColumnSpan(this.m_edbState, 2);
          this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_edbState.Location = new System.Drawing.Point(403, 3);
          this.m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
          this.m_edbState.Name = "m_edbState";
          this.m_edbState.Size = new System.Drawing.Size(180, 21);
          this.m_edbState.TabIndex = 22;
          this.m_edbState.Value = false;
          // 
          // m_cbxRectifier
          // 
          this.m_tlpFrequencyDomainExtraction.SetColumnSpan(this.m_cbxRectifier, 2);
          this.m_cbxRectifier.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_cbxRectifier.DropDownWidth = 0;
          this.m_cbxRectifier.Editable = false;
          this.m_cbxRectifier.FieldReadOnly = false;
          this.m_cbxRectifier.ImageList = null;
          this.m_cbxRectifier.Location = new System.Drawing.Point(403, 28);
          this.m_cbxRectifier.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
          this.m_cbxRectifier.Name = "m_cbxRectifier";
          this.m_cbxRectifier.SelectedIndex = -1;
          this.m_cbxRectifier.SelectedItem = null;
          this.m_cbxRectifier.SelectedValue = null;
          this.m_cbxRectifier.Size = new System.Drawing.Size(180, 21);
          this.m_cbxRectifier.Sorted = true;
          this.m_cbxRectifier.TabIndex = 7;
          this.m_cbxRectifier.UseAutoDropDownWidth = true;
          this.m_cbxRectifier.UseAutoFill = true;
          // 
          // m_gbxFrequencyDomainExtraction
          // 
          this.m_gbxFrequencyDomainExtraction.Controls.Add(this.m_tlpFrequencyDomainExtraction);
          this.m_gbxFrequencyDomainExtraction.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_gbxFrequencyDomainExtraction.Location = new System.Drawing.Point(13, 13);
          this.m_gbxFrequencyDomainExtraction.Name = "m_gbxFrequencyDomainExtraction";
          this.m_gbxFrequencyDomainExtraction.Size = new System.Drawing.Size(592, 124);
          this.m_gbxFrequencyDomainExtraction.TabIndex = 1;
          this.m_gbxFrequencyDomainExtraction.TabStop = false;
          this.m_gbxFrequencyDomainExtraction.Text = "Frequency domain extraction";
          // 
          // m_tlpFrequencyDomainExtraction
          // 
          this.m_tlpFrequencyDomainExtraction.ColumnCount = 7;
          this.m_tlpFrequencyDomainExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
          this.m_tlpFrequencyDomainExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23F));
          this.m_tlpFrequencyDomainExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27F));
          this.m_tlpFrequencyDomainExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
          this.m_tlpFrequencyDomainExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
          this.m_tlpFrequencyDomainExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23F));
          this.m_tlpFrequencyDomainExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27F));
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_bandStartUnit, 2, 2);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_lblExtractionType, 0, 1);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_cbxExtractionType, 1, 1);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_pvbHarmonicNumber, 5, 3);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_lblPhysicalQuantity, 0, 3);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_edbState, 5, 0);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_cbxRectifier, 5, 1);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_lblOutputState, 4, 0);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_lblBandStop, 4, 2);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_lblBandStart, 0, 2);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_lblName, 0, 0);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_lblRectifier, 4, 1);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_txtName, 1, 0);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_lblHarmonicNumber, 4, 3);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_bandStartValue, 1, 2);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_bandStopValue, 5, 2);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_cbxPhysicalQuantity, 1, 3);
          this.m_tlpFrequencyDomainExtraction.Controls.Add(this.m_bandStopUnit, 6, 2);
          this.m_tlpFrequencyDomainExtraction.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_tlpFrequencyDomainExtraction.Location = new System.Drawing.Point(3, 16);
          this.m_tlpFrequencyDomainExtraction.Name = "m_tlpFrequencyDomainExtraction";
          this.m_tlpFrequencyDomainExtraction.RowCount = 5;
          this.m_tlpFrequencyDomainExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this.m_tlpFrequencyDomainExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this.m_tlpFrequencyDomainExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this.m_tlpFrequencyDomainExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this.m_tlpFrequencyDomainExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.m_tlpFrequencyDomainExtraction.Size = new System.Drawing.Size(586, 105);
          this.m_tlpFrequencyDomainExtraction.TabIndex = 1;
          // 
          // m_bandStartUnit
          // 
          this.m_bandStartUnit.AutoSize = true;
          this.m_bandStartUnit.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_bandStartUnit.DropDownWidth = 0;
          this.m_bandStartUnit.Editable = false;
          this.m_bandStartUnit.FieldReadOnly = false;
          this.m_bandStartUnit.ImageList = null;
          this.m_bandStartUnit.Location = new System.Drawing.Point(183, 53);
          this.m_bandStartUnit.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
          this.m_bandStartUnit.Name = "m_bandStartUnit";
          this.m_bandStartUnit.SelectedIndex = -1;
          this.m_bandStartUnit.SelectedItem = null;
          this.m_bandStartUnit.SelectedValue = null;
          this.m_bandStartUnit.Size = new System.Drawing.Size(94, 20);
          this.m_bandStartUnit.Sorted = false;
          this.m_bandStartUnit.TabIndex = 31;
          this.m_bandStartUnit.UseAutoDropDownWidth = true;
          this.m_bandStartUnit.UseAutoFill = true;
          this.m_bandStartUnit.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnBandStartChangedFromUi);
          // 
          // m_lblExtractionType
          // 
          this.m_lblExtractionType.AutoSize = true;
          this.m_lblExtractionType.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_lblExtractionType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
          this.m_lblExtractionType.Location = new System.Drawing.Point(3, 25);
          this.m_lblExtractionType.Name = "m_lblExtractionType";
          this.m_lblExtractionType.Size = new System.Drawing.Size(91, 25);
          this.m_lblExtractionType.TabIndex = 29;
          this.m_lblExtractionType.Text = "Extraction type:";
          this.m_lblExtractionType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // m_cbxExtractionType
          // 
          this.m_tlpFrequencyDomainExtraction.SetColumnSpan(this.m_cbxExtractionType, 2);
          this.m_cbxExtractionType.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_cbxExtractionType.DropDownWidth = 0;
          this.m_cbxExtractionType.Editable = false;
          this.m_cbxExtractionType.FieldReadOnly = false;
          this.m_cbxExtractionType.ImageList = null;
          this.m_cbxExtractionType.Location = new System.Drawing.Point(99, 28);
          this.m_cbxExtractionType.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
          this.m_cbxExtractionType.Name = "m_cbxExtractionType";
          this.m_cbxExtractionType.SelectedIndex = -1;
          this.m_cbxExtractionType.SelectedItem = null;
          this.m_cbxExtractionType.SelectedValue = null;
          this.m_cbxExtractionType.Size = new System.Drawing.Size(178, 21);
          this.m_cbxExtractionType.Sorted = false;
          this.m_cbxExtractionType.TabIndex = 28;
          this.m_cbxExtractionType.UseAutoDropDownWidth = true;
          this.m_cbxExtractionType.UseAutoFill = true;
          // 
          // m_pvbHarmonicNumber
          // 
          this.m_pvbHarmonicNumber.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
          this.m_tlpFrequencyDomainExtraction.SetColumnSpan(this.m_pvbHarmonicNumber, 2);
          this.m_pvbHarmonicNumber.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_pvbHarmonicNumber.HideAngleConventionPart = false;
          this.m_pvbHarmonicNumber.Location = new System.Drawing.Point(403, 77);
          this.m_pvbHarmonicNumber.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
          this.m_pvbHarmonicNumber.Name = "m_pvbHarmonicNumber";
          this.m_pvbHarmonicNumber.PhysicalQuantity = null;
          this.m_pvbHarmonicNumber.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
          this.m_pvbHarmonicNumber.Size = new System.Drawing.Size(180, 20);
          this.m_pvbHarmonicNumber.TabIndex = 27;
          this.m_pvbHarmonicNumber.TabStop = false;
          this.m_pvbHarmonicNumber.UseDefaultLookAndFeel = false;
          // 
          // m_lblPhysicalQuantity
          // 
          this.m_lblPhysicalQuantity.AutoSize = true;
          this.m_lblPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_lblPhysicalQuantity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
          this.m_lblPhysicalQuantity.Location = new System.Drawing.Point(3, 74);
          this.m_lblPhysicalQuantity.Name = "m_lblPhysicalQuantity";
          this.m_lblPhysicalQuantity.Size = new System.Drawing.Size(91, 25);
          this.m_lblPhysicalQuantity.TabIndex = 26;
          this.m_lblPhysicalQuantity.Text = "Physical quantity:";
          this.m_lblPhysicalQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // m_lblOutputState
          // 
          this.m_lblOutputState.AutoSize = true;
          this.m_lblOutputState.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_lblOutputState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
          this.m_lblOutputState.Location = new System.Drawing.Point(303, 0);
          this.m_lblOutputState.Name = "m_lblOutputState";
          this.m_lblOutputState.Size = new System.Drawing.Size(95, 25);
          this.m_lblOutputState.TabIndex = 14;
          this.m_lblOutputState.Text = "State:";
          this.m_lblOutputState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // m_lblBandStop
          // 
          this.m_lblBandStop.AutoSize = true;
          this.m_lblBandStop.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_lblBandStop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
          this.m_lblBandStop.Location = new System.Drawing.Point(303, 50);
          this.m_lblBandStop.Name = "m_lblBandStop";
          this.m_lblBandStop.Size = new System.Drawing.Size(95, 24);
          this.m_lblBandStop.TabIndex = 11;
          this.m_lblBandStop.Text = "Band stop:";
          this.m_lblBandStop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // m_lblBandStart
          // 
          this.m_lblBandStart.AutoSize = true;
          this.m_lblBandStart.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_lblBandStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
          this.m_lblBandStart.Location = new System.Drawing.Point(3, 50);
          this.m_lblBandStart.Name = "m_lblBandStart";
          this.m_lblBandStart.Size = new System.Drawing.Size(91, 24);
          this.m_lblBandStart.TabIndex = 8;
          this.m_lblBandStart.Text = "Band start:";
          this.m_lblBandStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // m_lblName
          // 
          this.m_lblName.AutoSize = true;
          this.m_lblName.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
          this.m_lblName.Location = new System.Drawing.Point(3, 0);
          this.m_lblName.Name = "m_lblName";
          this.m_lblName.Size = new System.Drawing.Size(91, 25);
          this.m_lblName.TabIndex = 0;
          this.m_lblName.Text = "Name:";
          this.m_lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // m_lblRectifier
          // 
          this.m_lblRectifier.AutoSize = true;
          this.m_lblRectifier.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_lblRectifier.ImeMode = System.Windows.Forms.ImeMode.NoControl;
          this.m_lblRectifier.Location = new System.Drawing.Point(303, 25);
          this.m_lblRectifier.Name = "m_lblRectifier";
          this.m_lblRectifier.Size = new System.Drawing.Size(95, 25);
          this.m_lblRectifier.TabIndex = 6;
          this.m_lblRectifier.Text = "Rectifier:";
          this.m_lblRectifier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // m_txtName
          // 
          this.m_tlpFrequencyDomainExtraction.SetColumnSpan(this.m_txtName, 2);
          this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_txtName.Enabled = true;
          this.m_txtName.FieldReadOnly = false;
          this.m_txtName.InformationMessage = "";
          this.m_txtName.IsForwardNavigation = false;
          this.m_txtName.Location = new System.Drawing.Point(99, 3);
          this.m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
          this.m_txtName.Name = "m_txtName";
          this.m_txtName.NavigationName = null;
          this.m_txtName.ReadOnly = false;
          this.m_txtName.ShowNavigation = false;
          this.m_txtName.Size = new System.Drawing.Size(178, 21);
          this.m_txtName.TabIndex = 1;
          this.m_txtName.UseDefaultLookAndFeel = true;
          this.m_txtName.UseSystemPasswordChar = false;
          // 
          // m_lblHarmonicNumber
          // 
          this.m_lblHarmonicNumber.AutoSize = true;
          this.m_lblHarmonicNumber.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_lblHarmonicNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
          this.m_lblHarmonicNumber.Location = new System.Drawing.Point(303, 74);
          this.m_lblHarmonicNumber.Name = "m_lblHarmonicNumber";
          this.m_lblHarmonicNumber.Size = new System.Drawing.Size(95, 25);
          this.m_lblHarmonicNumber.TabIndex = 16;
          this.m_lblHarmonicNumber.Text = "Harmonic number:";
          this.m_lblHarmonicNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // m_bandStartValue
          // 
          this.m_bandStartValue.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
          this.m_bandStartValue.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_bandStartValue.Enabled = true;
          this.m_bandStartValue.FieldReadOnly = false;
          this.m_bandStartValue.InformationMessage = "";
          this.m_bandStartValue.IsForwardNavigation = false;
          this.m_bandStartValue.Location = new System.Drawing.Point(99, 53);
          this.m_bandStartValue.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
          this.m_bandStartValue.Max = 2147483647D;
          this.m_bandStartValue.Min = -2147483648D;
          this.m_bandStartValue.Name = "m_bandStartValue";
          this.m_bandStartValue.NavigationName = null;
          this.m_bandStartValue.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Single;
          this.m_bandStartValue.ReadOnly = false;
          this.m_bandStartValue.ShowNavigation = false;
          this.m_bandStartValue.Size = new System.Drawing.Size(79, 20);
          this.m_bandStartValue.TabIndex = 30;
          this.m_bandStartValue.UseDefaultLookAndFeel = false;
          this.m_bandStartValue.UseSystemPasswordChar = false;
          this.m_bandStartValue.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnBandStartChangedFromUi);
          // 
          // m_bandStopValue
          // 
          this.m_bandStopValue.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.AllInScientificNotation;
          this.m_bandStopValue.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_bandStopValue.Enabled = true;
          this.m_bandStopValue.FieldReadOnly = false;
          this.m_bandStopValue.InformationMessage = "";
          this.m_bandStopValue.IsForwardNavigation = false;
          this.m_bandStopValue.Location = new System.Drawing.Point(403, 53);
          this.m_bandStopValue.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
          this.m_bandStopValue.Max = 2147483647D;
          this.m_bandStopValue.Min = -2147483648D;
          this.m_bandStopValue.Name = "m_bandStopValue";
          this.m_bandStopValue.NavigationName = null;
          this.m_bandStopValue.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Single;
          this.m_bandStopValue.ReadOnly = false;
          this.m_bandStopValue.ShowNavigation = false;
          this.m_bandStopValue.Size = new System.Drawing.Size(79, 20);
          this.m_bandStopValue.TabIndex = 30;
          this.m_bandStopValue.UseDefaultLookAndFeel = true;
          this.m_bandStopValue.UseSystemPasswordChar = false;
          this.m_bandStopValue.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnBandStopChangedFromUi);
          // 
          // m_cbxPhysicalQuantity
          // 
          this.m_tlpFrequencyDomainExtraction.SetColumnSpan(this.m_cbxPhysicalQuantity, 2);
          this.m_cbxPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_cbxPhysicalQuantity.DropDownWidth = 0;
          this.m_cbxPhysicalQuantity.Editable = false;
          this.m_cbxPhysicalQuantity.FieldReadOnly = false;
          this.m_cbxPhysicalQuantity.ImageList = null;
          this.m_cbxPhysicalQuantity.Location = new System.Drawing.Point(99, 77);
          this.m_cbxPhysicalQuantity.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
          this.m_cbxPhysicalQuantity.Name = "m_cbxPhysicalQuantity";
          this.m_cbxPhysicalQuantity.SelectedIndex = -1;
          this.m_cbxPhysicalQuantity.SelectedItem = null;
          this.m_cbxPhysicalQuantity.SelectedValue = null;
          this.m_cbxPhysicalQuantity.Size = new System.Drawing.Size(178, 21);
          this.m_cbxPhysicalQuantity.Sorted = true;
          this.m_cbxPhysicalQuantity.TabIndex = 25;
          this.m_cbxPhysicalQuantity.UseAutoDropDownWidth = true;
          this.m_cbxPhysicalQuantity.UseAutoFill = true;
          this.m_cbxPhysicalQuantity.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnPhysicalQuantityChanged);
          // 
          // m_bandStopUnit
          // 
          this.m_bandStopUnit.AutoSize = true;
          this.m_bandStopUnit.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_bandStopUnit.DropDownWidth = 0;
          this.m_bandStopUnit.Editable = false;
          this.m_bandStopUnit.FieldReadOnly = false;
          this.m_bandStopUnit.ImageList = null;
          this.m_bandStopUnit.Location = new System.Drawing.Point(487, 53);
          this.m_bandStopUnit.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
          this.m_bandStopUnit.Name = "m_bandStopUnit";
          this.m_bandStopUnit.SelectedIndex = -1;
          this.m_bandStopUnit.SelectedItem = null;
          this.m_bandStopUnit.SelectedValue = null;
          this.m_bandStopUnit.Size = new System.Drawing.Size(96, 20);
          this.m_bandStopUnit.Sorted = false;
          this.m_bandStopUnit.TabIndex = 32;
          this.m_bandStopUnit.UseAutoDropDownWidth = true;
          this.m_bandStopUnit.UseAutoFill = true;
          this.m_bandStopUnit.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnBandStopChangedFromUi);
          // 
          // m_tlpMainLayout
          // 
          this.m_tlpMainLayout.ColumnCount = 1;
          this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.m_tlpMainLayout.Controls.Add(this.m_grpDataEntity, 0, 1);
          this.m_tlpMainLayout.Controls.Add(this.m_gbxFrequencyDomainExtraction, 0, 0);
          this.m_tlpMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_tlpMainLayout.Location = new System.Drawing.Point(0, 0);
          this.m_tlpMainLayout.Name = "m_tlpMainLayout";
          this.m_tlpMainLayout.Padding = new System.Windows.Forms.Padding(10);
          this.m_tlpMainLayout.RowCount = 2;
          this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.m_tlpMainLayout.Size = new System.Drawing.Size(618, 242);
          this.m_tlpMainLayout.TabIndex = 1;
          // 
          // m_grpDataEntity
          // 
          this.m_grpDataEntity.Controls.Add(this.m_tlpOutputLayout);
          this.m_grpDataEntity.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_grpDataEntity.Location = new System.Drawing.Point(13, 143);
          this.m_grpDataEntity.Name = "m_grpDataEntity";
          this.m_grpDataEntity.Size = new System.Drawing.Size(592, 86);
          this.m_grpDataEntity.TabIndex = 2;
          this.m_grpDataEntity.TabStop = false;
          this.m_grpDataEntity.Text = "Outputs";
          // 
          // m_tlpOutputLayout
          // 
          this.m_tlpOutputLayout.ColumnCount = 1;
          this.m_tlpOutputLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.m_tlpOutputLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
          this.m_tlpOutputLayout.Controls.Add(this.m_outlistOutputs, 0, 0);
          this.m_tlpOutputLayout.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_tlpOutputLayout.Location = new System.Drawing.Point(3, 16);
          this.m_tlpOutputLayout.Name = "m_tlpOutputLayout";
          this.m_tlpOutputLayout.RowCount = 1;
          this.m_tlpOutputLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.m_tlpOutputLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
          this.m_tlpOutputLayout.Size = new System.Drawing.Size(586, 67);
          this.m_tlpOutputLayout.TabIndex = 0;
          // 
          // m_outlistOutputs
          // 
          this.m_outlistOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
          this.m_outlistOutputs.Location = new System.Drawing.Point(2, 3);
          this.m_outlistOutputs.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
          this.m_outlistOutputs.Name = "m_outlistOutputs";
          this.m_outlistOutputs.Size = new System.Drawing.Size(581, 63);
          this.m_outlistOutputs.TabIndex = 29;
          this.m_outlistOutputs.TabStop = false;
          // 
          // m_bwExtractionType
          // 
          this.m_bwExtractionType.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnExtractionTypeChanged);
          // 
          // m_bwBandStart
          // 
          this.m_bwBandStart.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnBandStartChangedFromModel);
          // 
          // m_bwBandStop
          // 
          this.m_bwBandStop.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnBandStopChangedFromModel);
          // 
          // DmsXtranFrequencyDomainExtractionPane
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.m_tlpMainLayout);
          this.Name = "DmsXtranFrequencyDomainExtractionPane";
          this.Size = new System.Drawing.Size(618, 242);
          this.m_gbxFrequencyDomainExtraction.ResumeLayout(false);
          this.m_tlpFrequencyDomainExtraction.ResumeLayout(false);
          this.m_tlpFrequencyDomainExtraction.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.m_pvbHarmonicNumber.Properties)).EndInit();
          this.m_tlpMainLayout.ResumeLayout(false);
          this.m_grpDataEntity.ResumeLayout(false);
          this.m_tlpOutputLayout.ResumeLayout(false);
          this.ResumeLayout(false);
        }
    }
}
